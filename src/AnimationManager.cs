/*
 * Drives this object's Animator: commands 0, 1 and 2 fire left, center and right triggers, a
 * failure cross-fades to another state, and speed rises in steps and resets to its starting value.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {

	private Animator animator;
	private float initialSpeed;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		initialSpeed = animator.speed;
		
	}

	public void FailAnimation()
	{
		// Triggers stay set until a transition consumes them, so they are cleared here to keep a
		// queued move from playing after the failure.
		animator.CrossFade("anim4", .2f, 0);
		animator.ResetTrigger("left");
		animator.ResetTrigger("right");
		animator.ResetTrigger("center");
	}
	
	public void SetAnimation (int _comando) {
		switch (_comando)
		{
			case 0:
				animator.SetTrigger("left");
			break;
			case 1:
				animator.SetTrigger("center");
			break;
			case 2:
				animator.SetTrigger("right");
			break;
		}
	}

	public void SpeedUp()
	{
		animator.speed += 0.05f;
	}

	public void ResetSpeed()
	{
		animator.speed = initialSpeed;
	}
}
