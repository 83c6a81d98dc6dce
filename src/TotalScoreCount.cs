/*
 * Copies the shared current candy count into this text every frame.
 */
using UnityEngine;

public class TotalScoreCount : MonoBehaviour {
	
	private UnityEngine.UI.Text text;
	
	void Start(){
		text = GetComponent<UnityEngine.UI.Text>();
	}
	
	void Update () {
		text.text = ""+ScoreController.candyCount;
	}
}
