using UnityEngine;

public class AnimacionBotones : MonoBehaviour
{					
	public delegate void ButtonPressed(int fuente);
	/// <summary>
	/// Static, so every subscriber hears every button and tells them apart only by the command
	/// number passed.
	/// </summary>
	public static event ButtonPressed press;
	//La referencia al SoundManager
	public SoundManager sonido;
	//Referencia al BeatManager
	public BeatManager beat;
	//trae el comando    
	public int comando;
	//El factor de crecimiento del boton
	public int factorCrecimiento;
	//Variable que indica si se debe realizar el efecto de Woble
    private bool woble = false;
	//Mantiene una referencia de la escala original del boton
    private Vector3 _escala;
	/// <summary>
	/// Time.time when Crecer last ran; the bounce curve is measured from here.
	/// </summary>
	private float timeAux;
	private float factorRebote;
	private float aux;
	
	void Start()
	{                     
        woble = false;
		// Encoger always restores this Start-time scale, so the button's scale must be set before
		// Start runs.
		_escala = transform.localScale;
	}
	
	void OnMouseDown()
	{
		// With no subscribers the event is null, and invoking it would throw.
		if (press != null) 
		{
			//Invoca todos los metodos en el listener
			press(comando);   
		}
		
	}
	/// <summary>
	/// Hace crecer el boton en relacion a su factor de crecimiento, lanza el sonido,
	/// y segun la duracion de la animacion establece un invoke que 
	/// realiza la reduccion del boton.
	/// </summary>
	public void Crecer()
	{
        //IMPLEMENTACION DE INVOKE.CANCEL PARA EVITAR INVOKES CONTINUOS        
        CancelInvoke();        
        //A MANERA DE INICIALIZACION SE APAGA EL EFECTO DE WOBLE
        woble = false;	
        //Escala el gameObject
        transform.localScale = new Vector3(
							transform.localScale.x + factorCrecimiento,
							transform.localScale.y + factorCrecimiento,
							transform.localScale.z + factorCrecimiento);
        //Seleccion del sonido segun el boton, el comando es un entero
        sonido.setSound(comando);
		
		//Calcula el tiempo del Intervalo (el tiempo que debe durar la animacion del boton)
		float intervalo = (beat.interval)-(beat.interval*(.2f));
		//Inicializa la referencia auxiliar de tiempo para los retardos
		aux = 0f;
		//Enciende el efecto de Woble (la agitacion del boton)
		woble = true;
		//Al terminar el intervalo se apaga el efecto de Woble y se regresa la escala original
		Invoke("Encoger", (intervalo));
		//Se establece la referencia auxiliar de tiempo al tiempo inicial de ejecucion para la animacion
		timeAux = Time.time;
	}
	/// <summary>
	/// Actualiza el efecto de Woble cuando se pone en estado encendido.
	/// </summary>
	void Update()
	{
		// While on, this overwrites any other scale change every frame.
		if(woble)
		{
			//Bounce() es un plus de los mathfx de Unity
			factorRebote = Mathfx.Bounce( Time.time - timeAux );
			// Z is forced to 0 during the wobble; Encoger restores the original z.
			transform.localScale = new Vector3( _escala.x + factorRebote , _escala.y + factorRebote , 0 );
		}
	}
	/// <summary>
	/// Apaga la funcion Woble
	/// </summary>
	void Wobble()
	{
		woble = false;
		aux += .1f;
		transform.localScale = new Vector3( _escala.x + factorRebote , _escala.y + factorRebote , 0 );
		
	}
	/// <summary>
	/// Regresa la escala original del boton
	/// </summary>
	void Encoger()
	{
		// Turned off before restoring, so Update does not overwrite the restored scale afterwards.
		woble = false;
		transform.localScale = _escala;
	}
}
