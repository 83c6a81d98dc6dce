/*
 * On ground contact it turns its own collider and its first child's collider into triggers.
 */
using UnityEngine;

public class WeaponCollision : MonoBehaviour {
	
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "ground"){
				GetComponent<Collider2D>().isTrigger = true;
				gameObject.transform.GetChild(0).GetComponent<Collider2D>().isTrigger = true;
		}
	}
}
