using UnityEngine;

public class ShopComingSoon : MonoBehaviour {

	/// <summary>
	/// Hides itself 3 seconds after each activation. The delay uses scaled time.
	/// </summary>
	void OnEnable () 
	{
		Invoke("Off", 3);	
	}
	
	void Off()
	{
		gameObject.SetActive(false);
	}
	
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
