/*
 * Plays a random splash sound and spawns splash particles when anything with a Rigidbody2D enters
 * faster than 6 units per second.
 */
using UnityEngine;

public class Water : MonoBehaviour {
	
	public ParticleSystem splash;
	public AudioClip[] splashSounds;
	
	private void OnTriggerEnter2D(Collider2D Hit){
		if (Hit.GetComponent<Rigidbody2D>().velocity.magnitude > 6)
			{
				int i = Random.Range(0,splashSounds.Length);
				AudioSource.PlayClipAtPoint(splashSounds[i],transform.position);
				Instantiate(splash, Hit.transform.position, splash.transform.rotation);
				}
	}
}
