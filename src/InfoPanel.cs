/*
 * First-run tutorial. After delay1 it shows message1 and pauses time. Tap resumes time and shows
 * the jump hint, and after delay2 it records the first play and hides itself.
 */
using UnityEngine;

public class InfoPanel : MonoBehaviour {
	
	public float delay1;
	public float delay2;
	public GameObject message1;
	public GameObject jump;
	
	private bool isTapped;

	void Start () {
		Time.timeScale = 1;
		message1.SetActive(false);
		jump.SetActive(false);
		isTapped = false;
	}
	
	void Update () {
		if(isTapped){
			if(delay2>0){
				delay2 -= Time.deltaTime;
			}
			else if(message1.activeInHierarchy){
				// Clearing this flag lets Spawner start spawning.
				GameController.isFirstGameStart = false;
				PlayerPrefs.SetInt("isFirstPlay",1);
				gameObject.SetActive(false);
				return;
			}
		}
		if(delay1>0){
			delay1-=Time.deltaTime;
		}
		else{
			if(!message1.activeInHierarchy){
				message1.SetActive(true);
				Time.timeScale = 0;
			}
		}
	}

	public void Tap(){
		isTapped = true;
        Time.timeScale = 1;
		jump.SetActive(true);
	}
}
