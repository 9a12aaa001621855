/*
 * Switches the camera to a fixed top-down editor view and back, saving the game position and
 * rotation on entry and restoring them on exit.
 */
using UnityEngine;

public class CameraContainer : MonoBehaviour
{
	private Vector3 gamePosition;
	private Quaternion gameRotation;

	public void editorMode(bool on)
	{
		if(on)
		{
			//OVER THE MIDDLE OF THE GRID, LOOKING DOWN
			gamePosition = transform.position;
			gameRotation = transform.rotation;
			transform.position = new Vector3(7, 20, 7);
			transform.rotation = Quaternion.Euler(90, 0, 0);
		}
		else
		{
			transform.position = gamePosition;
			transform.rotation = gameRotation;
		}
	}
}
