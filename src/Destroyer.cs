/*
 * Deletes any object whose 2D collider enters this object's trigger.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {



	private void OnTriggerEnter2D (Collider2D other){ // box2d collider


		Destroy (other.gameObject);

}
}
