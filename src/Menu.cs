/*
 * Runs the menu as a state machine. _state 0 is the title, 1 the customize panel and 2 the play
 * panel. While enabled it dispatches Button.press by the clicked object's name. Transitions repeat
 * LoadPlay, LoadCustomize or Back every 0.01 s until they arrive and then cancel themselves. The
 * play panel tracks _levelState, buys locked levels with PlayerPrefs coins and loads the matching
 * scene.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public Transform gato;
	public Transform play;
	public Transform customize;
	public Transform shop;
	public Transform container1;
	public Transform container2;
	public Transform container3;
	public TextureSeter textureSeter;
	public TextureSelector textureSelector;
	public CoinManager coinManager;
	public GameObject coatContainer;
	public GameObject hatContainer;
	public GUIText coatText;
	public GameObject ShopContainer;

	public GUITexture danceButton;
	public Texture danceTexture;
	public Texture buyTexture;
	public GameObject coinIconCost;
	public GUIText coinCost;

	public GUIText levelText;
	public GUIText gameMode;
	public string[] levelsNames;
	public Texture[] levelTexture;
	public GUITexture levelIcon;

	private int _state = 0;//estado de los menus [portada, customize, play]
	private int _levelState = 0;//estado del menu de los nivelees

	// Use this for initialization
	void Start () {
		levelText.text = levelsNames[0];
		_levelState = 0;
		_state = 0;
	}
	
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(_state != 0)
			{
				// Escape does the same as Back, but with no delay and without
				// textureSeter.SetCurrent. A second press during the slide queues another
				// repeating Back.
				InvokeRepeating ("Back",0f,0.01f);
			}
		}
	}

	void OnEnable(){
		// Pairing this with OnDisable stops the static event from calling a disabled menu. Removal
		// works with a new delegate because delegates compare by target and method.
		Button.press+= new Button.ButtonPressed(ButtonPressed);
	}
	
	void OnDisable(){
		Button.press-= new Button.ButtonPressed(ButtonPressed);
	}
	
	void ButtonPressed(string fuente){
		switch(fuente){
		case "Dance":
			// Dance doubles as the buy button. For example, with 700 coins on index 1, Monedas
			// drops to 200 and Level2Bought becomes 1. Only a free or already bought level loads
			// its scene.
			if(_levelState == 1 && PlayerPrefs.GetInt("Level2Bought") == 0)
			{
				if(PlayerPrefs.GetInt("Monedas") >= 500)
				{
					int aux = PlayerPrefs.GetInt("Monedas");
					PlayerPrefs.SetInt("Monedas", aux-500);
					coinManager.ActualizarMonedas();
					danceButton.texture = danceTexture;
					coinIconCost.SetActive(false);
					coinCost.text = string.Empty;
					PlayerPrefs.SetInt("Level2Bought", 1);
					audio.Play();
					//google analytics
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Compra Nivel 2");
					}
				}
				else
				{
					coinManager.NotEnoughCoins();
				}
			}
			else if(_levelState == 2 && PlayerPrefs.GetInt("Level3Bought") == 0)
			{
				if(PlayerPrefs.GetInt("Monedas") >= 1000)
				{
					int aux = PlayerPrefs.GetInt("Monedas");
					PlayerPrefs.SetInt("Monedas", aux-1000);
					coinManager.ActualizarMonedas();
					danceButton.texture = danceTexture;
					coinIconCost.SetActive(false);
					coinCost.text = string.Empty;
					PlayerPrefs.SetInt("Level3Bought", 1);
					audio.Play();
					//google analytics
					if(GoogleAnalytics.instance)
					{
						GoogleAnalytics.instance.LogScreen("Compra Nivel 3");
					}
				}
				else
				{
					coinManager.NotEnoughCoins();
				}
			}
			else
			{
				Invoke ("LoadScene",0.6f);
			}
			break;
		case "Play":
			// GetInt returns 0 for a missing key, so the first Play loads Level1 directly and
			// later presses slide to the play panel.
			if(PlayerPrefs.GetInt("FirstTime") == 0)
			{
				PlayerPrefs.SetInt("FirstTime",1);
				//Analytics
				if(GoogleAnalytics.instance)
				{
					GoogleAnalytics.instance.LogScreen("Primera Vez que juega");
				}
				Invoke ("LoadFirst",0.5f);
			}
			else
			{
				InvokeRepeating ("LoadPlay",0.5f,0.01f);
			}
			break;
		case "Customize":
			InvokeRepeating ("LoadCustomize",0.5f,0.01f);
			break;
		// Pase1 steps back a level and Pase2 steps forward. Pase3 and Pase4 do nothing, and Pase5
		// and Pase6 both toggle between coats and hats.
		case "Pase1"://derecha de mapas
			ChangeLevel(0);
			break;
		case "Pase2"://izquierda de mapas
			ChangeLevel(1);
			break;
		case "Pase3":

			break;
		case "Pase4":

			break;
		case "Pase5":
			PaseCoat();
			break;
		case "Pase6":
			PaseCoat();
			break;
		case "Back":
			textureSeter.SetCurrent();
			if(_state != 0)
			{
				InvokeRepeating ("Back",0.5f,0.01f);
			}
			break;
		case "Shop":
			ShopContainer.SetActive(true);
			break;
		}
	}

	void PaseCoat(){
		if(!coatContainer.activeSelf)
		{
			textureSeter.SetCurrent();
			coatContainer.SetActive(true);
			hatContainer.SetActive(false);
			coatText.text = "Coats";
			textureSelector.ApagarInterfazCompras();
		}
		else
		{
			textureSeter.SetCurrent();
			coatContainer.SetActive(false);
			hatContainer.SetActive(true);
			coatText.text = "Hats";
			textureSelector.ApagarInterfazCompras();
		}
	}

	/// <summary>
	/// Any x other than 1 steps back. A step past either end leaves _levelState unchanged but still
	/// refreshes the display. Indices above 2 match no case, so the icon and price stay as they
	/// were.
	/// </summary>
	void ChangeLevel(int x){

		if(x == 1)
		{
			if((_levelState+1) < levelsNames.Length)
			{
				_levelState++;
				levelText.text = levelsNames[_levelState];
			}
		}
		else
		{
			if((_levelState-1) >= 0)
			{
				_levelState--;
				levelText.text = levelsNames[_levelState];
			}
		}

		switch(_levelState)
		{
		case 0:
			levelIcon.texture = levelTexture[0];
			coinIconCost.SetActive(false);
			coinCost.text = string.Empty;
			danceButton.texture = danceTexture;
			break;
		case 1:
			levelIcon.texture = levelTexture[1];
			if(PlayerPrefs.GetInt("Level2Bought") == 0)
			{
				coinIconCost.SetActive(true);
				coinCost.text = "500";
				danceButton.texture = buyTexture;
			}
			else
			{
				coinIconCost.SetActive(false);
				coinCost.text = string.Empty;
				danceButton.texture = danceTexture;
			}
			break;
		case 2:
			levelIcon.texture = levelTexture[2];
			if(PlayerPrefs.GetInt("Level3Bought") == 0)
			{
				coinIconCost.SetActive(true);
				coinCost.text = "1000";
				danceButton.texture = buyTexture;
			}
			else
			{
				coinIconCost.SetActive(false);
				coinCost.text = string.Empty;
				danceButton.texture = danceTexture;
			}
			break;
		}
	}

	/// <summary>
	/// The slide ends on the container alone: container2 at y -1 from customize, or container3 at y
	/// 1 from play. At that point gato and container1 are snapped to their title positions wherever
	/// they had reached.
	/// </summary>
	void Back(){
		MoveMenu ();
		if (_state == 1)//de customize a menu
		{
			if (gato.position.y > 0) {
					
					gato.Translate (0, -4f* Time.deltaTime, 0);
			}
			
			if(container2.position.y > -1)
			{
					container2.Translate(0,-2f* Time.deltaTime,0);
			}
			else
			{
				CancelInvoke();
				_state = 0;
				gato.position = new Vector3(0,0,-3);
				container1.position = new Vector3(0,0,0);
				container2.position = new Vector3(0,-1,0);
			}
		}
		else if(_state == 2)
		{
			if (gato.position.x < 0) {
				
				gato.Translate (-6f* Time.deltaTime, 0, 0);
			}
			
			if(container3.position.y < 1)
			{
				container3.Translate(0,2f* Time.deltaTime,0);
			}
			else
			{
				CancelInvoke();
				_state = 0;
				gato.position = new Vector3(0,0,-3);
				container1.position = new Vector3(0,0,0);
				container3.position = new Vector3(0,1,0);
			}
		}
	}

	void LoadScene(){
		int aux = _levelState + 1;
		string newLevel = "Level" + aux;
		//analytics
		if(GoogleAnalytics.instance)
		{
			
			GoogleAnalytics.instance.LogScreen("Sesion " + newLevel);
		}
		// Scene names must follow the pattern Level1, Level2 and so on, in the same order as
		// levelsNames.
		Application.LoadLevel(newLevel);
	}
	
	void LoadFirst(){
		Application.LoadLevel("Level1");
	}

	/// <summary>
	/// The slide ends when container3 reaches y 0. gato is then placed at x -4 and _state becomes
	/// 2, even if gato's own movement had not finished.
	/// </summary>
	void LoadPlay(){
		MoveMenu ();
		if (gato.position.x > -5) {

			gato.Translate (6f* Time.deltaTime, 0, 0);
		}
		
		if(container3.position.y > 0)
		{
			container3.Translate(0,-2f* Time.deltaTime,0);
		}
		else
		{
			CancelInvoke();
			gato.position = new Vector3(-4,gato.position.y,gato.position.z);
			container3.position = new Vector3(container3.position.x,0,container3.position.z);
			_state = 2;
		}
	}

	/// <summary>
	/// The slide ends once container2 rises above y -0.1. gato is then pinned at y 2.7, container2
	/// at y 0, and _state becomes 1.
	/// </summary>
	void LoadCustomize(){
		MoveMenu ();
		if (gato.position.y <= 2.7f) {

			gato.Translate (0, 4f* Time.deltaTime, 0);
		}
		
		if(container2.position.y <= -0.1)
		{
			container2.Translate(0,2f* Time.deltaTime,0);
		}
		else
		{
			CancelInvoke();
			gato.position = new Vector3(gato.position.x,2.7f,gato.position.z);
			container2.position = new Vector3(container2.position.x,0,container2.position.z);
			_state = 1;
		}
	}

	/// <summary>
	/// _state changes only when a transition ends, so it fixes the direction for the whole slide:
	/// from the title container1 moves toward x -1, otherwise back toward x 0.
	/// </summary>
	void MoveMenu(){

		if (_state == 0) {//de menu a custo-play
				if (container1.position.x > -1) {
					
						container1.Translate (-2f* Time.deltaTime, 0, 0);
				}	else {
						container1.transform.position = new Vector3 (-1, 0, 0);
				}
		} else {
				if (container1.position.x < 0) {
					
						container1.Translate (2f* Time.deltaTime, 0, 0);
				} else {
						container1.transform.position = new Vector3 (0, 0, 0);
				}
		}
	}
}
