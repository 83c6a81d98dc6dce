/*
 * Menu button handlers that load the level1 scene or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Main_buttons : MonoBehaviour {

	public void BtPlay()
	{
		SceneManager.LoadScene("level1");

	}

	public void BtExit()
	{
		Application.Quit ();
	}
}
