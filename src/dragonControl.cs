using UnityEngine;

/// <summary>
/// The player's dragon in a level: a tap fires it from its cannon, the next cannon holds it, a
/// blocker stops it and the target cannon opens the next level.
/// </summary>
public class dragonControl : MonoBehaviour 
{
	public static dragonControl ins;
	public static bool blockerFlag;
	public static bool targetCannonFlag;
	public bool fireOnce;
	public float push = 1500f;

	private Rigidbody rb;
	private Animator anim;

	void Start () 
	{
		// Statics outlive a scene, so a retry must not inherit the last attempt's flags.
		ins = this;
		blockerFlag = false;
		targetCannonFlag = false;
		rb = GetComponent<Rigidbody>();
		anim = transform.GetChild(0).GetComponent<Animator>();
	}

	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && !gameManager.pauseFlag && !fireOnce && !blockerFlag && !targetCannonFlag)
		{
			fireOnce = true;
			gameManager.tap++;
			rb.isKinematic = false;
			rb.AddForce(new Vector3(push, 0f, 0f));
			anim.Play("fly");
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "cannonTarget")
		{
			targetCannonFlag = true;
			rb.isKinematic = true;
			if(openLevel.loadlevelno + 1 > PlayerPrefs.GetInt("OpenLevelNo"))
			{
				PlayerPrefs.SetInt("OpenLevelNo", openLevel.loadlevelno + 1);
			}
		}
		else if(col.GetComponent<disapearCannon>() != null)
		{
			// Held in the cannon until the next tap fires it again.
			rb.isKinematic = true;
			transform.position = col.transform.position;
			anim.Play("cannon");
			fireOnce = false;
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "blocker")
		{
			if(gameManager.bounceBody)
			{
				rb.velocity = -rb.velocity;
			}
			else
			{
				blockerFlag = true;
				rb.isKinematic = true;
				gameManager.ins.failBox.SetActive(true);
			}
		}
	}
}
