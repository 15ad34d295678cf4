using UnityEngine;

public class Blink : MonoBehaviour {
	
	public Texture normal;
	public Texture parpadeo;
	Material cara;
	// Use this for initialization
	void Start () {
		// Blinks every 1.8 s after a 0.4 s delay; each blink lasts 0.13 s.
		InvokeRepeating("SetBlink", .4f, 1.8f);
		cara = renderer.material;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void SetBlink()
	{
		cara.mainTexture = parpadeo;
		Invoke("SetNormal", .13f);
	}
	void SetNormal()
	{
		cara.mainTexture = normal;
	}
}
