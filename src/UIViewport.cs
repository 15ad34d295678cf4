using UnityEngine;

/// <summary>
/// Attaching this script to a camera makes it possible to use it as a dynamically sized UI viewport.
/// Resize or scale your panel to see it in effect.
/// </summary>
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;

		if (sourceCamera == null)
		{
			sourceCamera = Camera.main;
		}
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rects are 0..1 with y from the bottom, so the bottom-right corner supplies
			// y; tl.x 200 on an 800-wide screen gives x 0.25.
			Rect rect = new Rect(tl.x / Screen.width,
								 br.y / Screen.height,
								(br.x - tl.x) / Screen.width,
								(tl.y - br.y) / Screen.height);

			// A viewport half the screen tall gets half of fullSize.
			float size = fullSize * rect.height;

			// Assigns only on change.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
