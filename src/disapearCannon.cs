using UnityEngine;

/// <summary>
/// Toggles the child object and this collider every 80 frames, but holds the current state while
/// the player stays inside the trigger.
/// </summary>
public class disapearCannon : MonoBehaviour 
{
	private int frameCount;
	public GameObject gm;
	private BoxCollider bx;
	private bool holdDisapear;

	// Use this for initialization
	void Start () 
	{
		holdDisapear = false;
		bx = GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Counted in frames, so the blink period depends on frame rate; at 60 fps one toggle is
		// about 1.3 s.
		if(frameCount%80 == 0 && !holdDisapear)
		{
			if(gm.activeInHierarchy)
			{
				gm.SetActive(false);
				bx.enabled = false;
			}
			else
			{
				gm.SetActive(true);
				bx.enabled = true;
			}
		}

		frameCount++;
	}

	void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag == "player")
		{
			holdDisapear = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "player")
		{
			holdDisapear = false;
		}
	}


}
