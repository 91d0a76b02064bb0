using UnityEngine;

/// <summary>
/// Turns the player about y with the mouse while canMove is set; PauseMenu clears it.
/// </summary>
public class MouseLook : MonoBehaviour {

	public static bool canMove;
	public float sensitivityX = 15.0f;

	// Update is called once per frame
	void Update () {
		if(canMove){
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
	}
}
