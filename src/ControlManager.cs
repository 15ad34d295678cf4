/*
 * Turns button presses into game moves. While enabled it listens to the static press event of the
 * button scripts, grows the pressed button, plays the matching animation and, after a short delay,
 * passes the command index to Simon's check. Presses are ignored unless the game is playable.
 */
using UnityEngine;

public class ControlManager : MonoBehaviour {

	public Simon simon;
	public AnimationManager animManager;
	public bool index;
	private int _buttonHitInt;
	private string _buttonHit;
	
	public AnimacionBotones[] botones;
	
	// Use this for initialization
	void Start () {

	}

	void DetectingTouch()
	{
		if(simon.playable)
		{
			if(index && Input.GetMouseButtonDown(0))
			{
			}
		}
	}
	
	void ButtonHit2D()
	{

		RaycastHit2D rh = Physics2D.Raycast( camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		if (rh.transform != null)
		{
			index = false;
			_buttonHit = rh.collider.name;
			
			Debug.Log("object thay ray hit: " + _buttonHit);
			rh.transform.gameObject.GetComponent<AnimacionBotones>().Crecer();
			// The last character of the collider name is parsed as the command, so a name ending
			// in 2 gives command 2.
			_buttonHit = _buttonHit.Substring(_buttonHit.Length-1);
			_buttonHitInt = int.Parse(_buttonHit);
			animManager.SetAnimation(_buttonHitInt);
			Invoke("CallSimonCheck",simon.espera);	
		}
		
	}
	
	void OnEnable()
	{
		AnimacionBotones.press += new AnimacionBotones.ButtonPressed(ButtonHit);
	}
	
	void OnDisable()
	{
		AnimacionBotones.press -= new AnimacionBotones.ButtonPressed(ButtonHit);
	}
	
	void ButtonHit(int comando)
	{
		if(simon.playable)
		{
			botones[comando].Crecer();
			animManager.SetAnimation(comando);
			_buttonHitInt = comando;
			Invoke("CallSimonCheck",0.2f);	
		}
	}
	
	public void CancelarCheck()
	{
		CancelInvoke();
	}
	
	void CallSimonCheck()
	{
		simon.Check(_buttonHitInt);
	}
}
