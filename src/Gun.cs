using UnityEngine;

/// <summary>
/// The sniper rifle. MenuManager's fire button calls Shoot and its zoom slider calls slider.
/// </summary>
public class Gun : MonoBehaviour {

	/// <summary>
	/// Fires one shot straight out of the main camera, the centre of the scope. An enemy it hits is
	/// killed and counted once with ChkTarget.
	/// </summary>
	public void Shoot ()
	{
		RaycastHit hit;
		if (Physics.Raycast (new Ray (Camera.main.transform.position, Camera.main.transform.forward), out hit))
		{
			if (hit.transform.gameObject.tag == "Enemy")
			{
				Destroy (hit.transform.gameObject);
				FindObjectOfType<gamecmanager> ().ChkTarget ();
			}
		}
	}

	/// <summary>
	/// Zoom 0 is the normal 60 degree view; each step up narrows it (1 gives 30, 2 gives 20).
	/// </summary>
	public void slider (int zoom)
	{
		Camera.main.fieldOfView = 60f / (zoom + 1);
	}
}
