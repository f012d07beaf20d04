/*
 * Each frame sets this object's local position and rotation from the bird's current Animator
 * state. The "cannon" and "fly" states each have their own offset, and any other state leaves the
 * object unchanged.
 */
using UnityEngine;

public class offsetBird : MonoBehaviour {

	public GameObject bird;
	private Animator anim;

	// Use this for initialization
	void Start () 
	{
		anim = bird.GetComponent<Animator>();


	}
	
	// Update is called once per frame
	void Update () 
	{
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("cannon"))
		{
			transform.localPosition = new Vector3(12.6f,4.25f,0f);
			transform.localRotation = Quaternion.Euler(0f,0f,-6f);
		}
		else if(anim.GetCurrentAnimatorStateInfo(0).IsName("fly"))
		{
			transform.localPosition = new Vector3(10f,0.7f,0f);
			transform.localRotation = Quaternion.Euler(0f,0f,0f);
		}
	}
}
