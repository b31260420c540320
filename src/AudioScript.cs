/*
 * Owns the game's sounds: Awake turns each inspector clip into its own AudioSource, and other
 * scripts then trigger sounds through integer codes passed to playMusic, plus playButtonClickSound
 * and stopWalkingSound. Most sounds play only while StaticVariables.soundsEnabled is true. Because
 * the sources are built in Awake, scripts that fetch this component in their Start can use them at
 * once.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
	public AudioClip ElementGetClip;
	public AudioClip breathingClip;
	public AudioClip bgMusic;
	public AudioClip horseStandClip;
	public AudioClip SniffClip;
	public AudioClip kickGroundClip;
	public AudioClip lookAroundClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip trotClip;
	public AudioClip walkClip;
	public AudioClip runClip;
	public AudioClip singleWheenClip;
	public AudioClip crashClip;
	
	
	
	private AudioSource ElementGetSource;
	private AudioSource breathingSource;
	private AudioSource bgMusicAudioSource;
	private AudioSource horseStandSource;
	private AudioSource sniffSource;
	private AudioSource kickGroundSource;
	private AudioSource lookAroundSource;
	private AudioSource eatingSource;
	private AudioSource buttonClickSource;
	private AudioSource trotClipSource;
	private AudioSource walkSource;
	private AudioSource runSource;
	private AudioSource crashSource;
	private AudioSource singleWheenSource;
	// Use this for initialization
	void Start ()
	{
	}
	/// <summary>
	/// Adds a new AudioSource component to this GameObject on every call, so calling it again adds
	/// another source rather than reusing one.
	/// </summary>
	private AudioSource getAudioSource(AudioClip clip,bool loop,bool playAwake,float vol)
	{
		AudioSource toReturn;
		toReturn = gameObject.AddComponent<AudioSource> ();
		toReturn.clip = clip;
		toReturn.loop = loop;
		toReturn.playOnAwake = playAwake;
		toReturn.volume = vol;
		return toReturn;
	}
	/// <summary>
	/// Builds fourteen sources, and only background music loops. Volumes run from 0.1 for footsteps
	/// and breathing up to 1 for one-off effects.
	/// </summary>
	void Awake ()
	{
		bgMusicAudioSource = getAudioSource (bgMusic, true, true, 0.5f);
		horseStandSource = getAudioSource (horseStandClip, false, false, 1.0f);
		
		sniffSource = getAudioSource (SniffClip, false, false, 0.3f);
		
		kickGroundSource = getAudioSource (kickGroundClip, false, false, 0.3f);
		
		lookAroundSource = getAudioSource (lookAroundClip, false, false, 1f);
		
		eatingSource = getAudioSource (eatingClip, false, false, 0.5f);
		
		trotClipSource = getAudioSource (trotClip, false, false, 0.1f);

		walkSource = getAudioSource (walkClip, false, false, 0.1f);

		crashSource = getAudioSource (crashClip, false, false, 1f);
	
		runSource = getAudioSource (runClip, false, false, 0.1f);

		singleWheenSource = getAudioSource (singleWheenClip, false, false, 0.5f);

		ElementGetSource = getAudioSource (ElementGetClip, false, false, 1f);

		breathingSource = getAudioSource (breathingClip, false, false, 0.1f);

		buttonClickSource = getAudioSource (buttonClick, false, false, 1.0f);
	}
	/// <summary>
	/// Codes are -1 background music, 0 stand, 1 sniff, 2 eating, 3 kick ground, 4 look around, 5
	/// trot, 6 walk, 7 run, 8 singleWheen, 9 crash, 11 element get and 12 breathing. Any other code
	/// does nothing.
	/// </summary>
	public void playMusic(int animation)
	{
		if (StaticVariables.soundsEnabled) {
			// Stand, trot, crash, element get and breathing are skipped while already playing,
			// whereas sniff, eating, kick ground, look around, singleWheen and background music
			// restart on every call.
			if (animation == 0 && !horseStandSource.isPlaying) {
				horseStandSource.Play ();
			} else if (animation == 1) {
					sniffSource.Play ();
			} else if (animation == 3) {
					kickGroundSource.Play ();
			} else if (animation == 4) {
					lookAroundSource.Play ();
			} else if (animation == 2) {
					eatingSource.Play ();
			} else if (animation == -1) {
				bgMusicAudioSource.Play ();
			} else if(animation==5) {
				if(!trotClipSource.isPlaying) {
					trotClipSource.Play();
				}
			}else if(animation==6) {
				// Walk and run also stay silent while a jump or rear-up animation or the stand
				// animation is running.
				if(!walkSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning) {
					walkSource.Play();
				}
			}else if(animation==7) {
				if(!runSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning) {
					runSource.Play();
				}
			}else if(animation==8) {				
					singleWheenSource.Play();				
			}else if(animation==9) {
				if(!crashSource.isPlaying) {
					crashSource.Play();
				}
			}else if(animation==11) {
				if(!ElementGetSource.isPlaying) {
					ElementGetSource.Play();
				}
			}else if(animation==12) {
				if(!breathingSource.isPlaying) {
					breathingSource.Play();
				}
			}
		} else if (animation == -2) {
			// This -2 branch sits outside the soundsEnabled check, so it stops the background
			// music only when sounds are disabled.
			bgMusicAudioSource.Stop ();
		}
	}

	public void playButtonClickSound()
	{
		if(StaticVariables.soundsEnabled) {
			buttonClickSource.Play();
		}
	}

	/// <summary>
	/// Stops the three footstep sources whatever soundsEnabled says. The joystick scripts call it
	/// on every frame in which Idle is playing.
	/// </summary>
	public void stopWalkingSound() {
		trotClipSource.Stop ();
		walkSource.Stop ();
		runSource.Stop ();
	}
}
