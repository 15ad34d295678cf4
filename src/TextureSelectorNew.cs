/*
 * Runs the coat and hat shop through one public method per item, for UI buttons to call directly.
 * A locked item is previewed with its price and buy controls, an owned one is equipped by saving
 * it under Coat or Hat, and BuyCoat spends saved coins on the last previewed item. Prices are half
 * those in TextureSelector.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TextureSelectorNew : MonoBehaviour {

    public TextureSeter textureSeter;

    public ExpresionManager expresion;

    public CoinManager coinManager;

   Dictionary<string, int> precios = new Dictionary<string, int>();

   public UILabel coatCostText;

   public GameObject coinCoatIcon;

   public GameObject candado;

   public GameObject buyCoat;

   string _coatToBuy;

   /// <summary>
   /// _fuente holds the last item name picked by a method; CheckCompra reads its argument, not this
   /// field.
   /// </summary>
   string _fuente;

	// Use this for initialization
	void Start () {
        precios.Add("Birman", 50);
        precios.Add("Persian", 125);
        precios.Add("Desert", 250);
        precios.Add("Medieval", 375);
        precios.Add("Astronaut", 750);
        precios.Add("DesertHat", 750);
        precios.Add("MedievalHat", 1250);
        precios.Add("AstronautHat", 1750);
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// White is free, so it is saved as the coat at once and the expression textures reload.
    /// </summary>
    public void White()
    {
        PlayerPrefs.SetString("Coat", "White");
        ApagarInterfazCompras();
        textureSeter.SetCurrent();
        expresion.SetUp();
    }

    public void Birman()
    {
        _fuente = "Birman";
        CheckCompra(_fuente);
    }

    public void Persian()
    {
        _fuente = "Persian";
        CheckCompra(_fuente);
    }

    public void Desert()
    {
        _fuente = "Desert";
        CheckCompra(_fuente);
    }

    public void Medieval()
    {
        _fuente = "Medieval";
        CheckCompra(_fuente);
    }

    public void Astronaut()
    {
        _fuente = "Astronaut";
        CheckCompra(_fuente);
    }

    public void NoHat()
    {
        ApagarInterfazCompras();
        textureSeter.NoHat();
    }

    public void DesertHat()
    {
        _fuente = "DesertHat";
        CheckCompra(_fuente);
    }

    public void MedievalHat()
    {
        _fuente = "MedievalHat";
        CheckCompra(_fuente);
    }

    public void AstronautHat()
    {
        _fuente = "AstronautHat";
        CheckCompra(_fuente);
    }

    public void BuyCoat()
    {
        Buy();
    }

    public void Back()
    {
        // Back calls SetCurrent with no item, as the owned paths do, rather than the preview
        // overload, then hides the buy controls.
        textureSeter.SetCurrent();
        ApagarInterfazCompras();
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
        // Unset ownership reads as 0, so every priced item starts locked until Buy writes 1 for
        // it.
        if (PlayerPrefs.GetInt(fuente) == 0)
        {
            _coatToBuy = fuente;
            int costillo;
            if (precios.TryGetValue(fuente, out costillo))
            {
                coatCostText.text = costillo.ToString();
            }

            coinCoatIcon.SetActive(true);
            candado.SetActive(true);
            buyCoat.SetActive(true);

            // Preview only: nothing is written to PlayerPrefs here, so leaving without buying
            // keeps the saved coat and hat.
            textureSeter.SetCurrent(fuente);
        }
        else
        {
            ApagarInterfazCompras();

            // Hats are told apart by these three names; any other owned name is saved as the coat
            // and the face textures reload.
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
        // Exceptions in the purchase, such as TryGetValue on a null name when nothing was
        // previewed, are caught and only printed.
        try
        {
            int costillo;
            if (precios.TryGetValue(_coatToBuy, out costillo))
            {
                int caretas = PlayerPrefs.GetInt("Monedas");
                // With 60 coins and Birman at 50, 10 are left; with 40 coins the not-enough path
                // runs and nothing is saved.
                if (caretas >= costillo)
                {
                    caretas = caretas - costillo;
                    PlayerPrefs.SetInt("Monedas", caretas);
                    coinManager.ActualizarMonedas();

                    // Ownership is saved before equipping, so a later CheckCompra for this item
                    // takes the owned path.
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
        catch (Exception)
        {
            print("error");
        }
    }
}
