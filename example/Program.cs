// The start: plays the engine's part on the stand-in. It builds the objects of the selection
// screens, the game scene and the level-complete screen as their scenes would, runs frames with
// scripted input, and prints what the scripts did.
using UnityEngine;

/// <summary>
/// Builds the objects of each screen the way its scene would, drives them with scripted input
/// through Host, and prints state; the tests reuse its builders and its Press, Release, Source,
/// AddAudio and OnScreen helpers.
/// </summary>
public static class Program
{
	/// <summary>
	/// Each Build call starts with Host.NewScene, so the objects of the earlier screen are gone.
	/// StaticVariables, PlayerPrefs and Application.loadedLevelName are not reset, so choices made
	/// on the selection screen carry into the later scenes.
	/// </summary>
	public static void Main()
	{
		var horses = BuildSelection();
		var modes = horses.ModeSelection.GetComponent<ModeSelection>();
		// The first frame runs every pending Awake and Start before any listener is called.
		Host.RunFrames(1);
		// Listeners are called directly rather than through button presses; Selection then runs
		// one frame so the Update methods see the change before it prints.
		horses.ForwardClickListener();
		Selection("Forward", horses);
		horses.ForwardClickListener();
		Selection("Forward", horses);
		horses.BackwardUsUpClickListener();
		Selection("Backward", horses);
		horses.SelectClickListener();
		Selection("Select", horses);
		modes.ChallengeUpClickListener();
		Selection("Challenge", horses);
		modes.BackUpClickListener();
		Selection("Back", horses);
		modes.FreeModeUpClickListener();
		Selection("Free", horses);

		var game = BuildGame();
		var stick = GameObject.Find("Stick");
		Host.RunFrames(1);
		Press(stick);
		// The stick sits at (120, 72) pixels, so this holds the mouse at (120, 102). Press's frame
		// has already cleared Mouse0 from pressed, so only the position keeps the drag going; 50
		// frames at a deltaTime of 0.02 cover one second.
		Input.mousePosition.y += 30;
		Host.RunFrames(50);
		Game("Stick dragged up", game);
		Release();
		Host.RunFrames(1);
		Game("Stick released", game);
		// DialogButton raises its down event on the press frame and its up event on the release
		// frame, so the state is printed only after both.
		Press(game.Pause);
		Release();
		Game("Pause clicked", game);
		// Hiding the panel by hand lets the Escape step show whether Escape alone opens it again.
		game.PauseObj.SetActive(false);
		Input.pressed.Add(KeyCode.Escape);
		Host.RunFrames(1);
		Game("Escape", game);

		var complete = BuildCompletion();
		Host.RunFrames(1);
		Press(complete.NextButton);
		Release();
		Console.WriteLine($"Next: SelectedLevel {PlayerPrefs.GetInt("SelectedLevel")}, LevelCounter {StaticVariables.LevelCounter}, level loaded {Application.loadedLevelName}");
	}

