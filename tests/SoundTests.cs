/*
 * AudioScript tests on a lone HudCamera object. They call playMusic with codes,
 * playButtonClickSound and stopWalkingSound, then check each clip's AudioSource for isPlaying and
 * playCount, which Program.Source finds by matching the clip.
 */
using UnityEngine;

public class SoundTests : SceneTest
{
	readonly AudioScript audio;

	/// <summary>
	/// The frame lets the AudioScript run Awake and Start before any test calls it.
	/// </summary>
	public SoundTests()
	{
		audio = Program.AddAudio(new GameObject("HudCamera"));
		Host.RunFrames(1);
	}

	AudioSource Of(AudioClip clip) => Program.Source(audio, clip);

	[Fact]
	public void EachCodePlaysItsOwnSourceAndStopWalkingStopsOnlyFootsteps()
	{
		var sources = audio.gameObject.GetComponents<AudioSource>();
		// The test expects 14 sources, of which only the background music's loops.
		Assert.Equal(14, sources.Length);
		Assert.Equal(new[] { audio.bgMusic }, sources.Where(s => s.loop).Select(s => s.clip));
		var codes = new Dictionary<int, AudioClip> {
			[-1] = audio.bgMusic, [0] = audio.horseStandClip, [1] = audio.SniffClip, [2] = audio.eatingClip,
			[3] = audio.kickGroundClip, [4] = audio.lookAroundClip, [5] = audio.trotClip, [6] = audio.walkClip,
			[7] = audio.runClip, [8] = audio.singleWheenClip, [9] = audio.crashClip, [11] = audio.ElementGetClip,
			[12] = audio.breathingClip,
		};
		foreach (var (code, clip) in codes) {
			audio.playMusic(code);
			Assert.True(Of(clip).isPlaying, $"code {code}");
		}
		// Code 10 has no clip in the map; after it, the 13 codes played leave 13 sources expected
		// to play.
		audio.playMusic(10);
		Assert.Equal(13, sources.Count(s => s.isPlaying));
		audio.playButtonClickSound();
		Assert.True(Of(audio.buttonClick).isPlaying);

		audio.stopWalkingSound();
		// With the button click, 14 sources play; stopping the walking sounds is expected to leave
		// 11, with the trot, walk and run sources the three stopped.
		Assert.Equal(11, sources.Count(s => s.isPlaying));
		Assert.False(Of(audio.trotClip).isPlaying || Of(audio.walkClip).isPlaying || Of(audio.runClip).isPlaying);
	}

	[Fact]
	public void DisabledSoundsPlayNothingAndMinusTwoThenStopsTheMusic()
	{
		audio.playMusic(-1);
		// With sound on, -2 leaves the music playing; with sound off, the same call is expected to
		// stop it.
		audio.playMusic(-2);
		Assert.True(Of(audio.bgMusic).isPlaying);

		StaticVariables.soundsEnabled = false;
		audio.playMusic(1);
		audio.playButtonClickSound();
		Assert.Equal(0, Of(audio.SniffClip).playCount + Of(audio.buttonClick).playCount);
		audio.playMusic(-2);
		Assert.False(Of(audio.bgMusic).isPlaying);
	}

	[Fact]
	public void SkippedCodesDoNotRestartWhilePlayingAndEffectsDo()
	{
		audio.playMusic(0);
		// Code 0 sent twice is expected to play only once, while code 1 sent twice plays twice.
		audio.playMusic(0);
		audio.playMusic(1);
		audio.playMusic(1);
		Assert.Equal(1, Of(audio.horseStandClip).playCount);
		Assert.Equal(2, Of(audio.SniffClip).playCount);
	}

	[Fact]
	public void WalkAndRunStaySilentWhileJumpingOrStanding()
	{
		// Walk and run are expected to stay silent under either flag, while trot still plays.
		StaticVariables.isHorseAnimatingJumporRearUp = true;
		audio.playMusic(6);
		audio.playMusic(7);
		StaticVariables.isHorseAnimatingJumporRearUp = false;
		StaticVariables.isStandAnimRunning = true;
		audio.playMusic(6);
		audio.playMusic(7);
		audio.playMusic(5);
		Assert.Equal(0, Of(audio.walkClip).playCount + Of(audio.runClip).playCount);
		Assert.True(Of(audio.trotClip).isPlaying);
	}
}
