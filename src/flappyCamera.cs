/*
 * In each LateUpdate, places the camera distance units behind lookat, rotated by currentx and
 * currenty, and pins its y to 0. With both angles at 0, dir (0,0,-50) puts the camera 50 units
 * behind lookat on z.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class flappyCamera : MonoBehaviour {
	private const float Y_ANGLE_MIN = -20.0f;
	private const float Y_ANGLE_MAX = 20.0f;

	public Transform lookat;
	public Transform camTransform;
	public float distance = 50f;

	private Camera cam;
	private float currentx;
	private float currenty;
	private float sensitivityX = 4.0f;
	private float sensitivityY = 1.0f;


	// Use this for initialization
	void Start () 
	{
		camTransform = transform;
		cam = Camera.main;
	}

	void Update()
	{
		// Keeps the pitch within -20 to 20 degrees before LateUpdate builds the rotation.
		currenty = Mathf.Clamp(currenty, Y_ANGLE_MIN, Y_ANGLE_MAX);

	}


	// Update is called once per frame
	void LateUpdate () 
	{
		Vector3 dir = new Vector3(0f, 0f, -distance);
		Quaternion rotation = Quaternion.Euler(currenty, currentx, 0);
		Vector3 posi = lookat.position + rotation*dir;
		camTransform.position = new Vector3(posi.x, 0f, posi.z);
	}
}
