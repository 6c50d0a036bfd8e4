/*
 * Spawns prefabs at random times and random positions inside a box set for each entry. Start first
 * orders each entry's bounds so that Random.Range gets the minimum before the maximum. Update then
 * keeps a separate next-spawn time for each active entry. When that time passes, it picks a point
 * in the box, optionally far enough from that entry's previous spawn, and instantiates the prefab
 * with the spawner's rotation.
 */
using UnityEngine;

public class ObstacleSpawner : MonoBehaviour
{
	[System.Serializable]	
	public class SpawnedObject
	{
		
		public GameObject Obiekt;
		public bool active = true;
		public Vector3 spawnPositionMin;
		public Vector3 spawnPositionMax;
		public float minDistanceToLast;
		/// <summary>
		/// Starts at the zero vector, so the first spawn's distance rule is measured from the
		/// origin.
		/// </summary>
		private Vector3 lastSpawnedAtPosition;
		public float MinSeconds = 1f;
		public float MaxSeconds = 5f;
		
		/// <summary>
		/// -1 marks an entry with no scheduled spawn; Update replaces it on the entry's first
		/// active frame.
		/// </summary>
		private float timeToSpawn = -1;
		
		public Vector3 LastPosition {
			get {  return lastSpawnedAtPosition;  }
			set {  lastSpawnedAtPosition = value;  }
		}
		
		public float getTimeToSpawn() {
			return timeToSpawn;
		}
		
		public void setTimeToSpawn(float t) {
			timeToSpawn = t;
		}
	}
	
	public SpawnedObject[] ObjectsToSpawn;
	public bool SpawnerActivated = true;
	
	void Update ()
	{
		if (!SpawnerActivated)			
			return;
		
		for(int i = 0; i < ObjectsToSpawn.Length; i++) {	
			// An inactive entry keeps its schedule; if its time has already passed when it is
			// reactivated, it spawns on that frame.
			if(ObjectsToSpawn[i].active) {
				if(ObjectsToSpawn[i].getTimeToSpawn() == -1f) // initial spawn time
					ObjectsToSpawn[i].setTimeToSpawn(Time.time +  Random.Range(ObjectsToSpawn[i].MinSeconds,ObjectsToSpawn[i].MaxSeconds)); 
				
				if(Time.time > ObjectsToSpawn[i].getTimeToSpawn()) {
					Vector3 rndPosWithin;
					bool checkDistance = false;
					// The distance rule is enforced only when the box corner farthest from the last
					// spawn lies beyond it; otherwise the retry loop could never end. Example: in a box
					// from (0,0,0) to (6,8,0) that corner is 5 from the centre, so after a spawn at
					// (3,4,0) minDistanceToLast 6 disables the check.
					if(Vector3.Max(ObjectsToSpawn[i].spawnPositionMax - ObjectsToSpawn[i].LastPosition, ObjectsToSpawn[i].LastPosition - ObjectsToSpawn[i].spawnPositionMin).magnitude > ObjectsToSpawn[i].minDistanceToLast) 
						checkDistance =  true;										
					do {
						float randomX = Random.Range(ObjectsToSpawn[i].spawnPositionMin.x,ObjectsToSpawn[i].spawnPositionMax.x);
						float randomY = Random.Range(ObjectsToSpawn[i].spawnPositionMin.y,ObjectsToSpawn[i].spawnPositionMax.y);
						float randomZ = Random.Range(ObjectsToSpawn[i].spawnPositionMin.z,ObjectsToSpawn[i].spawnPositionMax.z);
						rndPosWithin = new Vector3(randomX,randomY,randomZ);														
					} while (checkDistance && Vector3.Distance(rndPosWithin,ObjectsToSpawn[i].LastPosition) < ObjectsToSpawn[i].minDistanceToLast); // do czasu az nie bedzie to bedzie powtrarzac					
					ObjectsToSpawn[i].LastPosition = rndPosWithin;
					// At most one object per entry is created per frame, even if several intervals
					// have elapsed.
					Instantiate(ObjectsToSpawn[i].Obiekt, rndPosWithin, transform.rotation);
					ObjectsToSpawn[i].setTimeToSpawn(Time.time +  Random.Range(ObjectsToSpawn[i].MinSeconds,ObjectsToSpawn[i].MaxSeconds)); 
				}					
			}
		}	
	}

	/// <summary>
	/// Swapping keeps every axis and the delay range ordered, so a box entered with min and max
	/// reversed still works.
	/// </summary>
	void Start ()
	{
		for(int i = 0; i < ObjectsToSpawn.Length; i++) {			
			float temp;
			if(ObjectsToSpawn[i].spawnPositionMin.x > ObjectsToSpawn[i].spawnPositionMax.x) {
				temp = ObjectsToSpawn[i].spawnPositionMin.x;
				ObjectsToSpawn[i].spawnPositionMin.x = ObjectsToSpawn[i].spawnPositionMax.x;
				ObjectsToSpawn[i].spawnPositionMax.x = temp;
			}
			if(ObjectsToSpawn[i].spawnPositionMin.y > ObjectsToSpawn[i].spawnPositionMax.y) {
				temp = ObjectsToSpawn[i].spawnPositionMin.y;
				ObjectsToSpawn[i].spawnPositionMin.y = ObjectsToSpawn[i].spawnPositionMax.y;
				ObjectsToSpawn[i].spawnPositionMax.y = temp;
			}
			if(ObjectsToSpawn[i].spawnPositionMin.z > ObjectsToSpawn[i].spawnPositionMax.z) {
				temp = ObjectsToSpawn[i].spawnPositionMin.z;
				ObjectsToSpawn[i].spawnPositionMin.z = ObjectsToSpawn[i].spawnPositionMax.z;
				ObjectsToSpawn[i].spawnPositionMax.z = temp;
			}
			if(ObjectsToSpawn[i].MinSeconds > ObjectsToSpawn[i].MaxSeconds) {
				temp = ObjectsToSpawn[i].MinSeconds;
				ObjectsToSpawn[i].MinSeconds = ObjectsToSpawn[i].MaxSeconds;
				ObjectsToSpawn[i].MaxSeconds = temp;
			}
		}

	}
}
