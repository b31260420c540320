/*
 * Moves the player from an on-screen stick that takes touches on Android and iPhone and the left
 * mouse button elsewhere. On touch platforms Update rescans every touch each frame and holds the
 * stick only while a touch hits its texture. Elsewhere, a mouse press on the texture grabs the
 * stick and any release lets it go. While the stick is held, moveJoyStick places the knob and
 * picks a speed and walk animation, and moveHorseWithRotation turns the player and drives it along
 * its facing direction.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour {
	public Transform player;
	private Vector3 joystickOrigionalpos;
	private float speed=1;
	public float playerSpeed=0.5f;
	public float maxJoyDelta=0.05f;
	private Vector3 joyDelta;
	private Transform joyTrans;
	private bool isJoyStickTouched=false;
	public GameObject MainCamera;
	private float distanceSpeed;
	private string[] AnimationClipsIdle;
	private string[] AnimationClipsWalk;
	private int animIndex=3;
	public bool isMovingBackWard=false;
	private ClickListeners mClickListener;
	private Vector3 TouchPosition;
	private CharacterController controller ;
	private int fingerId;
	private AudioScript mAudioScript;
	
	void Start () {
		mClickListener = player.GetComponent<ClickListeners>();
		joyTrans = this.transform;
		joystickOrigionalpos = this.transform.position;
		AnimationClipsIdle = new string[]{"Idle","Idle","Idle","Idle","Idle","Idle"};
		AnimationClipsWalk = new string[]{"Trot","Trot","Gallop"};
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
	}
	void Update () {
		controller = player.GetComponent<CharacterController>();
		if(player.GetComponent<Animation>().IsPlaying("Idle")) {
			mAudioScript.stopWalkingSound();
		}
		if (player.GetComponent<Animation>().IsPlaying("Gallop")) {
			player.GetComponent<Animation>()["Gallop"].speed = 1.3f;
		}
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			// Cleared on every frame, so the stick counts as held only in frames where some touch
			// hits the texture. The first such touch sets TouchPosition and fingerId.
			isJoyStickTouched = false;
			for (int i = 0; i < Input.touchCount; i++) {

				if (this.GetComponent<GUITexture> () != null) {
					if (this.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position) &&
						!isJoyStickTouched) {
						TouchPosition = Input.GetTouch (i).position;
						isJoyStickTouched = true;	
						fingerId = Input.GetTouch (i).fingerId;
					}
				}

				// Only the recorded finger ending resets the knob, clears isHorseMoving and plays
				// Idle; other fingers ending are ignored.
				if (Input.GetTouch (i).phase == TouchPhase.Ended) {
					if (Input.GetTouch (i).fingerId == fingerId) {
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
						fingerId = -1;
						StaticVariables.isHorseMoving = false;
						runIdleAnim ();
					}
				}
			}
		} else {
			if (Input.GetMouseButtonDown (0)) {
				if (this.GetComponent<GUITexture> () != null) {
					if (this.GetComponent<GUITexture> ().HitTest (Input.mousePosition)) {
						isJoyStickTouched = true;
					}
				}
			} else if (Input.GetMouseButtonUp (0)) {

				// A mouse release counts anywhere on the screen, not only over the texture.
				isJoyStickTouched = false;
				joyTrans.position = joystickOrigionalpos;
				StaticVariables.isHorseMoving = false;
				runIdleAnim ();

			}
		}
		if (isJoyStickTouched ) {
			joyTrans.position = moveJoyStick ();
			moveHorseWithRotation();
		}
	}
		
	private Vector3 moveJoyStick(){
		Vector3 currentTouchPos;
		currentTouchPos.x=Input.mousePosition.x/Screen.width;
		currentTouchPos.y=Input.mousePosition.y/Screen.height;

		// On touch platforms the position saved in Update replaces the mouse position.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			currentTouchPos.x = TouchPosition.x / Screen.width;
			currentTouchPos.y = TouchPosition.y / Screen.height;
		}

		Vector3 finaljoyTrans= Vector3.ClampMagnitude(new Vector3(currentTouchPos.x-joystickOrigionalpos.x,currentTouchPos.y-joystickOrigionalpos.y,0),maxJoyDelta)+joystickOrigionalpos;
		joyDelta = new Vector3(-1*(finaljoyTrans.y-joystickOrigionalpos.y),0,finaljoyTrans.x-joystickOrigionalpos.x);
		distanceSpeed=Vector3.Distance(finaljoyTrans,joystickOrigionalpos);
		
		if (joyTrans.position.y < 0.11) {
						isMovingBackWard = true;
				}else {
			isMovingBackWard=false;
		}
		// The bands match the touch-only stick, except that the middle band uses speed 1.5. A
		// previous knob height below 0.11 forces the slow band.
		if(distanceSpeed<0.04 || isMovingBackWard){
			speed=0.1f;
			runWalkAnim(1);
			mAudioScript.playMusic(5);
		}
		else if(distanceSpeed>=0.04 && distanceSpeed<=0.07) {
			speed=1.5f;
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
			player.Rotate (player.up * joyDelta.z * speed * 10);
			// Backward moves the player toward its back at a fixed 20 units per second. Otherwise
			// it moves forward at playerSpeed times speed, for example 0.5 × 1.5 = 0.75 units per
			// second. The stick's horizontal offset only turns the player, through the Rotate call
			// above.
			if (isMovingBackWard) {
				controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * 20*-1));
			} else {
				controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * playerSpeed*speed));
			}



			StaticVariables.isHorseMoving = true;
		}
	}
}
