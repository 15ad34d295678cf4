/*
 * Slides this object along x toward one of two fixed positions using Mathfx.Berp over scaled
 * elapsed time. Each public animation method records the start time and x, and clears the other
 * flag so only one slide runs. Update ends the slide once x has exactly matched the target on
 * three frames. Home snaps straight to the noob position.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {
	
	//esta es la que le corresponde a cada quien
	float distMaster;
	float distNoob;
	
	bool verMaestro, verNoob;
	
	float tiempo, auxPos, rebotes;
	
	void Start () {
		distMaster = -4f;
		distNoob = 0;
		verNoob = verMaestro = false;
	}
	
	void Update () {
		if(verNoob)
		{
			// The interpolation starts from the x recorded at call time, so a slide begun
			// mid-slide continues from there.
			transform.position = new Vector3(Mathfx.Berp(auxPos,distNoob,((Time.time-tiempo)*1.47f)),transform.position.y, transform.position.z);
			if(transform.position.x == distNoob)
				rebotes++;
			if(rebotes == 3)
				verNoob = false;
		}
		if(verMaestro)
		{
			transform.position = new Vector3(Mathfx.Berp(auxPos,distMaster,((Time.time-tiempo)*1.47f)),transform.position.y, transform.position.z);
			if(transform.position.x == distMaster)
				rebotes++;
			if(rebotes == 3)
				verMaestro = false;
		}
	}
	
	public void AnimacionGatoPlayer()
	{
		rebotes = 0;
		verNoob = true;
		verMaestro = false;
		tiempo = Time.time;
		auxPos = transform.position.x;
	}
	
	public void AnimacionGatoMaestro()
	{
		rebotes = 0;
		verMaestro = true;
		verNoob = false;
		tiempo = Time.time;
		auxPos = transform.position.x;
	}
	
	public void Home()
	{
		transform.position = new Vector3(distNoob,transform.position.y,transform.position.z);
	}
}
