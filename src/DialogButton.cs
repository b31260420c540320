using UnityEngine;

/// <summary>
/// On-screen button on this object's GUITexture. A left press over it raises TouchDown_Click_Event,
/// and the release of that press raises TouchUp_Click_Event.
/// </summary>
public class DialogButton : MonoBehaviour {
	public delegate void ClickHandler(GameObject sender);
	public event ClickHandler TouchDown_Click_Event;
	public event ClickHandler TouchUp_Click_Event;
	private bool isPressed=false;

	void Update () {
		if (Input.GetMouseButtonDown (0) && GetComponent<GUITexture> ().HitTest (Input.mousePosition)) {
			isPressed = true;
			if (TouchDown_Click_Event != null) {
				TouchDown_Click_Event (gameObject);
			}
		} else if (Input.GetMouseButtonUp (0) && isPressed) {
			isPressed = false;
			if (TouchUp_Click_Event != null) {
				TouchUp_Click_Event (gameObject);
			}
		}
	}
}
