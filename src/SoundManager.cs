/*
 * Plays one clip at a time through this object's AudioSource: each method stops any clip already
 * playing, swaps in its own clip and starts it.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour 
{
	public AudioClip sonido1;
	public AudioClip sonido2;
	public AudioClip sonido3;
	public AudioClip fail;
	public AudioClip gato1;
	public AudioClip gato2;
	public AudioClip gato3;
	public AudioClip gato4;
	public AudioClip purr;
	private AudioSource _fuente;

	void Awake () 
	{
		// Cached once here, so every play method needs an AudioSource on the same object.
		_fuente = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void setSound(int comando)
	{
		if(_fuente.isPlaying)
		{
			_fuente.Stop();
		}
		// 0 to 2 select sonido1 to sonido3. Any other value keeps the previous clip and replays
		// it.
		switch(comando)
		{
			case 0: 
				_fuente.clip = sonido1;
				break;
			case 1: 
				_fuente.clip = sonido2;
				break;
			case 2: 
				_fuente.clip = sonido3;
				break;
		}
		_fuente.Play();
	}
	
	public void failure()
	{
		if(_fuente.isPlaying)
		{
			_fuente.Stop();
		}
		_fuente.clip = fail;
		_fuente.Play();
	}
	
	
	public void HappyCat()
	{
		if(_fuente.isPlaying)
		{
			_fuente.Stop();
		}
		_fuente.clip = gato4;
		_fuente.Play();
	}
	
	public void SadCat()
	{
		if(_fuente.isPlaying)
		{
			_fuente.Stop();
		}
		_fuente.clip = gato3;
		_fuente.Play();
	}
	
	public void PurrSound()
	{
		if(_fuente.isPlaying)
		{
			_fuente.Stop();
		}
		_fuente.clip = purr;
		_fuente.Play();
	}
}
