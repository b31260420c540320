using UnityEngine;

// The engine's state and the game's are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins in a new scene, with the state a fresh start of the game has.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.NewScene();
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.WindowsPlayer;
		Application.loadedLevelName = null;
		StaticVariables.soundsEnabled = true;
		StaticVariables.isHorseAnimatingJumporRearUp = StaticVariables.isStandAnimRunning = false;
		StaticVariables.isHorseMoving = StaticVariables.game_Pause = StaticVariables.ExitNow = false;
		StaticVariables.DinoID = 0;
	}

	protected static void Near(Vector3 expected, Vector3 actual) => Assert.Equal(0, Vector3.Distance(expected, actual), 3);

	protected static AudioSource HudSound(Func<AudioScript, AudioClip> clip)
	{
		var audio = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		return Program.Source(audio, clip(audio));
	}

	protected static bool Playing(Transform horse, string animation) => horse.GetComponent<Animation>().IsPlaying(animation);
}
