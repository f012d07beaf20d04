using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Follows the target from behind and above, easing rotation and height; it stops updating while
/// blockerFlag is set.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class cameraSmooth1 : MonoBehaviour 
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void LateUpdate ()
	{
		if(!dragonControl.blockerFlag) 
		{
			// Early out if we don't have a target
			if (!target)
				return;

			var wantedRotationAngle = target.eulerAngles.y;
			var wantedHeight = target.position.y + height;

			var currentRotationAngle = transform.eulerAngles.y;
			var currentHeight = transform.position.y;

			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// Places the camera distance units behind the target along the damped yaw.
			transform.position -= currentRotation * Vector3.forward * distance;

			// Set the height of the camera
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

			// Always look at the target
			transform.LookAt (target);


		}
	}
}
