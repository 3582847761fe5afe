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
						// Turns speed degrees a second around up.
						transform.Rotate(Vector3.up, speed * Time.deltaTime);

		}

}
