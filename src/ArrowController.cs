/*
 * Keeps a flying arrow pointed along its velocity while isFollowTrajectory is on, and turns that
 * off when the arrow hits the player, ground or water. On ground it also makes the arrow and its
 * first child triggers.
 */
using UnityEngine;

public class ArrowController:MonoBehaviour {
	public bool isFollowTrajectory = false;
	private Rigidbody2D bulletRigidbody;
	
	void Awake () {
		bulletRigidbody = GetComponent<Rigidbody2D>();
	}
	
	void FixedUpdate() {
		if (isFollowTrajectory)
		{ 
			// Atan2 gives the heading in radians, which is then converted to degrees; a velocity
			// of (1, 1) gives 45, so the arrow tips nose-up.
			float angle = Mathf.Atan2( bulletRigidbody.velocity.y, bulletRigidbody.velocity.x ) * 180 / Mathf.PI;
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}
	
		void OnCollisionEnter2D(Collision2D coll){
			if(isFollowTrajectory && coll.gameObject.tag=="Player"){
				isFollowTrajectory = false;
			}
			if (isFollowTrajectory && coll.gameObject.tag == "ground"){
				isFollowTrajectory = false;
				GetComponent<Collider2D>().isTrigger = true;
				if(gameObject.transform.childCount>0){
					gameObject.transform.GetChild(0).GetComponent<Collider2D>().isTrigger = true;
				}
			}
		}
		
		void OnTriggerEnter2D(Collider2D other){
		    if (isFollowTrajectory){
		        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Water"){
		        isFollowTrajectory = false;
		        }
		    }
		}
}
