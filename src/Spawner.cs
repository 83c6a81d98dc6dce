/*
 * Launches candies and weapons from this object's position along direction at random intervals,
 * and pauses while the first-run tutorial is up. A weapon turn may give a candy instead, and at
 * certain scores the weapon prefab is fixed and comes sooner.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	
	public GameObject[] spawnObjects;
	public GameObject[] spawnCandies;
	public Vector2 direction;
	public float minSpawnDelay = 2f;
	public float maxSpawnDelay = 4f;
	public float minPower;
	public float maxPower;
	public float minTorque;
	public float maxTorque;

	private float delay;
	private int weaponCount;
	
	void Start () {
		delay = Random.Range(minSpawnDelay, maxSpawnDelay);
		weaponCount = 0;
	}
	
	void Update () {
		if(GameController.isFirstGameStart) return;
		if(delay>0) delay -= Time.deltaTime;
		else{
			delay = Random.Range(minSpawnDelay, maxSpawnDelay);
			if(spawnCandies.Length!=0){
			// With candies set, a candy comes 25% of the time, when Random.value is above 0.75,
			// and otherwise a weapon.
			if (Random.value > 0.75f)
				{
					SpawnCandy(); //спавн конфеты
				}
				else{
					SpawnWeapon(); //спавн оружия
				}
			}
			else{
				SpawnWeapon(); //спавн оружия
			}
		}
	}
	
	void SpawnCandy(){
			int i = Random.Range(0,spawnCandies.Length);
			GameObject g = Instantiate(spawnCandies[i], transform.position, transform.rotation);
			g.GetComponent<Rigidbody2D>().AddForce(direction * Random.Range(minPower+110f, maxPower));
			g.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-10, 10));
	}
	
	void SpawnWeapon(){
			weaponCount++;
			// The count rises before the check, so calls one to five spawn weapons and the sixth
			// gives a candy and resets the count.
			if(weaponCount>5 && spawnCandies.Length!=0){
				weaponCount = 0;
				SpawnCandy();  //спавн конфеты
			}
			else{
			int i = Random.Range(0,spawnObjects.Length);
			
			// In the score windows 20–24, 50–54 and 100–104, the prefab is fixed to index 0, 1 or
			// 2 and the freshly drawn delay is cut; a delay of 3.2 at score 21 becomes 0.8.
			if(ScoreController.candyCount>=20 && ScoreController.candyCount<=24){
				i = 0;
				Debug.Log("delay= "+delay);
				delay = delay/4;
				Debug.Log("delay= "+delay);
			}
			
			if(ScoreController.candyCount>=50 && ScoreController.candyCount<=54){
				i = 1;
				Debug.Log("delay= "+delay);
				delay = delay/4;
				Debug.Log("delay= "+delay);
			}
			
			if(ScoreController.candyCount>=100 && ScoreController.candyCount<=104){
				i = 2;
				Debug.Log("delay= "+delay);
				delay = delay/2;
				Debug.Log("delay= "+delay);
			}
				
			GameObject g = Instantiate(spawnObjects[i], transform.position, transform.rotation);
			if(g.tag == "rocket"){
				g .GetComponent<Rigidbody2D>().AddForce(direction * Random.Range(minPower, maxPower));
			}
			else{
				g.GetComponent<Rigidbody2D>().AddForce(direction * Random.Range(minPower, maxPower));
				g.GetComponent<Rigidbody2D>().AddTorque(Random.Range(minTorque, maxTorque));
			}
			}
		
	}
}
