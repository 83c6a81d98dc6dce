/*
 * Puts the mesh on the chosen sorting layer and scrolls its texture sideways over time at speed.
 */
using UnityEngine;

public class Waves_test : MonoBehaviour {
	
	public string SLayerName;
	public float speed;
	private MeshRenderer myRend;
	
	void Start () {
		myRend = GetComponent<MeshRenderer>();
		myRend.sortingLayerName = SLayerName;
	}
	
	void FixedUpdate () {
		Vector2 offset = new Vector2(Time.fixedTime*speed, -0.01f);
		myRend.material.mainTextureOffset = offset;
	}
}
