/*
 * Uses the same patrol as wayPoints1 with a Walk animation. When alerted, the enemy chases the
 * player and, once within 2 units, starts a repeating cycle of shooting and the Down animation.
 * normal and Attack are static and shared by every wayPoints2 enemy, apart from wayPoints1's
 * copies, so one Shoot_Player call switches all of them; shooting and attacking belong to each
 * enemy. Hits go to gamecmanager.TakeDamage.
 */
using UnityEngine;
using System.Collections;

public class wayPoints2 : MonoBehaviour {

	float next;
	public Transform Player;      
	private Transform targetobj;

	public float moveSpeed = 3f;
	public int rotationSpeed =120;

	public float range = 100f;
	public float range2 = 100f;

	public float stop;
	public static bool normal = true;

	public static bool Attack;
    public bool shooting = false;
    /// <summary>
    /// Set when the attack cycle starts and never cleared in this class, so each enemy starts
    /// AttackAnims at most once.
    /// </summary>
    bool attacking = false;
	public float attackDamage;
	public float timeBetweenAttacks = 0.5f;              

	public Transform myTransform;
	public GameObject[] Points;
    public GameObject currentPoint;

    public GameObject PlayerDirection;
    public string[] Anims;
    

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
        shooting = false;

    }
	
	// Update is called once per frame
	void Update () {

		if (normal == true) {		

			// Walk is replayed on every patrol frame; the band tests below work as in wayPoints1.
			animation.Play ("Walk");

			float distance = Vector3.Distance (myTransform.position, targetobj.position);
			
			if (distance <= range2 && distance >= range) 
			{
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
			if(index > Points.Length -1)
			{	
				// After the last point, Start resets index and target to point 0 and reapplies the
				// static flags.
				Start();

			}
				else{
				
				currentPoint = Points[index];
				
				}

				
				targetobj = currentPoint.transform;
				myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(targetobj.position-myTransform.position),rotationSpeed*Time.deltaTime);	

			}	

		} else if (Attack == true) {
            
            // Chasing happens only while the enemy is between stop and range2 from the player.
            float distance = Vector3.Distance(myTransform.position, Player.position);
            if (distance <= range2 && distance >= stop)
            {
                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Player.position - myTransform.position), rotationSpeed * Time.deltaTime);

                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Player.position - myTransform.position), rotationSpeed * Time.deltaTime);

                myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;

                // PlayMode.StopAll cuts any other clip on each chasing frame.
                myTransform.GetComponent<Animation>().Play("Run_Rifle",PlayMode.StopAll);
                // At 2 units or closer, AttackAnims starts once; it then restarts itself.
                if (distance <= 2 && GameObject.FindWithTag("Enemy") && !attacking)
                {
                    // The flag is set before the coroutine starts, so later frames in range do not
                    // start a second loop.
                    attacking = true;
                    StartCoroutine(AttackAnims());
                }
            }

        }
        
        

	}
	/// <summary>
	/// Random.Range with ints excludes its upper bound, so the index always falls inside Anims;
	/// Anims must hold at least one name.
	/// </summary>
	IEnumerator PlayAnims()
	{
		int Myanim = Random.Range(0,Anims.Length);
		myTransform.GetComponent<Animation>().Play(Anims[Myanim],PlayMode.StopAll);
		yield return new WaitForSeconds(5.0f);		
	}

	/// <summary>
	/// One cycle: if shooting is true, face the player, shoot, deal one hit and wait 3 s; then play
	/// Down, wait 5 s, set shooting and start a new cycle. Shoot_Player sets shooting first, so the
	/// first hit is immediate and later hits come every 8 s of game time.
	/// </summary>
	IEnumerator AttackAnims()
    {
        if (shooting == true)
        {


            myTransform.LookAt(Player.transform.position);
            myTransform.GetComponent<Animation>().Play("Shot_Rifle");
            Decrese_Hp();
            yield return new WaitForSeconds(3.0f);
            shooting = false;
            Debug.Log("shootin =" + shooting);
        }

        if (shooting == false)
        {

            myTransform.GetComponent<Animation>().Play("Down");
            // These waits use scaled time, so the cycle stops while a dialog holds timeScale at 0.
            yield return new WaitForSeconds(5.0f);
            shooting = true;
            Debug.Log("shootin =" + shooting);
            StartCoroutine(AttackAnims());
        }
	}

    public void Decrese_Hp()
    {
        GameManager.TakeDamage(attackDamage);
    }

   /// <summary>
   /// Arms the attack for all wayPoints2 enemies through the statics. For this enemy it sets
   /// shooting and turns one step toward the player; the chase itself steers by Player, not by
   /// targetobj.
   /// </summary>
   public void Shoot_Player()
    {
        Attack = true;
        normal = false;
        shooting = true;

        currentPoint = PlayerDirection;
        targetobj = currentPoint.transform;

        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Player.position - myTransform.position), rotationSpeed * Time.deltaTime);
    }
}