	/// <summary>
	/// ModeSelection and LevelSelection start inactive. Host collects behaviours only from active
	/// objects, so their Awake, Start and Update wait until a listener shows them.
	/// </summary>
	public static DinosSelection BuildSelection()
	{
		Host.NewScene();
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 2, -6);
		AddAudio(camera);
		var horses = new GameObject("HorseSelection").AddComponent<DinosSelection>();
		horses.Pivot = new GameObject("Pivot");
		horses.Forward = new GameObject("Forward");
		horses.Backward = new GameObject("Backward");
		horses.Select = new GameObject("Select");
		horses.Dinos = new[] { new GameObject("Horse0"), new GameObject("Horse1"), new GameObject("Horse2") };
		var modes = new GameObject("ModeSelection").AddComponent<ModeSelection>();
		modes.HorseSelection = horses.gameObject;
		modes.LevelSelection = new GameObject("LevelSelection");
		modes.LevelSelection.SetActive(false);
		modes.gameObject.SetActive(false);
		horses.ModeSelection = modes.gameObject;
		return horses;
	}

	/// <summary>
	/// The audio and AdmobScript go on HudCamera because the tests and Game find the sounds by that
	/// name. AdmobScript.instance is set in Awake, so it is null until the first frame runs.
	/// </summary>
	public static ClickListeners BuildGame()
	{
		Host.NewScene();
		var hud = new GameObject("HudCamera");
		AddAudio(hud);
		hud.AddComponent<AdmobScript>();
		var horse = new GameObject("Horse");
		horse.AddComponent<Renderer>();
		horse.AddComponent<Animation>();
		horse.AddComponent<CharacterController>();
		var game = horse.AddComponent<ClickListeners>();
		game.Horse = horse;
		// There is one texture for each DinoID from 0 to 2; the tests expect index DinoID to end
		// up on the renderer.
		game.HorseTexture = new[] { new Texture(), new Texture(), new Texture() };
		game.Pause = OnScreen("Pause", 0.9f, 0.9f);
		game.Pause.AddComponent<DialogButton>();
		game.PauseObj = new GameObject("PauseObj");
		game.PauseObj.SetActive(false);
		// At 0.15 of the 800 × 480 screen, the stick's centre is at (120, 72) pixels.
		OnScreen("Stick", 0.15f, 0.15f).AddComponent<PlayerJoyStickMouse>().player = horse.transform;
		new GameObject("Arrow").AddComponent<ArrowMovement>();
		new GameObject("Flash") { tag = "flash" }.transform.position = new Vector3(10, 0, 10);
		return game;
	}

	public static GameCompletionClickListeners BuildCompletion()
	{
		Host.NewScene();
		AddAudio(new GameObject("HudCamera"));
		var complete = new GameObject("LevelComplete").AddComponent<GameCompletionClickListeners>();
		complete.NextButton = OnScreen("Next", 0.7f, 0.3f);
		complete.NextButton.AddComponent<DialogButton>();
		complete.Home = OnScreen("Home", 0.3f, 0.3f);
		complete.Home.AddComponent<DialogButton>();
		return complete;
	}

	// An AudioScript with a blank clip in each of its clip fields.
	public static AudioScript AddAudio(GameObject owner)
	{
		var audio = owner.AddComponent<AudioScript>();
		// Each clip field gets its own AudioClip instance, so Source can tell the sources apart by
		// reference.
		foreach (var field in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(audio, new AudioClip());
		return audio;
	}

	/// <summary>
	/// Single throws unless exactly one AudioSource on the object holds that exact clip.
	/// </summary>
	public static AudioSource Source(AudioScript audio, AudioClip clip) =>
		audio.gameObject.GetComponents<AudioSource>().Single(s => s.clip == clip);

	// An object with an 80-pixel square GUITexture centred at (x, y) in screen fractions.
	public static GameObject OnScreen(string name, float x, float y)
	{
		var target = new GameObject(name);
		target.transform.position = new Vector3(x, y, 0);
		// An inset of (-40, -40, 80, 80) centres the square on the position. Pause at (0.9, 0.9),
		// for example, is centred at (720, 432) and takes hits from 680 to 760 across and 392 to
		// 472 up.
		target.AddComponent<GUITexture>().pixelInset = new Rect(-40, -40, 80, 80);
		return target;
	}

	// A left press at the centre of the target, for one frame.
	public static void Press(GameObject target)
	{
		// Mouse0 is cleared after the frame, so GetMouseButtonDown is true for this one frame
		// only, while the mouse position stays until it is changed.
		Input.mousePosition = new Vector3(target.transform.position.x * Screen.width, target.transform.position.y * Screen.height, 0);
		Input.pressed.Add(KeyCode.Mouse0);
		Host.RunFrames(1);
	}

	public static void Release()
	{
		// The mouse position is left where it was, so a DialogButton that saw the press raises its
		// up event wherever the mouse now is.
		Input.released.Add(KeyCode.Mouse0);
		Host.RunFrames(1);
	}

	static string Shown(GameObject target) => target.activeSelf ? "shown" : "hidden";

	/// <summary>
	/// The frame runs first so that Update reacts to the listener just called. Single throws unless
	/// exactly one model is active.
	/// </summary>
	static void Selection(string step, DinosSelection horses)
	{
		Host.RunFrames(1);
		var modes = horses.ModeSelection.GetComponent<ModeSelection>();
		Console.WriteLine($"{step}: DinoID {StaticVariables.DinoID}, model {horses.Dinos.Single(d => d.activeSelf).name}, "
			+ $"Backward {Shown(horses.Backward)}, Forward {Shown(horses.Forward)}, HorseSelection {Shown(horses.gameObject)}, "
			+ $"ModeSelection {Shown(modes.gameObject)}, LevelSelection {Shown(modes.LevelSelection)}, "
			+ $"TimeChallenge {PlayerPrefs.GetInt("TimeChallenge")}, level loaded {Application.loadedLevelName ?? "none"}");
	}

	static void Game(string step, ClickListeners game)
	{
		var animation = game.GetComponent<Animation>();
		var audio = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		// Animation keeps only the last name played, so at most one of the three names matches.
		Console.WriteLine($"{step}: horse at {game.transform.position}, playing {new[] { "Idle", "Trot", "Gallop" }.FirstOrDefault(animation.IsPlaying) ?? "nothing"}, "
			+ $"trot sound {(Source(audio, audio.trotClip).isPlaying ? "on" : "off")}, "
			+ $"arrow facing {GameObject.Find("Arrow").transform.forward}, pause panel {Shown(game.PauseObj)}, "
			+ $"interstitials asked {AdmobScript.instance.interstitialRequests}");
	}
}
