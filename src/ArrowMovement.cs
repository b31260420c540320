using UnityEngine;

public class ArrowMovement : MonoBehaviour {

	private bool MoveUp;
	private bool Movedown;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Needs an object tagged "flash" in the scene, and turns this object to face it every
		// frame.
		gameObject.transform.LookAt(GameObject.FindWithTag("flash").transform);
	}
}
