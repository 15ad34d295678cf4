/*
 * Dresses a character model from saved choices: the head material goes on the head, the body
 * material on the body and both ears, and at most one of three hat objects is active. Awake
 * applies the coat and hat stored in PlayerPrefs. SetCurrent(string) applies a single coat or hat
 * name at once without saving it.
 */
using UnityEngine;

public class TextureSeter : MonoBehaviour {
	
	public Renderer earL;
	public Renderer earR;
	public Renderer head;
	public Renderer body;
	public Material whiteHead;
	public Material whiteBody;
	public Material persianHead;
	public Material persianBody;
	public Material birmHead;
	public Material birmBody;
	public Material desertHead;
	public Material desertBody;
	public Material medievalHead;
	public Material medievalBody;
	public Material astronautHead;
	public Material astronautBody;
	
	public GameObject desertHat;
	public GameObject medievalHat;
	public GameObject astronautHat;

	/// <summary>
	/// Hold the chosen materials until MaterialSeter copies them onto the renderers.
	/// </summary>
	Material _currentHead;
	Material _currentBody;
	
	void Awake ()
	{
		SetCurrent();
	}
	
	public void SetCurrent()
	{
		// A missing or unknown coat falls back to the white materials.
		switch(PlayerPrefs.GetString("Coat"))
		{
			case "White":
				_currentBody = whiteBody;
				_currentHead = whiteHead;
				break;
			case "Birman":
				_currentBody = birmBody;
				_currentHead = birmHead;
				break;
			case "Persian":
				_currentBody = persianBody;
				_currentHead = persianHead;
				break;
			case "Desert":
				_currentBody = desertBody;
				_currentHead = desertHead;
				break;
			case "Medieval":
				_currentBody = medievalBody;
				_currentHead = medievalHead;
				break;
			case "Astronaut":
				_currentBody = astronautBody;
				_currentHead = astronautHead;
				break;
			default:
				_currentBody = whiteBody;
				_currentHead = whiteHead;
				break;
		}
		
		// A missing or unknown hat name hides all three hats through NoHat.
		switch(PlayerPrefs.GetString("Hat"))
		{
			case "DesertHat":
				desertHat.SetActive(true);
				medievalHat.SetActive(false);
				astronautHat.SetActive(false);
				break;
			case "MedievalHat":
				medievalHat.SetActive(true);
				desertHat.SetActive(false);
				astronautHat.SetActive(false);
				break;
			case "AstronautHat":
				astronautHat.SetActive(true);
				desertHat.SetActive(false);
				medievalHat.SetActive(false);
				break;
			default:
				NoHat();
				break;
		}
		
		MaterialSeter();
	
	}
	
	public void SetCurrent(string coat)
	{
		// Coat names assign materials and call MaterialSeter. Hat names switch hats. Any other
		// name does nothing, so only NoHat removes a hat once one is shown.
		switch(coat)
		{
			case "White":
				_currentBody = whiteBody;
				_currentHead = whiteHead;
				MaterialSeter();
				break;
			case "Birman":
				_currentBody = birmBody;
				_currentHead = birmHead;
				MaterialSeter();
				break;
			case "Persian":
				_currentBody = persianBody;
				_currentHead = persianHead;
				MaterialSeter();
				break;
			case "Desert":
				_currentBody = desertBody;
				_currentHead = desertHead;
				MaterialSeter();
				break;
			case "Medieval":
				_currentBody = medievalBody;
				_currentHead = medievalHead;
				MaterialSeter();
				break;
			case "Astronaut":
				_currentBody = astronautBody;
				_currentHead = astronautHead;
				MaterialSeter();
				break;
			case "DesertHat":
				desertHat.SetActive(true);
				medievalHat.SetActive(false);
				astronautHat.SetActive(false);
				break;
			case "MedievalHat":
				medievalHat.SetActive(true);
				desertHat.SetActive(false);
				astronautHat.SetActive(false);
				break;
			case "AstronautHat":
				astronautHat.SetActive(true);
				desertHat.SetActive(false);
				medievalHat.SetActive(false);
				break;
		}
	}
	
	void MaterialSeter()
	{
		body.material = _currentBody;
		// The ears share the body material rather than the head material.
		earL.material = _currentBody;
		earR.material = _currentBody;
		head.material = _currentHead;
	
	}

	public void NoHat()
	{
		
		desertHat.SetActive(false);
		medievalHat.SetActive(false);
		astronautHat.SetActive(false);
	}
	
	void Update ()
	{
	
	}
}
