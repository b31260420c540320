/*
 * Turns touches on an on-screen stick texture into movement of the player's CharacterController.
 * Update captures one finger that hits the texture and tracks it by fingerId. While that finger
 * stays on the left half of the screen, moveJoyStick places the knob and picks a speed and walk
 * animation, and moveHorseWithRotation then turns and moves the player. Lifting every finger or
 * leaving that half recenters the knob, clears StaticVariables.isHorseMoving and plays Idle, and
 * no input is read while StaticVariables.game_Pause is true.
 */
using UnityEngine;

public class PlayerJoyStick : MonoBehaviour {
	public Transform player;
	private Vector3 joystickOrigionalpos;
	private float speed=1;
	public float playerSpeed=0.5f;
	public float maxJoyDelta=0.05f;
	private Vector3 joyDelta;
	private Transform joyTrans;
	private CharacterController controller ;
	private bool isJoyStickTouched=false;
	private int touchToWatch=-1;
	private int fingerToWatch=-1;
	public GameObject MainCamera;
	private float distanceSpeed;
	private string[] AnimationClipsIdle;
	private string[] AnimationClipsWalk;
	private int animIndex=3;
	private bool isMovingBackWard=false;
	private AudioScript mAudioScript;
	
	void Start () {
		joyTrans = this.transform;
		// The knob's start position is compared with touch positions divided by the screen size,
		// so it acts as a normalized 0 to 1 screen coordinate.
		joystickOrigionalpos = this.transform.position;
		AnimationClipsIdle = new string[]{"Idle","Idle","Idle","Idle","Idle","Idle"};
		AnimationClipsWalk = new string[]{"Trot","Trot","Gallop"};
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
	}
	void Update () {
		controller = player.gameObject.GetComponent<CharacterController>();
		if (player.GetComponent<Animation>().IsPlaying("Gallop")) {
			player.GetComponent<Animation>()["Gallop"].speed = 1.3f;
		}
		if(player.GetComponent<Animation>().IsPlaying("Idle")) {
			mAudioScript.stopWalkingSound();
		}
		if (!StaticVariables.game_Pause) {
			// Only the first touch that hits the stick texture is captured. touchToWatch holds its
			// index in Input.touches and fingerToWatch its fingerId.
			if (Input.touchCount > 0 && !isJoyStickTouched) {
				for (int i = 0; i < Input.touchCount; i++) {
					if (this.GetComponent<GUITexture> () != null) {
						if (!this.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position))
							continue;
						isJoyStickTouched = true;	
						touchToWatch = i;
						fingerToWatch = Input.GetTouch (i).fingerId;
						break;
					}
				}
			} else if (Input.touchCount == 0 && isJoyStickTouched) {
				isJoyStickTouched = false;					
				joyTrans.position = joystickOrigionalpos;
				touchToWatch = -1;
				StaticVariables.isHorseMoving = false;
				runIdleAnim ();
			}
			if (isJoyStickTouched && Input.touchCount > 0) {
				// The index moves when an earlier touch lifts, so it is found again by fingerId.
				touchToWatch = -1;
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.GetTouch (i).fingerId == fingerToWatch)
						touchToWatch = i;
				}
				// Releases the stick whenever the watched touch is gone or on the right half of the screen.
				if (touchToWatch >= 0 && Input.GetTouch (touchToWatch).position.x < Screen.width / 2) {
					joyTrans.position = moveJoyStick ();
					moveHorseWithRotation ();
				}
				else {
					isJoyStickTouched = false;
					joyTrans.position = joystickOrigionalpos;
					StaticVariables.isHorseMoving = false;
					runIdleAnim ();
				}
			}
		}
	}
	private Vector3 moveJoyStick(){
		Vector3 currentTouchPos;
		currentTouchPos.x=Input.GetTouch(touchToWatch).position.x/Screen.width;
		currentTouchPos.y=Input.GetTouch(touchToWatch).position.y/Screen.height;
		
		// The offset from the origin is clamped to maxJoyDelta. Example: a touch 0.03 right of and
		// 0.04 above the origin has length 0.05, stays 0.05 under the default limit, and gives
		// joyDelta (-0.04, 0, 0.03).
		Vector3 finaljoyTrans= Vector3.ClampMagnitude(new Vector3(currentTouchPos.x-joystickOrigionalpos.x,currentTouchPos.y-joystickOrigionalpos.y,0),maxJoyDelta)+joystickOrigionalpos;
		joyDelta = new Vector3(-1*(finaljoyTrans.y-joystickOrigionalpos.y),0,finaljoyTrans.x-joystickOrigionalpos.x);
		distanceSpeed=Vector3.Distance(finaljoyTrans,joystickOrigionalpos);

		// joyTrans still holds the previous frame's knob position here, because the caller assigns
		// the new one only after this returns.
		if (joyTrans.position.y < 0.11) {
			isMovingBackWard = true;
				}else {
			isMovingBackWard=false;
		}
		// The bands are: under 0.04, or moving backward, gives speed 0.1 with Trot; 0.04 to 0.07
		// gives speed 2 with Trot; above 0.07 gives speed 3 with Gallop. With the default
		// maxJoyDelta of 0.05 the distance never exceeds 0.05, so Gallop needs a larger inspector
		// value.
		if(distanceSpeed<0.04 || isMovingBackWard){
			speed=0.1f;
			runWalkAnim(1);
			mAudioScript.playMusic(5);
		}
		else if(distanceSpeed>=0.04 && distanceSpeed<=0.07) {
			speed=2;
			runWalkAnim(0);
			mAudioScript.playMusic(5);
		}
		else if(distanceSpeed>0.07) {
			speed=3;
			runWalkAnim(2);
			mAudioScript.playMusic(5);
		}

		return finaljoyTrans;
	}
	/// <summary>
	/// Steps animIndex through 3, 4, 5, 1, 2 and round again. Every idle entry names the same clip.
	/// </summary>
	public void runIdleAnim() {
		if (!StaticVariables.isHorseAnimatingJumporRearUp) {
			player.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);
			animIndex++;
			if (animIndex > 5) {
				animIndex = 1;
			}
		}
	}
	public void runWalkAnim(int animIndexX) {
		if (!StaticVariables.isHorseAnimatingJumporRearUp) {
			player.GetComponent<Animation>().Play (AnimationClipsWalk [animIndexX]);
		}
	}
	public void moveHorseWithRotation() {
		if (!StaticVariables.isStandAnimRunning) {
			// The turn is per frame and not scaled by time: joyDelta.z of 0.03 at speed 2 turns
			// 0.6 degrees each frame. The move combines forward travel from the stick's vertical
			// offset with sideways travel from its horizontal offset.
			player.Rotate (player.up * joyDelta.z * speed * 10);
			controller.Move ((player.forward * joyDelta.x - player.right * joyDelta.z) * playerSpeed * Time.deltaTime * -1 * speed * 15);
			StaticVariables.isHorseMoving = true;
		}
	}
}
