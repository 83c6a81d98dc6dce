/*
 * Shows the stored best candy count once, at Start, and does not refresh it later.
 */
using UnityEngine;

public class BestScore : MonoBehaviour {
	
	private UnityEngine.UI.Text text;
	
	void Start () {
		text = GetComponent<UnityEngine.UI.Text>();
		text.text = ""+ScoreController.candyCountBest;
	}
}
