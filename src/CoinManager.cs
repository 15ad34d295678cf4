/*
 * Shows the "Monedas" PlayerPrefs count in a label. NotEnoughCoins flashes the label between white
 * and red every 0.1 seconds, first cancelling any flash already running.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {
	
	public UILabel monedas;

	
	int blinks;
	// Use this for initialization
	void Start () {
		ActualizarMonedas();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ActualizarMonedas()
	{
		monedas.text = "X "+PlayerPrefs.GetInt("Monedas");
	}
	
	public void NotEnoughCoins()
	{
		CancelInvoke();
		blinks = 0;
		InvokeRepeating("ChangeColor", 0.00001f,.1f);
	}
	
	void ChangeColor()
	{
		if(monedas.color == Color.white)
		{
			monedas.color = Color.red;
		}
		else
			monedas.color = Color.white;
		// Runs on calls with blinks 0 to 10, so after eleven toggles the label ends white and the
		// repeat stops.
		if(blinks == 10)
		{
			monedas.color = Color.white;
			CancelInvoke();
		}
		blinks++;
	}
}
