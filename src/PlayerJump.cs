/*
 * Turns jump requests into forces on the jelly body. TouchController sets makeJump, and Update
 * spends one of maxJumps charges. Landing on ground refills the charges and clears blockJump,
 * which a rocket hit sets.
 */
using UnityEngine;

public class PlayerJump : MonoBehaviour {
	
	public Vector2 jumpVector;
	public float jumpPower=200f;
	public int maxJumps = 4;
	private bool isJump;
	private int jumpsCount;
	public Color color;
	public ParticleSystem spray;
	public AudioClip[] jumpSounds;
	public Transform MonsterSplash;
    private JellySprite m_JellySprite;
	
	public bool makeJump;
	public static bool blockJump;
	
	void Awake(){
        m_JellySprite = GetComponent<JellySprite>();
		jumpsCount = maxJumps;
		spray.startColor = color;
		makeJump = false;
		blockJump = false;
		}
	
	void Update () {
		if(makeJump){
			makeJump = false;
			if(jumpsCount>0){
				isJump = true;
				jumpsCount--;
			}
		}
		if(isJump) DoJump();
	}
	
	void DoJump(){
		// Returning before isJump is cleared keeps a blocked jump pending, so it fires as soon as
		// a landing clears blockJump.
		if(blockJump) return;
        m_JellySprite.SetKinematic(true, false);
        m_JellySprite.SetKinematic(false, false);
		isJump = false;
        m_JellySprite.CentralPoint.Body2D.velocity = Vector2.zero;
		// Normalising makes jumpPower alone set the strength: (3, 4) becomes (0.6, 0.8), giving a
		// force of (120, 160) at power 200.
		jumpVector.Normalize ();
        m_JellySprite.AddForce(jumpVector * jumpPower);
		
		if(jumpSounds.Length>0){
			int i = Random.Range(0,jumpSounds.Length);
			AudioSource.PlayClipAtPoint(jumpSounds[i],MonsterSplash.position);
		}
		ParticleSystem spr = Instantiate(spray,transform.position,transform.rotation);
		spr.transform.parent = MonsterSplash;
	}
	
	void OnJellyCollisionEnter2D (JellySprite.JellyCollision2D collision){
		// Detecting land
		if(collision.Collision2D.gameObject.tag == "ground"){
			jumpsCount = maxJumps;
			blockJump = false;
		}
	}
}
