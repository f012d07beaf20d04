/*
 * While the mouse drags on this object's collider, each frame moves cam along z by a fixed 0.4
 * against the horizontal mouse direction, with leftward movement raising z. z is then clamped to
 * 0..310, and the step size does not depend on how far the mouse moved.
 */
using UnityEngine;

public class levelCam : MonoBehaviour {

	public GameObject cam;

	// Use this for initialization
	void Start () 
	{

	}

	void OnMouseDrag()
	{
		if(Input.GetAxis("Mouse X") < 0)
		{
			cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y, cam.transform.position.z+0.4f);
		}

		if(Input.GetAxis("Mouse X") > 0)
		{
			cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y, cam.transform.position.z-0.4f);
		}

		cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y , Mathf.Clamp(cam.transform.position.z, 0f, 310));
	}
}
