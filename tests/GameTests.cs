/*
 * Game-scene and completion-screen tests: they build a screen with Program, run a first frame,
 * press and release its buttons or send Escape, then check the pause panel, the interstitial
 * count, the click sound, the level loaded and where the arrow faces.
 */
using UnityEngine;

public class GameTests : SceneTest
{
	/// <summary>
	/// This is valid only after a frame has run AdmobScript's Awake.
	/// </summary>
	static int Interstitials => AdmobScript.instance.interstitialRequests;

	static void Escape()
	{
		Input.pressed.Add(KeyCode.Escape);
		Host.RunFrames(1);
	}

	[Fact]
	public void HudDressesTheHorseAndPauseOrEscapeOpensThePanelAndAsksForAnAd()
	{
		StaticVariables.DinoID = 2;
		// Zero is set before the scene starts, so the assert shows the start setting timeScale
		// back to 1.
		Time.timeScale = 0;
		var game = Program.BuildGame();
		Host.RunFrames(1);
		Assert.Same(game.HorseTexture[2], game.Horse.GetComponent<Renderer>().material.mainTexture);
		Assert.Equal(1, Time.timeScale);
		Assert.True(HudSound(a => a.bgMusic).isPlaying);

		// The press alone plays the click but leaves the panel hidden; only the release opens it.
		Program.Press(game.Pause);
		Assert.Equal(1, HudSound(a => a.buttonClick).playCount);
		Assert.False(game.PauseObj.activeSelf);
		Program.Release();
		Assert.True(game.PauseObj.activeSelf);
		Assert.Equal(1, Interstitials);
		Escape();
		Assert.Equal(2, Interstitials);
	}

	[Fact]
	public void EscapeIsIgnoredWhileExitNowAndAPressOffTheButtonRaisesNothing()
	{
		StaticVariables.ExitNow = true;
		var game = Program.BuildGame();
		Host.RunFrames(1);
		Escape();
		// (400, 240) is the screen centre, well outside Pause's 680–760 by 392–472 square.
		Input.mousePosition = new Vector3(400, 240, 0);
		Input.pressed.Add(KeyCode.Mouse0);
		Host.RunFrames(1);
		Program.Release();
		Assert.False(game.PauseObj.activeSelf);
		Assert.Equal(0, Interstitials);
		Assert.Equal(0, HudSound(a => a.buttonClick).playCount);
	}

	[Fact]
	public void NextSavesTheNextLevelAndHomeGoesToTheMenu()
	{
		var complete = Program.BuildCompletion();
		Host.RunFrames(1);
		Program.Press(complete.NextButton);
		Program.Release();
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(1, StaticVariables.LevelCounter);
		Assert.Equal("Levels", Application.loadedLevelName);
		Assert.Equal(1, HudSound(a => a.buttonClick).playCount);
		Program.Press(complete.Home);
		Program.Release();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ACompletionScreenWithoutNextStartsAndItsUnhookedButtonDoesNothing()
	{
		var complete = Program.BuildCompletion();
		var next = complete.NextButton;
		// NextButton is cleared before the first frame. The test expects Start to get through
		// without it and the button, left unhooked, to load nothing.
		complete.NextButton = null;
		Host.RunFrames(1);
		Program.Press(next);
		Program.Release();
		Assert.Null(Application.loadedLevelName);
		Program.Press(complete.Home);
		Program.Release();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ArrowFacesTheFlashEveryFrame()
	{
		Program.BuildGame();
		var arrow = GameObject.Find("Arrow").transform;
		Host.RunFrames(1);
		// From the origin, the flash at (10, 0, 10) gives a forward of (1, 0, 1)/√2; moved to (0,
		// 5, -5), it gives (0, 1, -1)/√2.
		Near(new Vector3(0.7071f, 0, 0.7071f), arrow.forward);
		GameObject.FindWithTag("flash").transform.position = new Vector3(0, 5, -5);
		Host.RunFrames(1);
		Near(new Vector3(0, 0.7071f, -0.7071f), arrow.forward);
	}
}
