using UnityEngine;

public class Music_switch : MonoBehaviour {

	
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
