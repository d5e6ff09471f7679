/*
 * Plays PlayerAudio.SoundSub1 at random intervals between IdlesoundTimeMin and IdlesoundTimeMax.
 * With no PlayerAudio the timer stays expired and nothing is rescheduled.
 */
using UnityEngine;

public class Girl : MonoBehaviour
{
	public float IdlesoundTimeMin = 2;
	public float IdlesoundTimeMax = 2;
	private float Idlesoundt;
	private PlayerAudio PA;

	// Use this for initialization
	void Start () {
		PA = GetComponent<PlayerAudio>();
		Idlesoundt = Random.Range(IdlesoundTimeMin,IdlesoundTimeMax);
	}
	
	// Update is called once per frame
	void Update () {

		Idlesoundt -=Time.deltaTime;
		if(Idlesoundt <=0)
		{
			if(PA != null)
			{
				PA.SoundSub1 ();
				Idlesoundt = Random.Range(IdlesoundTimeMin,IdlesoundTimeMax);
			}
		}

	}
}
