/*
 * Runs a Simon-style copy game. Start reads the level's point value, its high score and the saved
 * game mode, and SetUpGame builds a ListaLigada of random button indices, then chains Ready, Copy
 * and Dance by Invoke before handing that list and the rhythm list to BeatManager. MovPlayer must
 * run before each turn's Check calls, because it points _aux at the first node. Each Check
 * compares one input with _aux and advances it. A wrong input costs a life and rebuilds the list;
 * a fully copied list adds points and either grows or, at numeroDeSecuencias, raises the
 * multiplier and speeds the beat up.
 */
using UnityEngine;

public class Simon : MonoBehaviour {

	public enum PlayModes { Secuences, Blocks, Endurance }
	public PlayModes modoDeJuego;

	public BeatManager beatManager;
	public SoundManager soundManager; 	
	public GUIManager guiManager;
	public ControlManager controlManager;
	public ExpresionManager expresionManager;
	public float espera;  
	public int numeroDeSecuencias;
	public GameObject[] botonesIA;

	public bool playable;
	
	private int _required; 
	private ListaLigada _simon;
	private Nodo _aux;
	private int _dice;
	private ListaLigada _ritmo;
	private int _points;
	private int _gameMode = 0; //0-Secuences, 1-Blocks, 2-Endurance
	private int _highScore;
	/// <summary>
	/// Length of a fresh block in Blocks and Endurance; it is 1 when Secuences starts.
	/// </summary>
	private int _numBloque;
	
	public ScoreManager scoreManager;
	public int score;
	public int multi;
	public AnimationManager gatoInstructor;
	public AnimationManager gatoPlayer;
	
	public bool miss;
	private CameraSwitch switchCamara;
	public int numVidas;

	void Start () {
		switchCamara = Camera.main.GetComponent<CameraSwitch>();
		
		string dificultad = Application.loadedLevelName;

        // Any other scene name falls back to Level1's points and high-score key.
        switch(dificultad){
			case "Level1":
				_points = 10;
				_highScore = PlayerPrefs.GetInt("HighScoreLevel1");
				break;
			case "Level2":
				_points = 30;
				_highScore = PlayerPrefs.GetInt("HighScoreLevel2");
				break;
			case "Level3":
				_points = 50;
				_highScore = PlayerPrefs.GetInt("HighScoreLevel3");
				break;
			default:
				_points = 10;
				_highScore = PlayerPrefs.GetInt("HighScoreLevel1");
				break;
		}		

		// PlayerPrefs.GetInt returns 0 for a missing key, so Secuences is the default; values
		// other than 0, 1 or 2 leave modoDeJuego as it was set in the inspector.
		_gameMode = PlayerPrefs.GetInt("GameMode");

		switch(_gameMode){
			case 0:
				modoDeJuego = PlayModes.Secuences;
			break;
			case 1:
				modoDeJuego = PlayModes.Blocks;
			break;
			case 2:
				modoDeJuego = PlayModes.Endurance;
			break;
		}

		print(modoDeJuego);
		Invoke("SetUpGame",0.5f);
	}
	
	//Resets the game so it can be played again
	public void SetUpGame(){

		//Resets the speed and beat of the song
		beatManager.Resetbpm();
		gatoPlayer.ResetSpeed();
		gatoInstructor.ResetSpeed();

		//Starts the sequence
		_simon = new ListaLigada();
		// Endurance starts at the full numeroDeSecuencias length; other modes start with a single
		// step.
		if(modoDeJuego == PlayModes.Endurance){
			_numBloque = numeroDeSecuencias;
			for (int i = 0; i < _numBloque;i++) {
				_dice = Random.Range(0, botonesIA.Length);
				_simon.add(_dice);  
			}
		}
		else{
			_numBloque = 1;			
			_dice = Random.Range(0, botonesIA.Length);
			_simon.add(_dice);  
		}

		//Index:false = IA, Index:true= Player
		controlManager.index = true;
		switchCamara.Home();
		playable = false;
		miss = false;


		guiManager.Limpiar();
		guiManager.ScoreInicio();
		// A replay keeps the high score that the game before it may have raised.
		_highScore = System.Math.Max(_highScore, int.Parse(guiManager.highScore.text));
		guiManager.HighScoreInicio(_highScore);
		guiManager.SetMultiplier(1);
		Ready();
		score = 0;
		multi = 1;
		scoreManager.Actualizar(score, multi);
		numVidas = 3;
		guiManager.SetLives(numVidas);
		CrearRitmoEstandar();

	}

