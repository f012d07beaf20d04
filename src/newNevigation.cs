/*
 * Maps the world x of the two dragons onto two markers on a bar 450 units wide, running from -225
 * to 225. When the player's marker trails the rival's by more than 5, it blinks and a timer image
 * fills each frame. A full timer sets the static timerFail, which gameManager turns into the fail
 * box. Update runs position, comparison and timer in that order, so the timer reacts in the same
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class newNevigation : MonoBehaviour 
{
	public GameObject bird1;
	public GameObject bird2;
	private GameObject b1;
	private GameObject b2;
	private GameObject targetCannon;
	private float stageDistance;
	private float ratio;
	private Vector3 b1Pos;
	private Vector3 b2Pos;
	private float totalLine = 450;
	private bool changeColor;
	private int inc;
	public GameObject timerGM;
	private bool creatTimer;
	public static bool timerFail = false;


	// Use this for initialization
	void Start () 
	{ 
		bird1 = GameObject.Find("DragonPlayer");
		bird2 = GameObject.Find("VillaneDragon");
		b1 = transform.GetChild(0).gameObject;
		b2 = transform.GetChild(1).gameObject;

		targetCannon = GameObject.Find("cannonTarget");
		// This is measured once, so later movement of cannonTarget does not rescale the bar.
		stageDistance = targetCannon.transform.position.x - bird1.transform.position.x;

		timerFail = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		PositionUpdate();
		PositionCompare();
		ShowTimer();
	}

	void PositionUpdate()
	{
		// Progress is (x+40)/stageDistance, scaled to the bar and offset by -225. For example,
		// stageDistance 400 and x 160 give 0.5, a target of 0, which the marker approaches at 50
		// units per second.
		float d1= ((bird1.transform.position.x+40f)/stageDistance);
		float x1 = Mathf.MoveTowards(b1.transform.localPosition.x, (d1*totalLine)-225f, Time.deltaTime*50);

		// Once a marker goes past 225 it is no longer moved, so it stays at the end of the bar.
		if(b1.transform.localPosition.x <= 225)
		{
			b1.transform.localPosition = new Vector3(x1, b1.transform.localPosition.y, b1.transform.localPosition.z);
		}

		float d2 = ((bird2.transform.position.x+40f)/stageDistance);
		float x2 = Mathf.MoveTowards(b2.transform.localPosition.x, (d2*totalLine)-225f, Time.deltaTime*50);

		if(b2.transform.localPosition.x <= 225)
		{
			b2.transform.localPosition = new Vector3(x2, b2.transform.localPosition.y, b2.transform.localPosition.z);
		}
	}

	void PositionCompare()
	{
		if(!gameManager.pauseFlag) 
		{
			if(b1.transform.localPosition.x < (b2.transform.localPosition.x-5))
			{
				creatTimer = true;

				if(changeColor)
				{
					// Each colour and scale toggle waits for inc to pass 20, so the blink rate is
					// counted in frames.
					if(inc > 20)
					{
						b1.GetComponent<Image>().color = Color.white;
						b1.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						changeColor = false;
						inc = 0;
					}

					inc++;
				}
				else
				{
					if(inc > 20)
					{
						b1.GetComponent<Image>().color = Color.red;
						b1.transform.localScale = new Vector3(0.7f,0.7f,0f);
						changeColor = true;
						inc=0;
					}

					inc++;
				}
			}
			else
			{
				creatTimer = false;
				b1.GetComponent<Image>().color = Color.white;
				b1.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			}
		}

	}

	void ShowTimer()
	{
		if(!gameManager.pauseFlag) 
		{
			if(creatTimer)
			{
				
				timerGM.SetActive(true);
				float fill = timerGM.transform.GetChild(1).GetComponent<Image>().fillAmount;
				if(fill < 1)
				{
					// At 0.005 per frame the timer fills in 200 frames, about 3.3 s at 60 fps.
					timerGM.transform.GetChild(1).GetComponent<Image>().fillAmount += 0.005f; 
				}
				else
				{
					timerFail = true;
				}
			}
			else
			{
				if(timerGM.activeInHierarchy)
				{
					timerGM.SetActive(false);
					timerGM.transform.GetChild(1).GetComponent<Image>().fillAmount = 0;
				}
			}
		}

	}
}
