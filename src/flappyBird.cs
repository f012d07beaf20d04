/*
 * Drives the player in the Flappy scene. The first tap on a collider tagged "button" starts
 * flight, and later taps give an upward kick, while Update moves the body along x at speed.
 * Triggers add coins to both the per-run count and the saved "coin" total, and they remove
 * platforms the player has passed. Hitting a "blocker" ends the run once and sets the static
 * endFlag, which flappyManager.pause checks. Two seconds later Hold opens failBox.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class flappyBird : MonoBehaviour {
	public GameObject failBox;
	public GameObject CoinText;
	public GameObject hitPS;

	private Rigidbody rb;
	private Animator anim;
	private float speed;
	private int coinCollect;
	private int tap;
	private bool once;
	private Ray ray;
	private RaycastHit hit;
	public static bool endFlag = false;
	public Text totalCoin;
	public Text earnedCoin;
	public float rot;

	// Use this for initialization
	void Start () 
	{
		rb = GetComponent<Rigidbody>();
		// While the body is kinematic and speed is 0, it stays still until the first tap.
		rb.isKinematic = true;
		anim = transform.GetChild(0).GetComponent<Animator>();
		endFlag = false;
	}
	


	IEnumerator Hold()
	{
		yield return new WaitForSeconds(2.0f);

		failBox.SetActive(true);
		Android_Unity_Ads.ChaPing_Id = 1000;
		Android_Unity_Ads.ChaPingShow();
	}


	// Update is called once per frame
	void Update ()
	{ 
		if(!flappyManager.pauseFlag)
		{
			transform.Translate(speed*Time.deltaTime, 0f, 0f);

			if(Input.GetMouseButtonDown(0) && !endFlag)
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);

				if(Physics.Raycast(ray, out hit, 100.0f))
				{
					if(hit.collider != null)
					{
						if(hit.collider.gameObject.tag == "button")
						{
							// The first tap hands the body to physics, sets speed to 22 and gives
							// a smaller 800 push. Later taps zero the velocity first, so each 1350
							// kick gives the same rise however fast the body is falling.
							if(tap == 0)
							{
								rb.isKinematic = false;
								speed = 22.0f;
								anim.enabled = true;
								anim.Play("fly");
								tap++;
								rb.velocity = new Vector3(0f,0f,0f);
								rb.AddForce(new Vector3(0f,800f,0f));
								flappyManager.ins.ButtonSound();
							}
							else
							{
								rb.velocity = new Vector3(0f,0f,0f);
								rb.AddForce(new Vector3(0f,1350f,0f));
								flappyManager.ins.ButtonSound();
							}
						}
					}

				}
			}

			CoinText.GetComponent<Text>().text = coinCollect.ToString();
			totalCoin.text = PlayerPrefs.GetInt("coin").ToString();
			earnedCoin.text = coinCollect.ToString();

		}

		if(tap>=1 && !flappyManager.pauseFlag && !once)
		{
			// The angle comes from Time.time, so after a pause the spin jumps ahead to the current
			// time instead of resuming where it stopped.
			RenderSettings.skybox.SetFloat("_Rotation", Time.time*15.0f);
		}

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "coin")
		{
			Destroy(col.gameObject);
			coinCollect++;
			PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin")+1);
			print(coinCollect);
			flappyManager.ins.CoinSound();
		}

		if(col.gameObject.name == "destroyPlateform")
		{
			Destroy(col.gameObject.transform.parent.gameObject);
			print(coinCollect);
		}
	}

	void OnCollisionEnter(Collision col) 
	{
		if(col.gameObject.tag == "blocker" && !once)
        {
			speed = 0f;
			endFlag = true;
			rb.isKinematic = true;
			Instantiate(hitPS, transform.position, Quaternion.identity);
			Destroy(transform.GetChild(0).gameObject);
			StartCoroutine(Hold());
			once = true;
			flappyManager.ins.BlastSound();
        }
    }
}
