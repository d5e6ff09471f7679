/*
 * A gift box opening sequence driven by timers in Update. Any collision starts it and plays the
 * landing clip. After a 0.65 s wait the box shakes for another 0.65 s. It is then replaced by the
 * broken and effect objects, the camera is reset, and Shop.PickShop is called on the UI-tagged
 * object.
 */
using UnityEngine;

public class GiftBox : MonoBehaviour {

	private float fliptime = 0.05f;
	private float shaketime = 0.65f;
	private float waittime = 0.65f;
	private bool right;
	public GameObject broken;

	public GameObject eff;


	private bool start;
	private bool beginsound;

	public AudioClip land;
	public AudioClip begin;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(start)
		{
			waittime -= Time.deltaTime;
			if(waittime <=0)
			{
				if(!beginsound)
				{
					GetComponent<AudioSource>().PlayOneShot(begin);
					beginsound = true;
				}
				fliptime -= Time.deltaTime;
				shaketime -= Time.deltaTime;
				if(shaketime <=0)
				{
					GameObject item = Instantiate(broken, 
					                              new Vector3(0,0,0), Quaternion.identity) as GameObject;
					
					item.transform.position = transform.position;
					GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().Play();
					
					GameObject item2 = Instantiate(eff, 
					                              new Vector3(0,0,0), Quaternion.identity) as GameObject;
					
					item2.transform.position = transform.position;
					Camera.main.transform.position = new Vector3(0,0.5f,-1);
					GameObject.FindGameObjectWithTag("UI").GetComponent<Shop>().PickShop();
					Destroy(gameObject);
				}
				
				// The direction flips every 0.05 s while the box moves one unit per second, so
				// each swing covers about 0.05 units.
				if(fliptime <= 0)
				{
					fliptime = 0.05f;
					if(right)
					{
						right= false;
					}else{
						right = true;
					}
				}
				
				if(right)
				{
					transform.position = new Vector3(transform.position.x + Time.deltaTime, transform.position.y, transform.position.z);
				}else{
					transform.position = new Vector3(transform.position.x - Time.deltaTime, transform.position.y, transform.position.z);
				}
			}
			
		}
	}
	
	/// <summary>
	/// A second collision replays the landing clip but does not restart the timers.
	/// </summary>
	void OnCollisionEnter()
	{
		start = true;
		
		GetComponent<AudioSource>().PlayOneShot(land);
	}
}
