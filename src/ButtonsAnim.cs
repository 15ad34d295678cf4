/*
 * Drives the press animation for sixteen menu objects. Each public method enables one object's
 * TweenScale and queues ShutDownAnimation after speed seconds. That reset disables every
 * TweenScale and snaps all sixteen objects to unit scale. Because the reset covers everything, a
 * press made inside another press's delay is stopped when the earlier timer fires. Every field
 * must be assigned and carry a TweenScale, or the reset throws when it reaches that entry.
 */
using UnityEngine;

public class ButtonsAnim : MonoBehaviour {

	/// <summary>
	/// Each object in this list is referenced again in both ShutDownAnimation and
	/// ReturnToOriginalScale, so adding a button means editing all three places.
	/// </summary>
	public GameObject playButton;
	public GameObject customizeButton;
	public GameObject backLevelButton;
	public GameObject backCustomizeButton;
	public GameObject buyButton;
	public GameObject danceButton;
	public GameObject coatWhite;
	public GameObject coatBirman;
	public GameObject coatPersian;
	public GameObject coatDesert;
	public GameObject coatMedieval;
	public GameObject coatAstronaut;
	public GameObject hatNoHat;
	public GameObject hatDesert;
	public GameObject hatMedieval;
	public GameObject hatAstronaut;

	/// <summary>
	/// This is the delay in seconds before the shared reset. It is set in Start, so a method called
	/// before Start queues the reset with the default of zero.
	/// </summary>
	private float speed;

	// Use this for initialization
	void Start () {
		speed = 0.5f;
	}
	
	/// <summary>
	/// Every method below follows this pattern: start one tween, then queue one reset. Earlier
	/// queued resets are not cancelled, so several can be pending at once.
	/// </summary>
	public void Play()
	{
		playButton.GetComponent<TweenScale>().enabled=true;
		Invoke("ShutDownAnimation", speed);
	}
	
	public void Customize(){
		customizeButton.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void BackLevel(){
		backLevelButton.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}

	public void BackCustomize(){
		backCustomizeButton.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void Buy(){
		buyButton.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void Dance()
	{
		danceButton.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void CoatWhite(){
		coatWhite.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void CoatBirman(){
		coatBirman.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void CoatPersian(){
		coatPersian.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void CoatDesert(){
		coatDesert.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void CoatMedieval(){
		coatMedieval.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void CoatAstronaut(){
		coatAstronaut.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void HatNoHat(){
		hatNoHat.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void HatDesert(){
		hatDesert.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void HatMedieval(){
		hatMedieval.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}
	
	public void HatAStronaut(){
		hatAstronaut.GetComponent<TweenScale>().enabled=true;
		Invoke ("ShutDownAnimation", speed);
	}

	/// <summary>
	/// Disabling all sixteen tweens means the same reset works whichever method queued it. Tweens
	/// are disabled before the scale is reset, so a tween that was still enabled cannot rewrite the
	/// scale on a later frame.
	/// </summary>
	void ShutDownAnimation(){
		playButton.GetComponent<TweenScale>().enabled=false;
		customizeButton.GetComponent<TweenScale>().enabled=false;
		backLevelButton.GetComponent<TweenScale>().enabled=false;
		backCustomizeButton.GetComponent<TweenScale>().enabled=false;
		buyButton.GetComponent<TweenScale>().enabled=false;
		danceButton.GetComponent<TweenScale>().enabled=false;
		coatWhite.GetComponent<TweenScale>().enabled=false;
		coatBirman.GetComponent<TweenScale>().enabled=false;
		coatDesert.GetComponent<TweenScale>().enabled=false;
		coatPersian.GetComponent<TweenScale>().enabled=false;
		coatMedieval.GetComponent<TweenScale>().enabled=false;
		coatAstronaut.GetComponent<TweenScale>().enabled=false;
		hatNoHat.GetComponent<TweenScale>().enabled=false;
		hatDesert.GetComponent<TweenScale>().enabled=false;
		hatMedieval.GetComponent<TweenScale>().enabled=false;
		hatAstronaut.GetComponent<TweenScale>().enabled=false;
		ReturnToOriginalScale ();
	}

	/// <summary>
	/// This assumes every object rests at scale (1,1,1). An object placed at another scale ends at
	/// unit scale after its first press.
	/// </summary>
	void ReturnToOriginalScale(){
		playButton.transform.localScale = new Vector3 (1, 1, 1);
		customizeButton.transform.localScale = new Vector3 (1, 1, 1);
		backLevelButton.transform.localScale = new Vector3 (1, 1, 1);
		backCustomizeButton.transform.localScale = new Vector3 (1, 1, 1);
		buyButton.transform.localScale = new Vector3 (1, 1, 1);
		danceButton.transform.localScale = new Vector3 (1, 1, 1);
		coatWhite.transform.localScale = new Vector3 (1, 1, 1);
		coatBirman.transform.localScale = new Vector3 (1, 1, 1);
		coatPersian.transform.localScale = new Vector3 (1, 1, 1);
		coatDesert.transform.localScale = new Vector3 (1, 1, 1);
		coatMedieval.transform.localScale = new Vector3 (1, 1, 1);
		coatAstronaut.transform.localScale = new Vector3 (1, 1, 1);
		hatNoHat.transform.localScale = new Vector3 (1, 1, 1);
		hatDesert.transform.localScale = new Vector3 (1, 1, 1);
		hatMedieval.transform.localScale = new Vector3 (1, 1, 1);
		hatAstronaut.transform.localScale = new Vector3 (1, 1, 1);
	}
}
