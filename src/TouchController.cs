/*
 * UI jump input: it finds the player's PlayerJump once, then requests a jump unless the game is
 * over.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {
	
	private GameObject player;
	private PlayerJump pJump;
	
	void Start(){
		player = GameObject.FindGameObjectWithTag("Player");
		pJump = player.GetComponent<PlayerJump>();
	}
	
	public void Jump(){
		if(!GameController.isGameOver)
		pJump.makeJump = true;
	}
}
