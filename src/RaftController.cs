/*
 * Lowers the raft toward downPoint while the player touches it and raises it toward upPoint after
 * they leave, with collision callbacks setting the state and start time that FixedUpdate reads.
 */
using UnityEngine;

public class RaftController : MonoBehaviour {
    public Vector2 upPoint;
    public Vector2 downPoint;
    public Vector2 speed;

    bool playerStay;

    Rigidbody2D rb;
    float t;
    float startTime;

    // Use this for initialization
    void Start () {
        playerStay = false;
        rb = GetComponent<Rigidbody2D>();
    }
	
	void FixedUpdate () {
        if (playerStay)
        {
            if (rb.position.y > -6.5f)
            {
                // Lerp starts from the current position, so each step covers fraction t of the
                // remaining gap, e.g. 2 s after startTime t is 0.5.
                t = (Time.time - startTime) / 4;
                rb.MovePosition(Vector2.Lerp(rb.position, downPoint, t));
            }
        }
        else
        {
            // Rising stops once y reaches -4.
            if (rb.position.y < -4f)
            {
                // Three seconds after leaving, t reaches 1 and the raft lands on upPoint.
                t = (Time.time - startTime) / 3;
                rb.MovePosition(Vector2.Lerp(rb.position, upPoint, t));
            }
        }
    }

    void OnCollisionStay2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            playerStay = true;
            // Each contact step resets startTime.
            startTime = Time.time;
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            playerStay = false;
            startTime = Time.time;
        }
    }
}
