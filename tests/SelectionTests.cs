/*
 * Selection-screen tests: each builds a new character and mode selection screen, calls its click
 * listeners directly with frames in between, and checks which model and arrows are shown, the
 * camera's orbit, the click count, the panels shown, the saved TimeChallenge value and the level
 * loaded.
 */
using UnityEngine;

public class SelectionTests : SceneTest
{
	readonly DinosSelection horses;

	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own freshly built screen.
	/// </summary>
	public SelectionTests() => horses = Program.BuildSelection();

	[Fact]
	public void CharacterSelectionStepsShowsOneModelOrbitsAndOpensModes()
	{
		// DinoID is set to 2 before the first frame; the test expects the screen's start to put it
		// back to 0.
		StaticVariables.DinoID = 2;
		var camera = GameObject.Find("Main Camera").transform;
		var audio = camera.GetComponent<AudioScript>();
		var start = camera.position;
		Host.RunFrames(1);
		Assert.Equal(0, StaticVariables.DinoID);
		Assert.True(Program.Source(audio, audio.bgMusic).isPlaying);
		Assert.False(horses.Backward.activeSelf);
		Assert.True(horses.Forward.activeSelf);

		horses.ForwardClickListener();
		Host.RunFrames(1);
		Assert.True(horses.Forward.activeSelf && horses.Backward.activeSelf);
		horses.ForwardClickListener();
		Host.RunFrames(1);
		Assert.Equal(new[] { false, false, true }, horses.Dinos.Select(d => d.activeSelf));
		Assert.False(horses.Forward.activeSelf);
		Assert.True(horses.Backward.activeSelf);
		horses.BackwardUsUpClickListener();
		Host.RunFrames(1);
		Assert.Equal(new[] { false, true, false }, horses.Dinos.Select(d => d.activeSelf));
		// The two forward clicks and one backward click are each expected to play the click sound
		// once.
		Assert.Equal(3, Program.Source(audio, audio.buttonClick).playCount);
		// The camera is expected to orbit the pivot: its x changes while its distance to the pivot
		// stays the same to three places.
		Assert.NotEqual(start.x, camera.position.x);
		Assert.Equal(Vector3.Distance(start, horses.Pivot.transform.position), Vector3.Distance(camera.position, horses.Pivot.transform.position), 3);

		horses.SelectClickListener();
		Assert.False(horses.gameObject.activeSelf);
		Assert.True(horses.ModeSelection.activeSelf);
		horses.BackClickListener();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ModesSaveTimeChallengeAndSwitchPanels()
	{
		var modes = horses.ModeSelection.GetComponent<ModeSelection>();
		// ModeSelection starts only once Select has shown it and a frame has run.
		Host.RunFrames(1);
		horses.SelectClickListener();
		Host.RunFrames(1);
		modes.ChallengeUpClickListener();
		Assert.Equal(1, PlayerPrefs.GetInt("TimeChallenge"));
		Assert.True(modes.LevelSelection.activeSelf);
		Assert.False(modes.gameObject.activeSelf);
		modes.BackUpClickListener();
		Assert.True(horses.gameObject.activeSelf);
		Assert.False(modes.gameObject.activeSelf);
		modes.FreeModeUpClickListener();
		Assert.Equal(0, PlayerPrefs.GetInt("TimeChallenge"));
		Assert.Equal("Levels", Application.loadedLevelName);
	}
}
