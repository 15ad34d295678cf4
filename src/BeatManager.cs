/*
 * Runs a repeating beat timer that walks two linked lists side by side: one of notes to hint and
 * one of rhythm flags, where 1 plays the next note and any other value counts as a rest. StartBeat
 * resets the counters, derives the tick interval from bpm and musicBase, and starts both the timer
 * and the music. When the notes run out, the player's turn is started once, through the camera and
 * a short delay. SpeedUp only raises a flag, which Beat applies on its next tick by restarting the
 * timer at a higher bpm and pitch.
 */
using UnityEngine;

public class BeatManager : MonoBehaviour {

	public int musicBase; //cantidad de pulsos en la base 		5, 6 bnase 
	public int step; //compas					4/4 4n 3/4 3n
	public int bpm; //velocidad o tempo
    public int bpmOri;
	public int increaseBPM; //% de incremento
	public int currentStep; //1, 2, 3, 4, en el 5 reinicia
	public int currentMeasure;
	
	public int maxSilencios;
	private int _silencios;


	public SoundManager sonido;
	public Simon juego;

	public float interval;
	private Vector3 initialScale;
	
	private ListaLigada _lista;
	private ListaLigada _ritmo;
	
	private Nodo _nodo;
	private Nodo _nodoRitmo;

	private bool _setPlayable;

	private bool _changeTempo;
    private CameraSwitch switchCamera;
	// Use this for initialization
	void Start () {
		initialScale = transform.localScale;
        switchCamera = Camera.main.GetComponent<CameraSwitch>();
	}
	
	public void StartBeat(ListaLigada _lista, ListaLigada _ritmo)
	{
        
		_silencios = 0;
		audio.mute = false;
		_changeTempo = false;
		_setPlayable = true;
		currentStep = 0;
		currentMeasure = 1;
		
		
		// With bpm 120 and musicBase 8, tempo is 0.5 s per beat and part is 2, so the interval is
		// 0.25 s and each beat gets two ticks.
		float tempo = 60f/bpm;
			//"quarter" fractures assuming a 4/4 time
			//Give me four quavers or two crotchets per bar
		float part = musicBase/4f;
		interval = tempo/part;
		_nodo = _lista.primero;
		this._ritmo = _ritmo;
		_nodoRitmo = _ritmo.primero;
		InvokeRepeating("Beat", 0.0001f, interval);
        GetComponent<AudioSource>().Play();
	}

	public void StopBeat()
	{
		CancelInvoke("Beat");
	}

	public void Mute()
	{
		audio.mute = true;
	}
	
	void BeatORIGINAL()
	{
		if(currentStep == step)
		{
			currentStep = 0;
			currentMeasure++;
		} 
		
		currentStep++;
		
		if(currentStep == 1)
		{
			Debug.Log("primer compas");
			transform.localScale = initialScale*1.4f;
		}
		else
		{
			transform.localScale = initialScale*1.2f;
		}
		
		transform.localScale = transform.localScale*1.2f;

	}

	void Beat()
	{
		// currentStep runs from 1 to step within a measure; on reaching step it wraps and
		// currentMeasure goes up.
		if(currentStep == step)
		{
			currentStep = 0;
			currentMeasure++;
		}
		
		currentStep++;
		
		if(_nodo != null)
		{
			// The rhythm list advances on every tick while notes remain, so it needs a node for
			// each tick until the note list ends.
			if(_nodoRitmo.num == 1)
			{
				_silencios = 0;
				juego.Hint(_nodo);
				_nodo = _nodo.siguiente;	
			}
			else
			{
				_silencios++;
			}
			_nodoRitmo = _nodoRitmo.siguiente;
		}
		
		else if (!juego.playable && _setPlayable)
		{
			// Clearing _setPlayable makes the hand-over happen once per sequence; StartBeat and
			// NextSecuence set it again.
			_setPlayable = false;
            switchCamera.AnimacionGatoPlayer();
            Invoke("PlayerTurn", 0.2f);
		}

		if(_changeTempo)
		{
			_changeTempo = false;
			StopBeat();

            // The first part is integer math: with increaseBPM 10 and bpm 110, 10*100/110 gives 9,
            // and times .01 that is 0.09 added to the pitch.
            float percent = increaseBPM * 100 / bpm * .01f;
		    GetComponent<AudioSource>().pitch = GetComponent<AudioSource>().pitch + percent;
			
			currentMeasure = 1;
			bpm = bpm + increaseBPM;
			float tempo = 60f/bpm;
			float part = musicBase/4f;
			interval = tempo/part;

            // The restarted timer waits one interval before its first tick, while StartBeat fires
            // almost at once.
            InvokeRepeating("Beat", interval, interval);
            
			audio.volume = audio.volume * 5;
		}	
		
	}
	
	public void NextSecuence(ListaLigada _next)
	{
		_lista = _next;
		_nodo = _lista.primero;
		_nodoRitmo = _ritmo.primero;
		_setPlayable = true;
	}
	
	public void SpeedUp(ListaLigada _ritmo)
	{
		_changeTempo = true;
		_nodoRitmo = _ritmo.primero;
	}

	public void Resetbpm()
	{
        GetComponent<AudioSource>().pitch = 1f;
		bpm = 110;
		StopBeat();
	}
	
	void PlayerTurn()
	{
		juego.MovPlayer();
	}

	void Update()
	{
	}
}
