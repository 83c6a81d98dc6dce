/*
 * When the player touches a candy-tagged object, it adds one to the shared candy count, plays a
 * random eat sound, spawns slobber particles and destroys the candy.
 */
using UnityEngine;

public class PlayerEat : MonoBehaviour {
	
	public ParticleSystem slobber;
	public AudioClip[] eatSounds;
	
	private void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "candy"){
			ScoreController.candyCount++;
			int i = Random.Range(0,eatSounds.Length);
			AudioSource.PlayClipAtPoint(eatSounds[i],transform.position);
			Instantiate(slobber,transform.position,transform.rotation);
			Destroy(other.gameObject);
		}
	}
	
}
