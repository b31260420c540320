/*
 * Joystick tests for the touch-driven PlayerJoyStick and the mouse-driven PlayerJoyStickMouse.
 * Each test builds the game scene, then feeds touches or mouse presses frame by frame and checks
 * the knob's height in screen fractions, the horse's position, its animation, the trot sound and
 * StaticVariables.isHorseMoving.
 */
using UnityEngine;

public class JoystickTests : SceneTest
{
	// The stick sits at (0.15, 0.15) of the 800 x 480 screen: (120, 72) in pixels.
	static Touch At(float x, float y, int finger = 1, TouchPhase phase = TouchPhase.Moved) =>
		new Touch { position = new Vector2(x, y), fingerId = finger, phase = phase };

	/// <summary>
	/// Touches stay in Input until they are replaced, so the same set is seen on every later frame.
	/// </summary>
	static void Touches(params Touch[] touches)
	{
		Input.touches = touches;
		Host.RunFrames(1);
	}

	/// <summary>
	/// The mouse stick is deactivated so that only the touch stick, on its own object at the same
	/// spot, reacts.
	/// </summary>
	static PlayerJoyStick TouchStick()
	{
		var game = Program.BuildGame();
		GameObject.Find("Stick").SetActive(false);
		var stick = Program.OnScreen("TouchStick", 0.15f, 0.15f).AddComponent<PlayerJoyStick>();
		stick.player = game.transform;
		Host.RunFrames(1);
		return stick;
	}

	static PlayerJoyStickMouse MouseStick()
	{
		Program.BuildGame();
		var stick = GameObject.Find("Stick").GetComponent<PlayerJoyStickMouse>();
		Host.RunFrames(1);
		return stick;
	}

	[Fact]
	public void TouchStickMovesTheHorseAndReturnsWhenEveryTouchLifts()
	{
		var stick = TouchStick();
		Touches(At(120, 72));
		Touches(At(120, 102));
		// The finger is 30 pixels above the centre, yet the test expects 0.2 of the height: 96
		// pixels, 24 above the centre at 72.
		Assert.Equal(0.2f, stick.transform.position.y, 3);
		Near(new Vector3(0, 0, 0.015f), stick.player.position);
		Assert.True(Playing(stick.player, "Trot"));
		Assert.True(HudSound(a => a.trotClip).isPlaying);
		Assert.True(StaticVariables.isHorseMoving);

		// An empty set counts as every touch lifted; the trot sound is expected to stop one frame
		// after the horse goes idle.
		Touches();
		Assert.Equal(0.15f, stick.transform.position.y, 3);
		Assert.True(Playing(stick.player, "Idle"));
		Assert.False(StaticVariables.isHorseMoving);
		Host.RunFrames(1);
		Assert.False(HudSound(a => a.trotClip).isPlaying);
	}

	[Fact]
	public void TouchStickFollowsItsOwnFingerBesideAnotherAndReleasesWhenItCrosses()
	{
		var stick = TouchStick();
		// Finger 0 is far from the stick and finger 1 is on it; only finger 1 should move the
		// knob.
		Touches(At(700, 240, 0), At(120, 72));
		Touches(At(700, 240, 0), At(120, 102));
		Assert.Equal(0.2f, stick.transform.position.y, 3);
		Assert.True(Playing(stick.player, "Trot"));

		// Finger 1 at 84 pixels, 12 above the centre, puts the knob at 84/480 = 0.175.
		Touches(At(120, 84));
		Assert.Equal(0.175f, stick.transform.position.y, 3);

		// Finger 1 moved to (500, 102), far from the stick, is expected to let the knob return
		// even though finger 0 is still down.
		Touches(At(700, 240, 0), At(500, 102));
		Assert.Equal(0.15f, stick.transform.position.y, 3);
		Assert.True(Playing(stick.player, "Idle"));
	}

	[Fact]
	public void TouchStickDoesNothingWhileTheGameIsPaused()
	{
		var stick = TouchStick();
		StaticVariables.game_Pause = true;
		Touches(At(120, 72));
		Touches(At(120, 102));
		Assert.Equal(0.15f, stick.transform.position.y, 3);
		Near(new Vector3(0, 0, 0), stick.player.position);
		Assert.False(StaticVariables.isHorseMoving);
	}

	[Fact]
	public void MouseStickMovesTheHorseAlongItsFacingAndAnyReleaseResetsIt()
	{
		var stick = MouseStick();
		// A 90° turn about y points the horse's forward along +x, so the test expects movement on
		// x instead of z.
		stick.player.Rotate(new Vector3(0, 90, 0));
		Program.Press(stick.gameObject);
		Input.mousePosition.y += 30;
		Host.RunFrames(1);
		Assert.Equal(0.2f, stick.transform.position.y, 3);
		Near(new Vector3(0.016f, 0, 0), stick.player.position);
		Assert.True(Playing(stick.player, "Trot"));
		Assert.True(StaticVariables.isHorseMoving);

		// The mouse is moved far from the stick before release, to show the release resets the
		// stick wherever it happens.
		Input.mousePosition = new Vector3(700, 400, 0);
		Program.Release();
		Assert.Equal(0.15f, stick.transform.position.y, 3);
		Assert.True(Playing(stick.player, "Idle"));
		Assert.False(StaticVariables.isHorseMoving);
	}

	[Fact]
	public void MouseStickPulledBelowTheLineMovesBackward()
	{
		var stick = MouseStick();
		Program.Press(stick.gameObject);
		// Held 30 pixels below the centre, the stick is expected to set isMovingBackWard and move
		// the horse back along z over the two frames.
		Input.mousePosition.y -= 30;
		Host.RunFrames(2);
		Assert.True(stick.isMovingBackWard);
		Near(new Vector3(0, 0, 0.001f + 0.015f - 0.4f), stick.player.position);
	}

	[Fact]
	public void OnAndroidTheStickFollowsItsFingerUntilThatFingerEnds()
	{
		// On Android the mouse stick reads touches: finger 3 holds it, and finger 5 ending
		// elsewhere must not let it go.
		Application.platform = RuntimePlatform.Android;
		var stick = MouseStick();
		Touches(At(120, 102, 3));
		Assert.Equal(0.2f, stick.transform.position.y, 3);
		Touches(At(120, 102, 3), At(600, 200, 5, TouchPhase.Ended));
		Assert.Equal(0.2f, stick.transform.position.y, 3);
		Assert.True(Playing(stick.player, "Trot"));

		Touches(At(120, 102, 3, TouchPhase.Ended));
		Assert.Equal(0.15f, stick.transform.position.y, 3);
		Assert.True(Playing(stick.player, "Idle"));
	}
}
