/*
 * Announces a click by firing the static press event with this object's name, and if anyone
 * listens it plays a one-second bounce. The bounce is scaled around the size captured in Start,
 * and Encoger restores that size.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	public delegate void ButtonPressed(string fuente);
	public static event ButtonPressed press;

	private float timeAux;
	private bool woble = false;
	private float factorRebote = 0;
	private Vector3 _escala;
	private float aux = 0;


	// Use this for initialization
	void Start () {
		_escala = transform.localScale;

	}
	
	void OnMouseDown () {
		print ("press");
		if (press != null) {
			press (this.gameObject.name);
			// Crecer runs only when at least one listener is subscribed, so with no listeners the
			// click produces no bounce.
			Crecer();
		}
	}

	public void Crecer(){

		woble = true;
		aux = 0;
		Invoke ("Encoger", 1f);
		timeAux = Time.time;
		
	}

	void Update(){
		if (woble) {
			// The argument is the number of seconds since Crecer. A quarter of the result is added
			// to both axes, and each axis is clamped at zero.
			factorRebote = Mathfx.Bounce (Time.time - timeAux);
			float x = _escala.x + (factorRebote / 4);
			if (x < 0) {
				x=0;
			}
			float y = _escala.y + (factorRebote / 4);
			if (y < 0) {
				y=0;
			}
			transform.localScale = new Vector3 (x, y, 0);
		}
	}

	void Wobble(){
		woble = false;
		aux = aux + 0.1f;
		transform.localScale = new Vector3 (_escala.x + factorRebote, _escala.y + factorRebote, 0);

	}
	void Encoger(){
		woble = false;
		transform.localScale = _escala;
	}
	

}
