using UnityEngine;

/// <summary>
/// Sits on TouchEvent's obj_animation_controller and plays the clip that a tapped objective names.
/// </summary>
public class ObjAnimationController : MonoBehaviour {

	void makeAnimationTransition (string clip)
	{
		animation.Play (clip);
	}
}
