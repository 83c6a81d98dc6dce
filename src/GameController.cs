/*
 * Sets up a round and then watches it. Awake shows the info panel on a first play, clears the
 * static game-over flags and spawns one random monster at (0, 8). Update turns on extra spawners
 * as ScoreController.candyCount grows. Once isGameOver is set elsewhere, it waits gameOverDelay
 * seconds before swapping to the reload panel.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public GameObject[] monsters;
	public GameObject gamePanel;
	public GameObject reloadPanel;

	public static bool isGameOver;
	public static bool isreloadPanelShown;

	public float gameOverDelay;

	public GameObject r_spawner;
	public GameObject r_spawner2;
	public GameObject l_spawner;
	public GameObject l_spawner2;

	public ScoreController myScoreController;

	public GameObject InfoPanel;
	public static bool isFirstGameStart;

	void Awake () {

		if (!PlayerPrefs.HasKey ("isFirstPlay")) {

			PlayerPrefs.SetInt ("isFirstPlay", 0);

		}

		// A stored 0, including the default written just above, counts as a first play.
		if (PlayerPrefs.GetInt ("isFirstPlay") == 0) {
			
			InfoPanel.SetActive (true);
			isFirstGameStart = true;

		} else {

			InfoPanel.SetActive (false);
			isFirstGameStart = false;

		}

		isGameOver = false;
		isreloadPanelShown = false;

		// Random.Range with ints excludes its upper bound, so any index of monsters can be picked.
		int rand = Random.Range (0, monsters.Length);

		Vector2 monsterSpawnPos = new Vector2 (0, 8);

		Instantiate (monsters[rand], monsterSpawnPos, transform.rotation);
		

	}
	// Use this for initialization
	void Start () {

		gamePanel.SetActive (true);
		reloadPanel.SetActive (false);

	}

	// Update is called once per frame
	void Update () {

		if (!l_spawner2.activeInHierarchy){

			if (ScoreController.candyCount >= 10) {

				l_spawner2.SetActive (true);

			}

		}

		if (!r_spawner2.activeInHierarchy){

			if (ScoreController.candyCount >= 20) {

				r_spawner2.SetActive (true);

			}

		}

		if (isGameOver == true) {

			if (gameOverDelay >= 0) {

				gameOverDelay -= Time.deltaTime;

			} else {

				// Checking the panel makes the best-score calculation and panel swap run only
				// once.
				if (!reloadPanel.activeInHierarchy) {

					myScoreController.BestScoreCalculate ();
					gamePanel.SetActive (false);
					reloadPanel.SetActive (true);
					isreloadPanelShown = true;

				}

			}

		}
	}
}