	//Inicializa la variable ready
	private void Ready() {
		guiManager.SetText("Ready?");
		// Ready waits 1 s for Copy, Copy 1.4 s for Dance and Dance 1 s for Secuencia, so the beat
		// starts about 3.4 s after Ready.
		Invoke("Copy", 1);

	}

	//Inicializa la siguiente variable despùes de un lapso de tiempo
	private void Copy() {
		guiManager.SetText("Copy");
		switchCamara.AnimacionGatoMaestro();
		Invoke("Dance", 1.4f);

	}

	//Inicializa la variable dance despuès de un lapso de tiempo
	private void Dance() {
		guiManager.Inicio();
		Invoke("Secuencia",1);
	}
	
	//Revisa si la seccion es correcta
	public void Check(int _inputButton){
		
        // _aux is set by MovPlayer, so a Check call before it has no node to read.
        _required = _aux.num;

        if ( _inputButton==_required){
			controlManager.index=true;
			_aux = _aux.siguiente;

		} else {
			gatoPlayer.FailAnimation();
			expresionManager.SetSurprise();
			guiManager.SetMultiplier(1);
			controlManager.CancelarCheck();
			playable=false;
			

			if(numVidas==1){
				numVidas--;
				guiManager.SetLives(numVidas);
				guiManager.Perdiste();
				// A miss folds the multiplier into the score, e.g. score 120 at x3 becomes 360.
				score=score*multi;
				scoreManager.Actualizar(score, multi);

				beatManager.Mute();
				soundManager.failure();
				Invoke("GameOver",1);

			}
			else{
				miss = true;
				playable=false;
				score = score*multi;
				multi = 1;
				scoreManager.Actualizar(score, multi);
				numVidas--;
				guiManager.SetLives(numVidas);
				// Fail!
				guiManager.Mal();

				soundManager.SadCat();
								
				_simon = new ListaLigada();				
				// In Secuences the list shrinks to one step, the last rolled _dice; other modes
				// get a new random block of the current _numBloque length.
				if(modoDeJuego == PlayModes.Secuences) {
					_simon.add(_dice);
					_aux = _simon.primero;
				}
				else{
					for (int i = 0; i < _numBloque;i++) {
						_dice = Random.Range(0, botonesIA.Length);
						_simon.add(_dice);  
					}
				}
				
				Invoke("SecuenciaNueva",0.7f);
				Invoke("TurnDelayer",0.5f);
			}
			
		}
        // miss is set only when a life is lost with lives left, and the else branch clears it for
        // the next turn.
        if(miss==false){
			// _aux is null once it has advanced past the last node, meaning the whole list was
			// copied.
			if(_aux==null){
				guiManager.Correcto();
				score = score+_points;
				scoreManager.Actualizar(score, multi);
				soundManager.HappyCat();
				expresionManager.SetHappy();
				playable =false;
				_dice = Random.Range(0, botonesIA.Length);
				// With numeroDeSecuencias 5, the list grows 1, 2, 3, 4, 5, and completing the
				// 5-step list reaches the bonus branch.
				if(_simon.length<numeroDeSecuencias){
					_simon.add(_dice);
					Invoke("SecuenciaNueva",0.7f);
					Invoke("TurnDelayer",0.5f);

				}
				else{
					guiManager.Ganaste();
					// The multiplier is capped at x9, the last of GUIManager's nine sprites.
					if(multi<9){
						multi++;
					}
					guiManager.SetMultiplier(multi);
					scoreManager.Actualizar(score, multi);

                	_simon = new ListaLigada();

					// Blocks lengthens the next starting block by one up to the cap; Endurance is
					// already at the cap, so it gets a new random full-length block.
					if(modoDeJuego == PlayModes.Blocks || modoDeJuego == PlayModes.Endurance){
						if(_numBloque < numeroDeSecuencias){
							_numBloque++;
						}
						_simon = new ListaLigada();
						for (int i = 0; i < _numBloque; i++) {
							_dice = Random.Range(0, botonesIA.Length);
							_simon.add(_dice);  
						}
					}
					else{
						_simon.add(_dice);
					}
					// Dividing by five lowers the beat while the purr plays, e.g. volume 1.0
					// becomes 0.2.
					beatManager.audio.volume = beatManager.audio.volume/5;
					soundManager.PurrSound();
					expresionManager.SetPurr();
					Invoke("SpeedUp",1);

					miss = false;
					
					// SpeedUp at 1 s and the camera at 1 s both run before the next sequence
					// starts at 1.2 s.
					Invoke("SecuenciaNueva",1.2f);
					Invoke("TurnDelayer",1f);

				}
			}
		}else{
			controlManager.index = true;
			miss = false;
		}
		
	}

