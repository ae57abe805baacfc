using UnityEngine;

/// <summary>
/// Turns its object about the vertical axis with the mouse while canMove is set.
/// </summary>
public class MouseLook : MonoBehaviour {
	public static bool canMove;
	public float sensitivityX = 15f;

	// Update is called once per frame
	void Update () {
		if (canMove) {
			transform.Rotate (0, Input.GetAxis ("Mouse X") * sensitivityX, 0);
		}
	}
}
