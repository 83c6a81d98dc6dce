/*
 * Teleport skill button. Once reloadTime counts down, the icon switches and DoTeleport can be
 * used. It moves the Player's jelly body to (0, 3, 0), frees nearby attached rockets and boxes,
 * and restarts a ten-second reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerTeleport : MonoBehaviour {
	
	public float radius;
	public ParticleSystem disappear;
	public ParticleSystem telepotr;
	
	public Sprite icon1;
	public Sprite icon2;
	
	public float reloadTime;
	
	private JellySprite m_JellySprite;
	private Transform monsterTrs;
	private Image img;
	public Text text;
	
	private bool skillIsLoaded;
	
	void Start(){
		img = GetComponent<Image>();
		monsterTrs = GameObject.FindGameObjectWithTag("Player").transform;
        m_JellySprite = monsterTrs.gameObject.GetComponent<JellySprite>();
		img.sprite = icon2;
		text.enabled = true;
		skillIsLoaded = false;
	}
	
	void Update () {
		if(skillIsLoaded) return;
		if(reloadTime>0){
			reloadTime -= Time.deltaTime;
			// Adding one before truncating gives a whole-second countdown: 9.3 shows 10, and 0.2
			// shows 1.
			text.text = ""+(int)(reloadTime+1);
		}
		else{
			img.sprite = icon1;
			text.enabled = false;
			skillIsLoaded = true;
		}
	}
	
	public void DoTeleport(){
		if(!skillIsLoaded) return;
		if (GameController.isGameOver) return;
		reloadTime = 10f;
		img.sprite = icon2;
		text.enabled = true;
		skillIsLoaded = false;
		Instantiate(disappear,monsterTrs.position,transform.rotation);
		Vector2 pos = new Vector2(monsterTrs.position.x, monsterTrs.position.y);
		Collider2D[] hitColliders = Physics2D.OverlapCircleAll (pos, radius);
		foreach (Collider2D h in hitColliders) {
			// Only rockets and boxes within radius that are parented to something are detached and
			// made dynamic again, so they drop free.
			if(h.tag == "rocket" || h.tag == "box"){
				if(h.transform.parent!=null){
					h.transform.parent=null;
					h.GetComponent<Rigidbody2D>().isKinematic=false;
				}
			}
		}
		MoveJellySpriteToPosition(m_JellySprite, new Vector3(0, 3, 0), true);
		Instantiate(telepotr,new Vector3(0, 3, 0),monsterTrs.rotation);
	}
	
	void MoveJellySpriteToPosition(JellySprite jellySprite, Vector3 position, bool resetVelocity)
	{
		// Every non-dummy reference point gets the same offset, so the body keeps its shape. With
		// the centre at (4, 1), a target of (0, 3) gives an offset of (-4, 2).
		Vector3 offset = position - jellySprite.CentralPoint.GameObject.transform.position;
		foreach (JellySprite.ReferencePoint ptr in jellySprite.ReferencePoints)
		{
			if (ptr.IsDummy == true)
			{
				continue;
			}

			ptr.GameObject.transform.position = ptr.GameObject.transform.position + offset;

			if (resetVelocity == true)
			{
				// Whichever 2D or 3D body a point has gets its motion cleared, so the body arrives
				// at rest.
				if (ptr.Body2D)
				{
					ptr.Body2D.angularVelocity = 0f;
					ptr.Body2D.velocity = Vector2.zero;
				}
				else if (ptr.Body3D)
				{
					ptr.Body3D.angularVelocity = Vector3.zero;
					ptr.Body3D.velocity = Vector3.zero;
				}
			}
		}
	}
}
