/*
 * Spawns Water items on existing tap platforms while the level grows. Each time GameManager's
 * TapLineCount reaches count, one random Map child is tried and count advances by one, so at most
 * one attempt is made per new line. count is reset to TapLineCount + 1 once, on the first frame
 * PlayerManager reports Started.
 */
using UnityEngine;

public class FireFighter : MonoBehaviour
{
	public GameObject Water;
	private int count =2;
	private GameManager GM;
	private Transform MAP;
	private bool chk;
	// Use this for initialization
	void Start () {
		GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
		MAP = GameObject.FindGameObjectWithTag("Map").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(GetComponent<PlayerManager>().Started && !chk)
		{
			count = GM.TapLineCount + 1;

			chk = true;
		}

		if(GM.TapLineCount >= count)
		{
			int r = Random.Range(0,MAP.childCount-1);
			Transform child = MAP.GetChild(r);

			if(child.name.Equals("Tap(Clone)") || child.name.Equals("Tap_Static(Clone)") || child.name.Equals("Tap_Move(Clone)"))
			{
				if(GM.Axis == 1)
				{
					// Only taps within the newest seven lines qualify. For example, AreaHeight 1
					// and TapLineCount 10 admit only taps above y = 3, and the falling branch
					// mirrors this with negated heights.
					if(child.position.y > GM.AreaHeight * (GM.TapLineCount-7))
					{
						GameObject item = Instantiate(Water, 
						                          new Vector3(child.position.x,child.position.y+1,0), Quaternion.identity) as GameObject;
						item.transform.rotation = Quaternion.Euler(new Vector3(-90,0,0));
						item.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;
					}
				}else{
					if(child.position.y < -(GM.AreaHeight * (GM.TapLineCount-7)))
					{
						GameObject item = Instantiate(Water, 
						                          new Vector3(child.position.x,child.position.y+1,0), Quaternion.identity) as GameObject;
						item.transform.rotation = Quaternion.Euler(new Vector3(-90,0,0));
						item.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;
					}
				}
			}

			count++;
		}


	}
}
