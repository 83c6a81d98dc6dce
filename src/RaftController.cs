using UnityEngine;

public class RaftController : MonoBehaviour {
    public Vector2 upPoint;
    public Vector2 downPoint;
    public Vector2 speed;

    bool playerStay;

    Rigidbody2D rgb;
    float t;
    float startTime;

    // Use this for initialization
    void Start () {
        playerStay = false;
        rgb = GetComponent<Rigidbody2D>();
    }
	
	void FixedUpdate () {
        if (playerStay)
        {
            if (rgb.position.y > -6.5f)
            {
                t = (Time.time - startTime) / 4;
                rgb.MovePosition(Vector2.Lerp(rgb.position, downPoint, t));
            }
        }
        else
        {
            if (rgb.position.y < -4f)
            {
                t = (Time.time - startTime) / 3;
                rgb.MovePosition(Vector2.Lerp(rgb.position, upPoint, t));
            }
        }
    }

    void OnCollisionStay2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            playerStay = true;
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
