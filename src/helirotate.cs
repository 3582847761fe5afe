using UnityEngine;

public class helirotate : MonoBehaviour 
{

		public int speed;

	// Use this for initialization
	void Start () 
		{
				
				

		}
		
		// Update is called once per frame
		void Update () 
		{
						// Turns speed degrees each frame around up; deltaTime scales only the
						// axis.
						transform.gameObject.transform.Rotate(Vector3.up * Time.deltaTime, speed);

		}

}
