/*
 * Patrols between Points, using distance bands to decide whether to turn, walk or move on to the
 * next point, and restarts the route after the last point. normal and Attack are static, so one
 * Shoot_Player call, which gamecmanager.ChkTarget sends after a kill, puts every wayPoints1 enemy
 * into attack mode at once. Hits go to gamecmanager.TakeDamage.
 */
using UnityEngine;

/// <summary>
/// Enemy that walks between waypoints and, once alerted, faces the player and hits them every
/// timeBetweenAttacks seconds.
/// </summary>
public class wayPoints1 : MonoBehaviour {

	/// <summary>
	/// Time.time of the next allowed hit; because it starts at 0, the first hit lands on the first
	/// attack frame.
	/// </summary>
	float next;
	public Transform Player;      
	private Transform targetobj;

	public float moveSpeed = 3f;
	public int rotationSpeed =120;

	public float range = 100f;
	public float range2 = 100f;

	public float stop;
	/// <summary>
	/// Both flags are shared by every wayPoints1 instance, and each Start call resets them for all
	/// instances.
	/// </summary>
	public static bool normal = false;

	public static bool Attack;
	public float attackDamage;
	public float timeBetweenAttacks = 0.5f;              

	public Transform myTransform;
	public GameObject[] Points;
    public GameObject currentPoint;
    public GameObject Spark;

    private gamecmanager GameManager;                       

	private int index;

	


	// Use this for initialization
	void Start () {
        GameManager = FindObjectOfType<gamecmanager>();
		myTransform = gameObject.transform;
		index = 0;
		currentPoint = Points[index];
		targetobj = currentPoint.transform;
        normal = true;
        Attack = false;
        Spark.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {

		if (normal == true) {		

			animation.Play ("Idle_Rifle");

			float distance = Vector3.Distance (myTransform.position, targetobj.position);
			
			// Between range and range2 the enemy only turns; within range and beyond stop it also
			// walks; within stop it takes the next point. With both ranges at 100, the turn-only
			// band is exactly 100, and a farther target gets no action.
			if (distance <= range2 && distance >= range) 
			{
			// Slerp clamps its factor to 1, so with rotationSpeed 120 at 0.02 s per frame (a
			// factor of 2.4) the enemy faces the target at once.
			myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(targetobj.position-myTransform.position),rotationSpeed*Time.deltaTime);			
			}	

			else if (distance <= range && distance > stop) 
			{

			myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(targetobj.position-myTransform.position),rotationSpeed*Time.deltaTime);

			myTransform.position += myTransform.forward*moveSpeed*Time.deltaTime;	
			
			} 

			else if (distance <= stop) 
			{		

			index++;
			// After the last point is reached, Start resets the route to point 0.
			if(index > Points.Length -1)
			{	
				Start();

			}
				else{
				
				currentPoint = Points[index];
				
				}

				
				targetobj = currentPoint.transform;
				myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(targetobj.position-myTransform.position),rotationSpeed*Time.deltaTime);	

			}	

		} else if (Attack == true) {

            normal = false;                


            myTransform.LookAt (Player.transform.position);
			animation.Play("Shot_Rifle");	
            Spark.SetActive(true);
            // One hit every timeBetweenAttacks seconds of game time.
            if (Time.time >= next)
            {
                // With timeBetweenAttacks at 0.5, hits land twice per second, each for
                // attackDamage.
                next = Time.time + timeBetweenAttacks;
                Decrese_Hp();
            }
        }



	}

    public void Decrese_Hp()
    {
        GameManager.TakeDamage(attackDamage);
    }

   public void Shoot_Player()
    {
        
        normal = false;
        Attack = true;
       
    }
}
