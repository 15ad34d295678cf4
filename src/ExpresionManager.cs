/*
 * Swaps the face material's texture to show the cat's expressions, using the texture set picked by
 * the saved Coat preference. Each set is indexed by expression: 0 blink, 1 happy, 2 purr, 3
 * surprise, 4 normal. A repeating timer blinks every 1.8 seconds and goes back to normal 0.13
 * seconds later. Each other expression cancels pending timers, shows its texture, and restarts the
 * blink cycle after a pause.
 */
using UnityEngine;

public class ExpresionManager : MonoBehaviour {

    private Material cara;
    public Texture[] birmanTexture = new Texture[5];
    public Texture[] persianTextura = new Texture[5];
    public Texture[] whiteTextura = new Texture[5];
    public Texture[] desertTextura = new Texture[5];
    public Texture[] medievalTextura = new Texture[5];
    public Texture[] astronautTextura = new Texture[5];
    
    private Texture[] currentCoat;

	// Use this for initialization
	void Start () {

        SetUp();
	}

    public void SetUp()
    {
        cara = renderer.material;
        // Unknown or unset coat names fall back to the white set.
        switch (PlayerPrefs.GetString("Coat"))
        {
            case "White":
                currentCoat = whiteTextura;
                break;
            
            case "Birman":
                currentCoat = birmanTexture;
                break;
            
            case "Persian":
                currentCoat = persianTextura;
                break;
            
            case "Desert":
                currentCoat = desertTextura;
                break;
            
            case "Medieval":
                currentCoat = medievalTextura;
                break;
            
            case "Astronaut":
                currentCoat = astronautTextura;
                break;
            
            default:
                currentCoat = whiteTextura;
                break;
        }
        // Cancelling first keeps repeated SetUp calls from stacking several blink timers.
        CancelInvoke();
        InvokeRepeating("SetBlink", 0.4f, 1.8f); 
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetBlink()
	{
	    // The blink texture is applied only when a texture is already set, but SetNormal is
	    // scheduled either way.
	    if (cara.mainTexture != null) 
		{
		    cara.mainTexture = currentCoat[0];
	    }
        Invoke("SetNormal", 0.13f);
	}

	public void SetHappy()
	{
	    CancelInvoke();
		cara.mainTexture = currentCoat[1];
        InvokeRepeating("SetBlink", 0.5f, 1.8f);
	}

	public void SetPurr()
	{
	    CancelInvoke();
		cara.mainTexture = currentCoat[2];
        InvokeRepeating("SetBlink", 1f, 1.8f);
	}

	public void SetSurprise()
	{
		CancelInvoke();
		cara.mainTexture = currentCoat[3];
		InvokeRepeating("SetBlink", 0.5f, 1.8f);
	}

	public void SetNormal()
	{
		cara.mainTexture = currentCoat[4];
	}
}
