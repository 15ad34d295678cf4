using UnityEngine;

public class CatClick : MonoBehaviour {
	
	public ExpresionManager expresion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		expresion.SetHappy();
        // Repeated clicks while the sound plays do not restart it.
        if(!audio.isPlaying)
		{
			audio.Play();
		}
	}
}
