/*
 * Controls the main menu: it steps through level and game mode choices, shows the price and buy
 * state of locked levels, buys them with saved coins, slides the cat model between positions and
 * loads the chosen scene. Choices and purchases live in PlayerPrefs, with coins under Monedas and
 * unlock flags under Level2Bought and Level3Bought. The Dance button either buys the level on show
 * or shows an ad.
 */
using UnityEngine;

public class MenuNGUI : MonoBehaviour {

    public ChartboostAdMenu ad;
    public CoinManager coinManager;

    public TextureSeter textureSeter;

    public TextureSelector textureSelector;  

    public Transform gato;

    /// <summary>
    /// wait holds each cat move back until CatWait clears it; every MoveCat call sets it again.
    /// </summary>
    bool wait;

    public GameObject ShopContainer;

    public UISprite danceButton;
    public UILabel levelLabel;
    public string[] levelsNames;
    public UISprite[] levelTexture;
    public UISprite levelIcon;

    public GameObject containerGameMode;
    public UILabel gameModeLabel;
    public string[] gameModesNames;
    /// <summary>
    /// _gameModeState indexes gameModesNames and is mirrored to the GameMode preference.
    /// </summary>
    int _gameModeState;

    public GameObject coinIconCost;
    public UILabel coinCost;
    /// <summary>
    /// _levelState indexes levelsNames; LoadScene loads the scene named Level followed by this
    /// index plus one.
    /// </summary>
    int _levelState;

    public GameObject coatContainer;
    public GameObject hatContainer;

    public UILabel bannerLabel;

    void Awake()
    {
     
    }

    void Start () 
    {
        wait = true;
        levelLabel.text = levelsNames[0];
        _levelState = 0;

        gameModeLabel.text = gameModesNames[0];
        _gameModeState = 0;
        // The game mode preference is reset to 0 each time the menu starts, matching the first
        // label.
        PlayerPrefs.SetInt("GameMode", 0);
	}

    public void Shop()
    {
        ShopContainer.SetActive(true);
    }

