/*
 * Once start is set and Player assigned, keeps a wind zone five units to one side of the player,
 * switches sides every Wind_xy_Time seconds, drifts it toward the player's height in bursts, and
 * pushes the player sideways while inside. XY holds the side: -1 is right of the player facing -x,
 * 1 is left facing +x, and the push sign follows it.
 */
using UnityEngine;

public class Wind : MonoBehaviour {

	float time;
	public GameObject Player;
	public int Axis;
	float xy_Time;
	public float Wind_xy_Time = 5;
	public float MoveDelay_Time = 5;
	public float m_MoveDelay_Time= 5;
	public float MoveDelayTime = 5;
	public float Move_Time = 5;
	public float MoveTime = 5;
	public float MoveSpeed = 1;
	private float m_MoveSpeed;
	bool Stay;
	int XY;
	public bool start = false;

	// Use this for initialization
	void Start () 
	{
		m_MoveSpeed = MoveSpeed;
	}
	
	void XYChange()
	{
		// Rest between drifts shrinks with height: with the default 5 and the player at y = 100,
		// it is 5 - 2 = 3 s.
		m_MoveDelay_Time = MoveDelay_Time - Mathf.Abs(Player.transform.position.y) / 50;


		if (XY == -1)
						{
				transform.rotation = Quaternion.Euler(new Vector3(0,90,0));	
				XY = 1;
						}else{		

			transform.position = new Vector3(20.0f, transform.position.y, transform.position.z);	
			transform.rotation = Quaternion.Euler(new Vector3(0,-90,0));	
			XY = -1;
						}
	}

	// Update is called once per frame
	void Update () {
		if (start) {
						if (Player == null)
							return;

						
								if (XY == -1) {
										transform.position = new Vector3 (Player.transform.position.x + 5, transform.position.y, transform.position.z);		
								} else {
										transform.position = new Vector3 (Player.transform.position.x - 5, transform.position.y, transform.position.z);		
								}
		
							

								// xy_Time starts at 0, so the first active frame calls XYChange,
								// which moves XY from 0 to -1.
								if (xy_Time <= 0) {
										XYChange ();
										xy_Time = Wind_xy_Time;
								} else {
										xy_Time -= Time.deltaTime;					
								}

								// Alternates Move_Time seconds of vertical drift with
								// m_MoveDelay_Time seconds of rest.
								if (MoveTime > 0) {
										// C# reads m_MoveSpeed before PlayerYCheck runs, so the
										// speed it sets takes effect on the next frame.
										transform.position = new Vector3 (transform.position.x, transform.position.y + Time.deltaTime * m_MoveSpeed * PlayerYCheck (Axis), transform.position.z);	
										MoveTime -= Time.deltaTime;
								} else {		
										if (MoveDelayTime > 0) {
												MoveDelayTime -= Time.deltaTime;	
										} else {
												MoveTime = Move_Time;
												MoveDelayTime = m_MoveDelay_Time;
										}
								}
		
				}

	}

	int PlayerYCheck(int axis)
	{

		int r=0;
		if (axis == 1) {
						m_MoveSpeed = MoveSpeed * 0.75f;
						if (Player.transform.position.y < transform.position.y) {
								r = -1;	
						} else {
								r = 1;
						}	

				} else {
			m_MoveSpeed = MoveSpeed * 2;
						if (Player.transform.position.y > transform.position.y) {
								r = 1;	
						} else{
								r = -1;
						}
				}

		return r;
	}

	public void OnTriggerStay(Collider coll)
	{
	
			if(coll.tag.Equals("Player"))
			{
					if(time <= 0 )
					{
						// Pushes every 0.2 s of physics time while the player stays inside; a mass
						// of 1 gives (5 + 30) × XY = ±35.
						coll.GetComponent<Rigidbody>().AddForce(new Vector3((5 + coll.GetComponent<Rigidbody>().mass * 30) * XY, 0 , 0));
						time = 0.2f;	
					}else{
					time -= Time.fixedDeltaTime;
					}
			}
						
	
	}
}
