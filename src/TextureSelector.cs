/*
 * Runs the coat and hat shop. Button names come in through the static press event and either equip
 * an owned item or preview a locked one with its price, lock icon and buy button. Ownership is an
 * int saved under the item's own name, equipped items under Coat and Hat, and coins under Monedas.
 * A Buy press acts on the last previewed item, so CheckCompra must have stored one first.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureSelector : MonoBehaviour {

    public TextureSeter textureSeter;

    public ExpresionManager expresion;

    public CoinManager coinManager;

   /// <summary>
   /// Prices are keyed by item name; CheckCompra and Buy tell hats from coats by comparing against
   /// the three hat names.
   /// </summary>
   Dictionary<string, int> precios = new Dictionary<string, int>();

   public GUIText coatCostText;

   public GameObject coinCoatIcon;

   public GameObject candado;

   public GameObject buyCoat;

   string _coatToBuy;

	// Use this for initialization
	void Start () {
        precios.Add("Birman", 100);
        precios.Add("Persian", 250);
        precios.Add("Desert", 500);
        precios.Add("Medieval", 750);
        precios.Add("Astronaut", 1500);
        precios.Add("DesertHat", 1500);
        precios.Add("MedievalHat", 2500);
        precios.Add("AstronautHat", 3500);
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        // Subscribed only while enabled, so presses are ignored when the shop is off; the delegate
        // built here compares equal to the one removed in OnDisable.
        Button.press +=  new Button.ButtonPressed(ButtonPressed);
    }

    void OnDisable()
    {
        Button.press -= new Button.ButtonPressed(ButtonPressed);
    }

    void ButtonPressed(string fuente)
    {
        switch (fuente)
        {
            case "White":
                // White needs no purchase, so it is saved as the coat at once and the face
                // textures reload.
                PlayerPrefs.SetString("Coat", "White");       
                ApagarInterfazCompras();
                textureSeter.SetCurrent();
                expresion.SetUp();
            break;
            

            case "Birman":
                CheckCompra(fuente);
            break;

            case "Persian":               
                CheckCompra(fuente);
            break;

            case "Desert":
                CheckCompra(fuente);
            break;

            case "Medieval":
                CheckCompra(fuente);
             break;

            case "Astronaut":
                CheckCompra(fuente);
            break;

            case "NoHat":
                ApagarInterfazCompras();
                textureSeter.NoHat();
                break;

            case "DesertHat":
                CheckCompra(fuente);
                break;

             case "MedievalHat":
                 CheckCompra(fuente);
                break;

            case "AstronautHat":
                CheckCompra(fuente);
                break;

            case "BuyCoat":
                Buy();
                break;

            case "Back":
                ApagarInterfazCompras();
                break;

            default: break;
        }
    }

    public void ApagarInterfazCompras()
    {
        coatCostText.text = string.Empty;
        coinCoatIcon.SetActive(false);
        candado.SetActive(false);
        buyCoat.SetActive(false);
    }

    void CheckCompra(string fuente)
    {
        // An unset key reads as 0, so every item counts as locked until Buy stores 1 under its
        // name.
        if (PlayerPrefs.GetInt(fuente) == 0)
        {
            _coatToBuy = fuente;
            int costillo;
            // A name missing from the price table leaves the cost text as it was but still shows
            // the buy controls.
            if (precios.TryGetValue(fuente, out costillo))
            {
                coatCostText.text = costillo.ToString();
            }

            coinCoatIcon.SetActive(true);
            candado.SetActive(true);
            buyCoat.SetActive(true);

            // The item is shown on the model through SetCurrent(fuente), while nothing is written
            // to PlayerPrefs.
            textureSeter.SetCurrent(fuente);
        }
        else
        {
            ApagarInterfazCompras();

            // Owned coats also reload the expression textures, since those depend on the Coat
            // preference; owned hats only refresh the model.
            if (fuente != "MedievalHat" && fuente != "DesertHat" && fuente != "AstronautHat")
            {
                PlayerPrefs.SetString("Coat", fuente);
                expresion.SetUp();
                textureSeter.SetCurrent();
            }
            else
            {
                PlayerPrefs.SetString("Hat", fuente);
                textureSeter.SetCurrent();
            }
        }
    }

    void Buy()
    {
        int costillo;
        if (precios.TryGetValue(_coatToBuy, out costillo))
        {
            int caretas = PlayerPrefs.GetInt("Monedas");
            // With 120 coins and Birman at 100, 20 are saved back, the item is marked owned and
            // equipped, and the shop controls are hidden.
            if (caretas >= costillo)
            {
                caretas = caretas - costillo;
                PlayerPrefs.SetInt("Monedas", caretas);
                coinManager.ActualizarMonedas();

                PlayerPrefs.SetInt(_coatToBuy, 1);
                if (_coatToBuy == "MedievalHat" || _coatToBuy == "DesertHat" || _coatToBuy == "AstronautHat")
                {
                    PlayerPrefs.SetString("Hat", _coatToBuy);
                }
                else
                {
                    PlayerPrefs.SetString("Coat", _coatToBuy);
                }
                ApagarInterfazCompras();

                audio.Play();

                string actionString = "Compra objeto: " + _coatToBuy;

                if (GoogleAnalytics.instance)
                {
                    GoogleAnalytics.instance.LogScreen(actionString);
                }

            }
            else
            {
                //sonidofracaso
                coinManager.NotEnoughCoins();
            }
        }
    }
}
