/*
 * Kills the jelly player once it falls below y = -4.2: it plays a random death sound, spawns death
 * particles, sets GameController.isGameOver, which starts the game-over countdown there, and
 * destroys the player.
 */
using UnityEngine;


public class PlayerDead : MonoBehaviour {

	public Color color;

	public ParticleSystem deadParticles;

	public AudioClip[] deadSounds;


	private JellySprite m_JellySprite;


	void Awake()
	{
		m_JellySprite = GetComponent<JellySprite>();

	}

	void Start () {

		// Tints the death particles with the inspector color.
		deadParticles.startColor = color;

	}


	void FixedUpdate () {

		if (m_JellySprite.transform.position.y < -4.2f) {

			KillPlayer ();

		}

	}

	void OnJellyCollisionEnter2D(JellySprite.JellyCollision2D collision) {
		if (collision.Collision2D.gameObject.tag == "damager") {


		}

	}


	void KillPlayer () {

		int r = Random.Range (0, deadSounds.Length);
		AudioSource.PlayClipAtPoint (deadSounds [r], transform.position);

		Instantiate (deadParticles, transform.position, transform.rotation);

		GameController.isGameOver = true;

		Destroy (gameObject);   

	}




	}
