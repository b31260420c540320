/*
 * Lets the player choose between free mode and the time challenge, storing the choice in
 * PlayerPrefs under TimeChallenge before moving on.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {
	AudioScript mAudioScript;
	public GameObject HorseSelection;
	public GameObject LevelSelection;
	// Use this for initialization
	void Start () {
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		mAudioScript.playMusic(-1);
	}
	/// <summary>
	/// Free mode stores 0 and loads the Levels scene at once. The challenge stores 1 and first
	/// shows the level selection panel.
	/// </summary>
	public void FreeModeUpClickListener () {
		mAudioScript.playButtonClickSound ();
		PlayerPrefs.SetInt ("TimeChallenge", 0);

		Application.LoadLevel("Levels");
	}
	public void ChallengeUpClickListener () {
		mAudioScript.playButtonClickSound ();
		PlayerPrefs.SetInt ("TimeChallenge", 1);

		LevelSelection.SetActive (true);
		gameObject.SetActive (false);
	}
	public void BackUpClickListener () {
		mAudioScript.playButtonClickSound ();
		HorseSelection.SetActive (true);
		gameObject.SetActive (false);
	}
}
