/*
 * Drives a reloadable push-skill button: Update counts the reload down and swaps the button icon,
 * and DoForcePush blasts rigidbodies tagged rocket or box away from the Player-tagged object. The
 * skill starts unloaded, so the inspector value of reloadTime is the first wait, and each push
 * resets it to 10 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForcePushAround : MonoBehaviour {

	public ParticleSystem pushParticle;
	public float radius;

	public float power;


	private bool doPushAround;

	public Sprite icon1;
	public Sprite icon2;

	public float reloadTime;


	private JellySprite m_JellySprite;

	private Transform monsterTrs;

	private Image img;
	public Text text;

	private bool skillIsLoaded;

	void Start () {

		img = GetComponent<Image> ();

		monsterTrs = GameObject.FindGameObjectWithTag ("Player").transform;

		m_JellySprite = monsterTrs.gameObject.GetComponent<JellySprite>();

		img.sprite = icon2;

		text.enabled = true;

		skillIsLoaded = false;

	}

	void Update () {

		if (skillIsLoaded) {
			
			return;

		}

		if (reloadTime > 0) {

			reloadTime -= Time.deltaTime;

			// Rounds up for display: with 3.4 seconds left it shows 4, and with 0.2 it shows 1.
			text.text = "" + (int)(reloadTime + 1);

		} else {

			img.sprite = icon1;

			text.enabled = false;

			skillIsLoaded = true;


		}
	}

	public void DoForcePush () {

		if (!skillIsLoaded) {
			
			return;

		}

		if (GameController.isGameOver) {

			return;

		}

		reloadTime = 10;

		img.sprite = icon2;

		text.enabled = true;

		skillIsLoaded = false;
	
	

		Vector2 pushPos = new Vector2(monsterTrs.position.x, monsterTrs.position.y);

		ParticleSystem particles = Instantiate (pushParticle, monsterTrs.position, monsterTrs.rotation);
		// Parenting the effect to the player makes it follow the player.
		particles.transform.parent = monsterTrs;

		Collider2D[] hitColliders = Physics2D.OverlapCircleAll (pushPos, radius);

		foreach (Collider2D item in hitColliders) {

			if (item.tag == "rocket" || item.tag == "box") {

				// Detaches attached items and makes them dynamic so the impulse below can move
				// them.
				if (item.transform.parent != null) {

					item.transform.parent = null;

					item.GetComponent<Rigidbody2D> ().isKinematic = false;
				}


				Rigidbody2D rb = item.GetComponent <Rigidbody2D> ();

				float hor = rb.transform.position.x - pushPos.x;
				float ver = rb.transform.position.y - pushPos.y;

				Vector2 itemPos = new Vector2 (rb.transform.position.x, rb.transform.position.y);

				// The impulse points away from the player and weakens with distance: power 10 at
				// distance 2 gives magnitude 5.
				rb.AddForce (new Vector2 (hor, ver).normalized * power / Vector2.Distance(itemPos, pushPos), ForceMode2D.Impulse);

			}

		}
	
	}
		
		
	}
