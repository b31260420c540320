/*
 * Runs the character selection screen. The arrow buttons step StaticVariables.DinoID, and on each
 * frame Update shows only the matching entry of Dinos, orbits the main camera around Pivot at 5
 * degrees per second and hides the arrow at either end of the range 0 to 2.
 */
using UnityEngine;

public class DinosSelection : MonoBehaviour {
	public GameObject Forward;
	public GameObject Backward;
	public GameObject ModeSelection;
	public GameObject Pivot;
	public GameObject Select;
	AudioScript mAudioScript;
	public GameObject[] Dinos;
	// Use this for initialization
	void Start () {
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		mAudioScript.playMusic(-1);
		// Every visit starts from the first character.
		StaticVariables.DinoID = 0;
	}
	public void BackClickListener () {
		mAudioScript.playButtonClickSound ();
		Application.LoadLevel("MainMenuScene");
	}
	public void SelectClickListener () {
		mAudioScript.playButtonClickSound ();
		gameObject.SetActive (false);
		ModeSelection.SetActive (true);
	}
	public void ForwardClickListener () {
		mAudioScript.playButtonClickSound ();
		StaticVariables.DinoID++;
	}
	public void BackwardUsUpClickListener () {
		mAudioScript.playButtonClickSound ();
		StaticVariables.DinoID--;
	}
	// Update is called once per frame
	void Update () {
		GameObject.FindWithTag("MainCamera").transform.RotateAround(Pivot.transform.position ,Vector3.up * 0.5f , 5 * Time.deltaTime);
		for (int i = 0; i < Dinos.Length; i++) {
			if(i==StaticVariables.DinoID){ Dinos[i].SetActive(true);}
			else
				Dinos[i].SetActive(false);
		}
		// For example, DinoID 2 hides Forward, and stepping back to 1 reaches the last branch,
		// which shows both arrows again. At 0 only Backward changes, so Forward keeps whatever
		// state it had.
		if (StaticVariables.DinoID <= 0) {
			Backward.SetActive(false);
		}else if (StaticVariables.DinoID >= 2) {
			Forward.SetActive(false);
		}else
		{
			Backward.SetActive(true);
			Forward.SetActive(true);
		}
	}
}
