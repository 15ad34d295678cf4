// Stand-in for NGUI's widgets (UILabel, UISprite, TweenScale): the members the game calls, and a
// tween that swings its object's scale between from and to while it is enabled.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;

	public void MarkAsChanged () { }
}

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = new Vector3(1.2f, 1.2f, 1.2f);
	public float duration = 0.25f;

	void Update ()
	{
		float t = Time.time / duration % 2;
		transform.localScale = Vector3.Lerp(from, to, t > 1 ? 2 - t : t);
	}
}
