/*
 * Keeps this object on the Player-tagged object and, when it touches ground, plays a random sound
 * and spawns a tinted splash effect at every contact point.
 */
using UnityEngine;

public class MonsterSplash : MonoBehaviour {

	public AudioClip[] sounds;
	public Color color;
	public ParticleSystem splash;
	private Transform player;
	private Transform monsterSplashTrans;


	void Start () {

		monsterSplashTrans = transform;

		player = GameObject.FindGameObjectWithTag("Player").transform;
		splash.startColor = color;

	}

	void Update () {

		// A destroyed player reads as null, so the tag is searched again, and the frame is skipped
		// if no player exists.
		if (player == null) {
			
			GameObject playerObject = GameObject.FindGameObjectWithTag("Player");

			if (playerObject == null) {

				return;

			}

			player = playerObject.transform;

		}

		monsterSplashTrans.position = player.position;
	
	}
		

		void OnCollisionEnter2D (Collision2D coll)
		{

		if (coll.gameObject.tag == "ground") {

			int r = Random.Range (0, sounds.Length);
			AudioSource.PlayClipAtPoint (sounds [r], monsterSplashTrans.position);



			foreach (ContactPoint2D contact in coll.contacts) {

				Vector2 splashPos = contact.point;

				Instantiate (splash, splashPos, monsterSplashTrans.rotation);


			}

		}
	
		}
}
