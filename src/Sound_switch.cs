/*
 * Toggle button for sound, stored in PlayerPrefs as isSoundOn where 0 means on; the default
 * written on first launch is 0, so sound starts on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound_switch : MonoBehaviour {

	public Sprite soundOn;
	public Sprite soundOff;

	private int isSoundOn;

	private Image img;

	void Awake() {

		img = GetComponent<Image> ();

		if (!PlayerPrefs.HasKey ("isSoundOn")) {
			
			PlayerPrefs.SetInt ("isSoundOn", 0);

		}

		isSoundOn = PlayerPrefs.GetInt ("isSoundOn");

		}

	void Update () {

		// This runs every frame, so the icon and master volume follow a toggle at once.
		if (isSoundOn == 0) {

			img.sprite = soundOn;

			AudioListener.volume = 1;


		} else {

			img.sprite = soundOff;

			AudioListener.volume = 0;
		}
	}

	public void BtSound()
	{

		if (isSoundOn == 0) {

			isSoundOn = 1;

		} else {

			isSoundOn = 0;
		}

		PlayerPrefs.SetInt ("isSoundOn", isSoundOn);


		}

	}
