/*
 * Sticks an arrow's blade into the ground. A fast ground hit freezes the parent arrow and parents
 * it to the ground object, and after four seconds it is set free to fall again.
 */
using UnityEngine;

public class BladeController:MonoBehaviour {
	private bool isStuck;
	public AudioClip[] impactSounds;
	private float lifeTime = 4;
	
	void Update () {
		if(!isStuck) return;
		if(lifeTime>0) lifeTime-=Time.deltaTime;
		else{
			if(lifeTime<=0){
				isStuck = false;
				GameObject fullArrow = gameObject.transform.parent.gameObject;
				fullArrow.GetComponent<Rigidbody2D>().isKinematic = false;
				if(fullArrow.transform.parent != null){
					fullArrow.transform.SetParent(null);
				}
			}
		}
	}
	
		void OnTriggerEnter2D (Collider2D other){
			// lifeTime equals 4 only before the first stick, since the countdown never resets, so
			// each blade sticks at most once.
			if(other.gameObject.tag == "ground" && !isStuck && lifeTime==4){
				// Only impacts faster than 5 units per second stick; slower hits leave the arrow
				// dynamic.
				if(gameObject.transform.parent.GetComponent<Rigidbody2D>().velocity.magnitude>5){
					isStuck = true;
					int i = Random.Range(0,impactSounds.Length);
					AudioSource.PlayClipAtPoint(impactSounds[i],transform.position);
				    GetComponent<Collider2D>().isTrigger = true;
					gameObject.transform.parent.GetComponent<Collider2D>().isTrigger = true;
					gameObject.transform.parent.GetComponent<Rigidbody2D>().isKinematic = true;
					gameObject.transform.parent.transform.SetParent(other.gameObject.transform);
					if(gameObject.transform.parent.GetComponent<ArrowController>()!=null){
					gameObject.transform.parent.GetComponent<ArrowController>().isFollowTrajectory = false;
					}
				}
			}
		}
}
