/*
 * When a rocket hits the player or the ground, it explodes, pushes every body within 2 units on
 * the Default layer away, and destroys itself. A player hit also blocks jumping.
 */
using UnityEngine;

public class RocketController : MonoBehaviour {

	public ParticleSystem explosion;
	
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.tag == "Player" || coll.gameObject.tag == "ground"){
			// Jumps stay blocked until PlayerJump sees a landing on ground.
			if(coll.gameObject.tag == "Player") PlayerJump.blockJump = true;
			Instantiate(explosion,transform.position,transform.rotation); //создаем эффект взрыва в точке столкновения
			
			Vector2 pos = new Vector2(transform.position.x, transform.position.y);
			Collider2D[] hitColliders = Physics2D.OverlapCircleAll(pos, 2f, 1<<LayerMask.NameToLayer("Default"));
		    foreach (Collider2D h in hitColliders) {
                Rigidbody2D rb = h.GetComponent<Rigidbody2D>();
                if (rb == null) continue; // static scenery has no body to push
                float targetX = rb.transform.position.x - pos.x; //направление отбрасывания - горизонталь
                float targetY = rb.transform.position.y - pos.y; //направление отбрасывания - вертикаль
                Vector2 targetPos = new Vector2(rb.transform.position.x, rb.transform.position.y);
                // The impulse is 20 divided by distance, so a body 0.5 away gets 40 and one 2 away
                // gets 10.
                rb.AddForce((new Vector2(targetX, targetY)).normalized * 20 / Vector2.Distance(targetPos, pos), ForceMode2D.Impulse); //отбрасываем тела
            }
			Destroy(gameObject); // Уничтожаем ракету
			
		}
	}
}