	private void GameOver() {
		guiManager.setGameOver();
	}

	private void SpeedUp() {
		beatManager.SpeedUp(_ritmo);
		gatoPlayer.SpeedUp ();
		gatoInstructor.SpeedUp ();
	}

	private void TurnDelayer() {
		switchCamara.AnimacionGatoMaestro();
	}


	private void SecuenciaNueva() {
		beatManager.NextSecuence(_simon);
	}
	

	//Inicia la secuencia con el ritmo actual
	private void Secuencia() {
		beatManager.StartBeat(_simon, _ritmo);
	}


  	public void Hint(Nodo _nodo){
		gatoInstructor.SetAnimation(_nodo.num);
		// Node numbers come from Random.Range(0, botonesIA.Length), so they index botonesIA within
		// bounds.
		botonesIA[_nodo.num].GetComponent<AnimacionBotones>().Crecer();
	}
	
	public void MovPlayer(){
		playable=true;
        // Rewinds the player's position to the head of the current list each turn.
        _aux = _simon.primero;
    }
	
	private void CrearRitmoEstandar() {
		// Both branches add 1, so the list holds numeroDeSecuencias*2 ones; with 4 sequences,
		// cantidad is 8 and the loop adds 7 after the first.
		int cantidad = numeroDeSecuencias*2;
		_ritmo = new ListaLigada();
		_ritmo.add(1);
		for (int i = 3; i < cantidad+2; i++) {
			if(i%2==0){
				_ritmo.add(1);
			}else{
				_ritmo.add(1);
			}
		}
	}

	/*
	 * Se usa para generar el orden de las notas. 
	 * */
	private void CrearRitmo() {
		// Builds 1 followed by cantidad-1 shuffled values, the first cantidad/2 of them zeros;
		// with cantidad 8, that is 4 zeros and 3 ones after the leading 1.
		int cantidad = numeroDeSecuencias*2;
		_ritmo = new ListaLigada();
		_ritmo.add(1);

		int[] prueba = new int[cantidad-1];
		int contador = cantidad/2;
		for (int i = 0; i < prueba.Length; i++) {
			if(contador>0){
				prueba[i] = 0;
				contador--;
			}else{
				prueba[i] = 1;
			}
		}

		prueba = ShuffleArray(prueba);
		   foreach(int number in prueba)
		   {
				_ritmo.add(number);
		   }
	}

	private int[] ShuffleArray(int[] array)
	{
	  System.Random random = new System.Random();
	  // Fisher–Yates shuffle: each pass swaps slot i-1 with a random slot below i, in place, and
	  // returns the same array.
	  for (int i = array.Length; i > 0; i--)
	  {
	       int j = random.Next(i);
	       int k = array[j];
	       array[j] = array[i - 1];
	       array[i - 1] = k;
	  }
	  return array;
	}

	//Permite pausar en juego en cualquier momento. 
	//Usado para pruebas. 
	void Update() {
		if(Input.GetKeyDown(KeyCode.P)) {
			// P toggles timeScale between 0 and 1, which also holds back the Invoke-scheduled
			// steps above, since they run on scaled time.
			if(Time.timeScale!=0){
				Time.timeScale = 0f;
			}
			else{
				Time.timeScale = 1f;
			}
		}
	}
}
