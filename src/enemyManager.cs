/*
 * Spawns a random enemy prefab at a random spawn point's position and rotation, calling Spawn
 * every spawnTime seconds after a first delay of spawnTime.
 */
using UnityEngine;

public class enemyManager : MonoBehaviour 
{
		public GameObject[] enemy;
		public float spawnTime;
		public Transform[] spawnPoints;
		public int counter;
		
		void Start ()
		{
				InvokeRepeating("Spawn", spawnTime, spawnTime);
		}
		
		void Spawn ()
		{
				if(counter == 0)
				{
						int spawnPointIndex = Random.Range (0, spawnPoints.Length);
						int enemyIndex = Random.Range(0, enemy.Length);
						Instantiate (enemy[enemyIndex].transform, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);

						// Any nonzero counter makes later repeated calls skip spawning.
						counter += 1;
				}
        
		}
}
