// Replacement for the soft-body sprite plug-in (class JellySprite), written from its callers: the monster is
// one rigid body on this object, which is both the central point and the only reference point, and its
// collisions are forwarded to the object as OnJellyCollisionEnter2D.
using UnityEngine;

public class JellySprite : MonoBehaviour
{
	public class ReferencePoint
	{
		public GameObject GameObject;
		public Rigidbody2D Body2D;
		public Rigidbody Body3D;
		public bool IsDummy;
	}

	public class JellyCollision2D { public Collision2D Collision2D; }

	public ReferencePoint CentralPoint => new ReferencePoint { GameObject = gameObject, Body2D = GetComponent<Rigidbody2D>() };
	public ReferencePoint[] ReferencePoints => new[] { CentralPoint };

	public void SetKinematic(bool isKinematic, bool centralPointOnly)
	{
		GetComponent<Rigidbody2D>().isKinematic = isKinematic;
	}

	public void AddForce(Vector2 force)
	{
		GetComponent<Rigidbody2D>().AddForce(force);
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		gameObject.SendMessage("OnJellyCollisionEnter2D", new JellyCollision2D { Collision2D = collision });
	}
}
