/*
 * Each frame makes every child's BoxCollider a trigger while gameManager.drillBody is set, so
 * bodies pass through instead of colliding, and makes them solid again once it is cleared.
 */
using UnityEngine;

public class blocker : MonoBehaviour {

	// Update is called once per frame
	void Update ()
	{
		if(gameManager.drillBody)
		{
			for(int i=0; i<gameObject.transform.childCount; i++)
			{
				gameObject.transform.GetChild(i).GetComponent<BoxCollider>().isTrigger = true;
			}
		}
		else
		{
			for(int i=0; i<gameObject.transform.childCount; i++)
			{
				gameObject.transform.GetChild(i).GetComponent<BoxCollider>().isTrigger = false;
			}
		}
	
	}
}
