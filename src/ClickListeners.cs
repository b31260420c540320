/*
 * Drives the in-game pause button. Touch-down plays the click sound, touch-up shows the pause
 * panel and requests an interstitial from AdmobScript, and Escape takes the same touch-up path
 * unless StaticVariables.ExitNow is set.
 */
using UnityEngine;

public class ClickListeners : MonoBehaviour {
	public GameObject Controls;
	public GameObject Pause;
	public GameObject PauseObj;
	CharacterController controller;
	private bool shouldMove=false;
	private AudioScript mAudioScript;
	public GameObject Horse;
	public Texture[] HorseTexture;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		controller = GetComponent<CharacterController>();

		Pause.GetComponent<DialogButton>().TouchDown_Click_Event+=PauseClickListener;
		Pause.GetComponent<DialogButton>().TouchUp_Click_Event+=PauseUpClickListener;
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript> ();
		// Needs the AudioScript on HudCamera; -1 starts its background music.
		mAudioScript.playMusic(-1);
	}
	
	private void PauseClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound ();
	}

	private void PauseUpClickListener(GameObject sender)
	{
		PauseObj.SetActive (true);
		AdmobScript.instance.showInterstitial ();
	}

	// Update is called once per frame
	void Update () {
		if ((Input.GetKeyDown(KeyCode.Escape))&&(!StaticVariables.ExitNow)){
			PauseUpClickListener(Pause);
	}
	}
	void Awake() {
		// Picks the body texture by the DinoID chosen on the selection screen, so DinoID must be a
		// valid index into HorseTexture.
		Horse.GetComponent<Renderer> ().material.mainTexture = HorseTexture [StaticVariables.DinoID];
	}
}
