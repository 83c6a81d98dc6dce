/*
 * Holds the current and best candy counts as statics shared with other scripts. Start zeroes the
 * current count and loads the best from PlayerPrefs, and BestScoreCalculate saves only a new
 * record.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour {
	
	public static int candyCount;
	public static int candyCountBest;
	
	void Start (){
		candyCount = 0;
		if(!PlayerPrefs.HasKey("candyCountBest")){
		PlayerPrefs.SetInt("candyCountBest",0);
		}
		candyCountBest = PlayerPrefs.GetInt("candyCountBest");
	}
	
	public void BestScoreCalculate(){
		if(candyCount>candyCountBest){
			                candyCountBest = candyCount;
			PlayerPrefs.SetInt("candyCountBest",candyCountBest);
		}
	}
}
