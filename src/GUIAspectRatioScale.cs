/*
 * Sets the scale once in Awake, multiplying y by width/height. For example, 1920x1080 gives x 0.1
 * and y about 0.178.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {
	
	public Vector2 scaleOnRatio1 = new Vector2 (0.1f, 0.1f);
	
	private Transform myTrans;
	float widthHeightRatio;
	
	void Awake () {
		myTrans = transform;
		SetScale ();
	}
	
	void Update () {
	}
	
	void SetScale () {
		widthHeightRatio = (float)Screen.width / (float)Screen.height;
		myTrans.localScale = new Vector3 (scaleOnRatio1.x, widthHeightRatio*scaleOnRatio1.y, 1);
	}
}
