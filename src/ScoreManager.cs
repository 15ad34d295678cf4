/*
 * Keeps the latest score and multiplier, multiplies them, and forwards all three values to
 * GUIManager.ScoreActualizar.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public int score;
	public int mult;
	public int scoreTot;

	public GUIManager guiManager;
	// Use this for initialization
	void Start ()
	{
		score = 0;
	}
	
	public void Actualizar (int _act, int _act2) 
	{
		score = _act;
		mult = _act2;
		scoreTot = score * mult;
		guiManager.ScoreActualizar(score, mult, scoreTot);
	}
}
