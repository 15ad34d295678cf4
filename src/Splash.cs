using UnityEngine;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Loads the menu after 1.5 s of scaled time, so it stalls if the time scale is zero.
		Invoke("LoadMenu", 1.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void LoadMenu()
	{
		Application.LoadLevel("Menu");
	}
}