    public void Play()
    {
       // A FirstTime value of 0, which is also what an unset key reads as, marks the first play;
       // it is set to 1 before Level1 loads, so later calls do nothing.
       if(PlayerPrefs.GetInt("FirstTime") == 0)
        {
            PlayerPrefs.SetInt("FirstTime", 1);
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Primera Vez que juega");
            }
            Invoke("LoadFirst", 0.02f);
        }
    }

    void LoadFirst()
    {
        Application.LoadLevel("Level1");
    }

    public void MoveCatToLeft()
    {
        wait = true;
        // Each move repeats every 0.02 s until the cat passes its bound, which then cancels every
        // pending invoke on this component.
        InvokeRepeating("MoveToLeft", 0.02f, 0.02f);
    }

    public void MoveCatUp()
    {
        wait = true;
        InvokeRepeating("MoveUp", 0.02f, 0.02f);
    }

    public void MoveCatToOriginLeft()
    {
        wait = true;
        InvokeRepeating("MoveToOriginFromLeft", 0.02f, 0.02f);
    }

    public void MoveCatToOriginUp()
    {
        wait = true;
        InvokeRepeating("MoveToOriginFromUp", 0.02f, 0.02f);
    }

    void MoveToLeft()
    {
        // Each tick schedules CatWait again, so for the first 0.3 s the ticks only wait; after
        // that wait stays false and the cat moves.
        Invoke("CatWait", 0.3f);
        if(!wait)
        {
            // The step is 12 units per second scaled by frame time, and the move stops once world
            // x falls below -5.5.
            gato.Translate(12 * Time.deltaTime, 0, 0);
            if(gato.position.x < -5.5f)
            {
                CancelInvoke();
            }
        }
    }

    void MoveToOriginFromLeft()
    {
        Invoke("CatWait", 0.2f);
        if (!wait)
        {
            gato.Translate(-12 * Time.deltaTime, 0, 0);
            // The return stops once world x is at or above -0.1, close to the origin.
            if (gato.position.x >= -0.1f)
            {
                CancelInvoke();
            }
        }
    }

    void MoveUp()
    {
        Invoke("CatWait", 0.2f);
        if (!wait)
        {
            gato.Translate(0, 8 * Time.deltaTime, 0);
            // Moving up at 8 units per second stops above y 2.75; the return move stops at y 0 or
            // below.
            if (gato.position.y > 2.75f)
            {
                CancelInvoke();
            }
        }
    }

    void MoveToOriginFromUp()
    {
        Invoke("CatWait", 0.2f);
        if (!wait)
        {
            gato.Translate(0, -8 * Time.deltaTime, 0);
            if (gato.position.y <= 0f)
            {
                CancelInvoke();
            }
        }
    }

    void CatWait()
    {
        wait = false;
    }


    public void pase1GameMode()
    {
        _ChangeGameMode(0);
    }

    public void pase2GameMode()
    {
        _ChangeGameMode(1);
    }

    /// <summary>
    /// An x of 1 steps forward and any other value steps back, clamped to the array; at either end
    /// the label stays put, but states 0 to 2 are still written to GameMode.
    /// </summary>
    void _ChangeGameMode(int x)
    {
        if(x == 1)
        {
            if(_gameModeState + 1 < gameModesNames.Length)
            {
                _gameModeState++;
                gameModeLabel.text = gameModesNames[_gameModeState];
            }
        }
        else
        {
            if (_gameModeState - 1 >= 0)
            {
                _gameModeState--;
                gameModeLabel.text = gameModesNames[_gameModeState];
            }
        }

        switch (_gameModeState)
        {
            case 0:
                PlayerPrefs.SetInt("GameMode", 0);
                break;
            case 1:
                PlayerPrefs.SetInt("GameMode", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("GameMode", 2);
                break;
            default: break;
        }
    }

    public void Pase1()
    {
        ChangeLevel(0);
    }

   

    public void Pase2()
    {
        ChangeLevel(1);
    }
    

    /// <summary>
    /// Same stepping rule as the game mode: 1 moves forward, anything else back, clamped to
    /// levelsNames.
    /// </summary>
    void ChangeLevel(int x)
    {
        if(x == 1) //hace la suma
        {
            if (_levelState + 1 < levelsNames.Length)
            {
                _levelState++;
                levelLabel.text = levelsNames[_levelState];
            }
        }
        else //hace la resta
        {
            if (_levelState - 1 >= 0)
            {
                _levelState--;
                levelLabel.text = levelsNames[_levelState];
            }
        }

        // Each case sets the icon, then shows either the price with a buy button while the level
        // is unbought, or the dance button and game mode chooser once it is owned; level 0 has no
        // price.
        switch (_levelState)
        {
                                        //egypt
            case 0:
                levelIcon.spriteName = "iconoegipto";
                coinIconCost.SetActive(false);
                coinCost.text = string.Empty;
                danceButton.spriteName = "dance2";
                containerGameMode.SetActive(true);
                break;
                                        //medieval
            case 1:
                levelIcon.spriteName = "iconomedievals";
                if (PlayerPrefs.GetInt("Level2Bought") == 0)
                {
                    containerGameMode.SetActive(false);
                    coinIconCost.SetActive(true);
                    coinCost.text = "250";
                    danceButton.spriteName = "buy";
                }
                else
                {
                    coinIconCost.SetActive(false);
                    coinCost.text = string.Empty;
                    danceButton.spriteName = "dance2";
                    containerGameMode.SetActive(true);
                }
                break;
                                    //espacio
            case 2:
                levelIcon.spriteName = "iconoespaciasl";
                if (PlayerPrefs.GetInt("Level3Bought") == 0)
                {
                    containerGameMode.SetActive(false);
                    coinIconCost.SetActive(true);
                    coinCost.text = "500";
                    danceButton.spriteName = "buy";
                }
                else
                {
                    coinIconCost.SetActive(false);
                    coinCost.text = string.Empty;
                    danceButton.spriteName = "dance2";
                    containerGameMode.SetActive(true);
                }
                break;
        }

        levelIcon.MarkAsChanged();
    }

    public void Dance()
    {

        // A level counts as bought once its flag is 1; level 0 needs no flag.
        if (_levelState == 1 && PlayerPrefs.GetInt("Level2Bought")==0) // ---- boton comprar para medieval
        {
            // Coins are one saved int: with 300 coins, buying this level leaves 50, and the coin
            // display is refreshed right after.
            if (PlayerPrefs.GetInt("Monedas") >= 250)
            {
                int caretas = PlayerPrefs.GetInt("Monedas");
                PlayerPrefs.SetInt("Monedas", caretas - 250);
                coinManager.ActualizarMonedas();

                danceButton.spriteName = "dance2";
                containerGameMode.SetActive(true);

                coinIconCost.SetActive(false);
                coinCost.text = string.Empty;
                // Setting the flag makes later ChangeLevel and Dance calls treat this level as
                // owned.
                PlayerPrefs.SetInt("Level2Bought", 1);

                audio.Play();


            }
            else
            {
                //sonidofracaso
                coinManager.NotEnoughCoins();
            }
        }
        else if (_levelState == 2 && PlayerPrefs.GetInt("Level3Bought")==0) // boton comprar para luna
        {
            if (PlayerPrefs.GetInt("Monedas") >= 500)
            {
                int caretas = PlayerPrefs.GetInt("Monedas");
                PlayerPrefs.SetInt("Monedas", caretas - 500);
                coinManager.ActualizarMonedas();

                danceButton.spriteName = "dance2";
                containerGameMode.SetActive(true);

                coinIconCost.SetActive(false);
                coinCost.text = string.Empty;
                PlayerPrefs.SetInt("Level3Bought", 1);

                audio.Play();

            }
            else
            {
                //sonidofracaso
                coinManager.NotEnoughCoins();
            }
        }
        else
        {
           // Owned levels, level 0 and any other state fall through to showing the ad.
           ad.ShowAd();
        }
    }

    public void LoadScene()
    {
        // With _levelState 2 this logs the session and loads the scene named Level3.
        int state = _levelState + 1;
        string level = "Level" + state;

        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Sesion " + level);
        }
        Application.LoadLevel(level);
    }

    public void CoatsOrHats()
    {
        // Toggles between the coat and hat panels by the coat panel's active flag, and the banner
        // text follows.
        if(!coatContainer.activeSelf)
        {
            coatContainer.SetActive(true);
            hatContainer.SetActive(false);
            bannerLabel.text = "Coats";
        }
        else
        {
            coatContainer.SetActive(false);
            hatContainer.SetActive(true);
            bannerLabel.text = "Hats";
        }
    }
}
