/*
 * Handles the optional Next and Home buttons on the level-end dialog. Each plays the click sound
 * on touch-down and acts on touch-up.
 */
using UnityEngine;

public class GameCompletionClickListeners : MonoBehaviour {
	public GameObject NextButton;
	public GameObject Home;
	AudioScript mAudioScript;


	// Use this for initialization
	void Start () {
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		// Either button may be left unassigned; only assigned buttons get listeners.
		if (NextButton != null) {
			NextButton.GetComponent<DialogButton>().TouchDown_Click_Event += NextButtonClickListener;
			NextButton.GetComponent<DialogButton>().TouchUp_Click_Event += NextButtonUpClickListener;
		}
		if (Home != null) {
			Home.GetComponent<DialogButton>().TouchDown_Click_Event += HomeButtonClickListener;
			Home.GetComponent<DialogButton>().TouchUp_Click_Event += HomeButtonUpClickListener;
		}
	}
	private void NextButtonClickListener(GameObject sender) {
		mAudioScript.playButtonClickSound ();
	}
	private void NextButtonUpClickListener(GameObject sender)
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first press stores 1. The new
		// value is copied into StaticVariables.LevelCounter before the Levels scene loads.
		PlayerPrefs.SetInt ("SelectedLevel", PlayerPrefs.GetInt("SelectedLevel")+1);
		StaticVariables.LevelCounter = PlayerPrefs.GetInt("SelectedLevel");
		Application.LoadLevel("Levels");
	}
	private void HomeButtonClickListener(GameObject sender) {
		mAudioScript.playButtonClickSound ();
	}
	private void HomeButtonUpClickListener(GameObject sender)
	{
		Application.LoadLevel("MainMenuScene");
	}
}
