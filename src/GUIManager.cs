/*
 * Drives the on-screen labels and buttons for one play session: status messages, score and high
 * score, the multiplier sprite, the life icons and the game-over panel. ScoreActualizar receives
 * each score; a new best is saved per scene in PlayerPrefs and copied into the highScore label,
 * which the game-over panel later shows. Each button tap starts that button's TweenScale, stops
 * all three tweens after 0.4 s through ShutDownAnimation, and runs the action after 0.5 s. Losing
 * the last life calls adsLevel.AdsCached. The static replayAd and doubleCoinsAd flags are set
 * before each ShowAd call to record which kind of ad was asked for.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour  {

	public ChartboostAdLevels adsLevel;

	public GameObject gameOverLayer;
	public UILabel coinsAdded;
	public UILabel coinsTotal;
	public UILabel scoreNumberGo;
	public UILabel highScoreNumberGo;

	public GameObject overlay;

	public GameObject adsButton;
	public GameObject home;
	public GameObject replay;

	public GameObject vida1;
	public GameObject vida2;
	public GameObject vida3;
	
	public UISprite multiplier;

	public string[] multSprites = new string[9];
	public Texture[] multTexture = new Texture[9];
	public UILabel score;
	public UILabel message;
	public UILabel highScore;

	public Texture Vida;

	public Simon simon;
	public BeatManager beatManager;
	
	void Awake() {
	
	}
	
	// Use this for initialization
	void Start () 
	{
		_replayTouchLock = false;

		replayAd = false;
		doubleCoinsAd = false;
	
		HighScoreInicio(PlayerPrefs.GetInt("HighScore"));
		message.text = "Ready?";
	}
	/// <summary>
	/// Stays true until the ad button has been shown in a round, so AdsAvailable enables the button
	/// at most once per round; Replay sets it back to true.
	/// </summary>
	private bool setOnce = true;
	
	public void setGameOver()
	{
		// Works as a toggle: a hidden panel is shown and the coins are paid out, while a visible
		// panel is cleared and hidden, which is how Replay closes it.
		if(!gameOverLayer.activeSelf)
		{
			overlay.SetActive(true);
			gameOverLayer.SetActive(true);
			// Integer division truncates, so a score of 450 gives 4 coins and any score under 100
			// gives 0.
			int coinsGO = int.Parse(score.text) / 100;
			coinsAdded.text = "+ " + coinsGO.ToString();
			// Coins pile up across sessions under the "Monedas" key by reading the stored total
			// and writing it back.
			PlayerPrefs.SetInt("Monedas", PlayerPrefs.GetInt("Monedas") + coinsGO);
			coinsTotal.text = "= " + PlayerPrefs.GetInt("Monedas").ToString();
			scoreNumberGo.text = score.text;
			highScoreNumberGo.text = highScore.text;			
		}  else
		{
			coinsAdded.text = "+ ";
			coinsTotal.text = "= ";
			scoreNumberGo.text = string.Empty;
			highScoreNumberGo.text = string.Empty;
			overlay.SetActive(false);
			gameOverLayer.SetActive(false);
		} 
		
	}

	public void HomeTouch()
	{
		home.GetComponent<TweenScale>().enabled = true;
		// Both delays count from this call, so the tween stops at 0.4 s and the scene loads at 0.5
		// s.
		Invoke("ShutDownAnimation", 0.4f);
		Invoke("Home", 0.5f);
	}
	
	public void ReplayTouch()
	{
		// The lock keeps repeated taps from queuing several ShowAd calls. Only Replay clears it.
		if(!_replayTouchLock)
		{
			replay.GetComponent<TweenScale>().enabled = true;
			Invoke("ShutDownAnimation", 0.4f);
			Invoke("CallShowAd", 0.5f);
			_replayTouchLock = true;
		}	
	}
	
	public void AdvertizingTouch()
	{
		adsButton.GetComponent<TweenScale>().enabled = true;
		Invoke("ShutDownAnimation", 0.4f);
		Invoke("Advertizing", 0.5f);
	}
	
	void CallShowAd()
	{
		replayAd = true;
		doubleCoinsAd = false;
		adsLevel.ShowAd();
	}
	void Home()
	{
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Calls setGameOver while the panel is visible, so it hides and clears the panel. It then
	/// resets the game, re-arms setOnce and the tap lock, and clears adsLevel._cache before
	/// CachedOnReplay runs.
	/// </summary>
	public void Replay()
	{	
		setGameOver();
		simon.SetUpGame();
		setOnce = true;
		_replayTouchLock = false;
		adsLevel._cache = false;
		adsLevel.CachedOnReplay();
		if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen ("Sesion " + Application.loadedLevelName);
        }
		
		
	}
	
	void Advertizing()
	{
		replayAd = false;
		doubleCoinsAd = true;
		adsLevel.ShowAd();
		if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen ("Video Publicitario");
        }
		
	}
	
	
	/// <summary>
	/// Any nonzero time scale goes to 0, and 0 goes back to 1.
	/// </summary>
	private void Pausar()
	{
		if(Time.timeScale!= 0)
		{
			Time.timeScale = 0;
		} else
		{
			Time.timeScale = 1;
		}
	}

	public void Perdiste()
	{
		message.text = "Game Over";
	}

	public void SetText(string text)
	{
		message.text = text;
	}

	public void Mal()
	{
		message.text = "Bad";
		// The pending Limpiar clears whatever text is showing one second later, including a
		// message set in the meantime.
		Invoke("Limpiar", 1);
	}

	public void Correcto()
	{
		message.text = "Good";
		Invoke("Limpiar", 1);
	}

	public void Ganaste()
	{
		message.text = "Purrfect!";
		Invoke("Limpiar", 1);
	}

	public void Limpiar()
	{
		message.text = string.Empty;
	}

	public void Inicio()
	{
		message.text = "Dance!";
		Invoke("Limpiar", 1);
	}

	public void ScoreInicio()
	{
		score.text = "0 X 1 = 0";
	}

	/// <summary>
	/// multi is a 1-based index into multSprites, so 3 picks multSprites[2]. A value of 1 hides the
	/// sprite but still selects multSprites[0]. Valid values run from 1 to the array length, 9 by
	/// default.
	/// </summary>
	public void SetMultiplier(int multi)
	{
		if(multi == 1) 
		{
			multiplier.enabled = false;
		}	else
		{
			multiplier.enabled = true;	
		}
		multiplier.spriteName = multSprites[multi-1];
	
	}

	public void ScoreActualizar(int _score, int _mult, int _scoreTot)
	{
		score.text = _score.ToString();
		// Compares against the label text, not the stored value. For example, 120 against "100"
		// saves 120 and updates the label. Unknown scene names save under the Level1 key.
		if(_score > int.Parse(highScore.text))
		{
			
			switch (Application.loadedLevelName)
			{
				
				case "Level1":
					PlayerPrefs.SetInt("HighScoreLevel1", _score);
					break;
				case "Level2":
					PlayerPrefs.SetInt("HighScoreLevel2", _score);
					break;
				case "Level3": 
					PlayerPrefs.SetInt("HighScoreLevel3", _score);
					break;
				
				default:
					PlayerPrefs.SetInt("HighScoreLevel1", _score);
					break;
			
			}
			
			HighScoreInicio(_score);
		}
	}


	public void HighScoreInicio(int _highScore)
	{
		highScore.text = _highScore.ToString();
	}

	public void SetLives(int vidas)
	{
		// The cases expect lives to drop by one at a time. 3 shows all icons, each of 2, 1 and 0
		// hides one icon, and other values change nothing.
		switch(vidas)
		{
			case 3:
				vida1.SetActive(true);
				vida2.SetActive(true);
				vida3.SetActive(true);
				break;
			case 2:
				vida3.SetActive(false);
				break;
			case 1:
				vida2.SetActive(false);
				break;
			case 0:
				vida1.SetActive(false);
				_CheckifAdsisCached();
				break;
		}
	}

	void _CheckifAdsisCached()
	{
		adsLevel.AdsCached();
	}
	void _CheckifAdsisCachedIOS()
	{
		adsLevel.AdsCachedIOS();
	}

	public void AdsUnavaible()
	{
		adsButton.SetActive(false);
	}

	public void AdsAvailable(bool adCached)
	{
		int coinsGo = int.Parse(score.text) / 100;
		// A score of 99 gives 0 coins, so the ad button stays hidden.
		if(adCached && setOnce && coinsGo >= 1)
		{
			adsButton.SetActive(true);
			setOnce = false;
		}
		
		
	}
	
	/// <summary>
	/// Adds coinsGo again on top of the coins paid at game over, and hides the button so it can't
	/// be used twice.
	/// </summary>
	public void AdsDoubleCoins()
	{
		int coinsGo = int.Parse(score.text) / 100;
		coinsAdded.text = (coinsGo*2).ToString();
		PlayerPrefs.SetInt("Monedas", PlayerPrefs.GetInt("Monedas") + coinsGo);
		coinsTotal.text = "= " + PlayerPrefs.GetInt("Monedas").ToString();
		adsButton.SetActive(false);
	}
	
	private void ShutDownAnimation()
	{
		// Stops all three tweens, whichever button was tapped.
		home.GetComponent<TweenScale>().enabled = false;
		replay.GetComponent<TweenScale>().enabled = false;
		adsButton.GetComponent<TweenScale>().enabled = false;
	}
	
	/// <summary>
	/// These static flags are shared by every instance and are written only by CallShowAd and
	/// Advertizing.
	/// </summary>
	public static bool replayAd;
	public static bool doubleCoinsAd;

	private bool _replayTouchLock;
}
