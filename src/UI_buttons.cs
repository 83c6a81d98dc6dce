/*
 * Button handlers that reload the level scene or return to the menu scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_buttons : MonoBehaviour {
	
    public void BtReset(){
        SceneManager.LoadScene("level1");
    }
    
    public void BtBackToMenu(){
        SceneManager.LoadScene("main");
    }
}
