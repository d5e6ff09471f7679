/*
 * Runs a horizontal character picker built from the colon-separated "MyCharacter" list. Start
 * slides the row so the current "Player" entry sits at x 0 and instantiates it with its two
 * neighbours as display-only models. Left and Right are debounced by buttontime and call PickMove.
 * PickMove changes position and spawns the next model beyond the new neighbour, while Update
 * slides the row toward x = position. Select plays a sound and loads "Main" after a 0.3 s delay.
 */
using UnityEngine;

public class CharPick : MonoBehaviour {

	string[] s;
	int position;
	int count;

	float limit = 0.3f;
	float buttontime;

	bool restart;

	public AudioClip move;
	public AudioClip select;

	AudioSource AS;

	// Use this for initialization
	void Start () {
		AS = GetComponent<AudioSource>();
		AS.volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
		string chars = PlayerPrefs.GetString("MyCharacter");
		Debug.Log(chars);
		// A leading colon is dropped so the first entry is not empty.
		if (chars.StartsWith(":")) {
			s  = chars.Substring(1).Split(':');
		} else {
			s  = chars.Split(':');
		}

		string current = PlayerPrefs.GetString("Player");

		// Count is the last entry's index, e.g. "A:B:C" gives three parts and count 2.
		count = s.Length-1;

		int cnt = 0;
		// The last entry is not compared: if no earlier one is the current player, cnt ends at
		// count and the picker starts at the last listed entry.
		for (int i=0; i<count; i++) {
			if (s[i] == current) {
				break;
			}
			cnt++;
		}

		// The row's x is the negated index of the centred entry. Index 2 gives x -2, so that entry
		// lands at world x 0.
		position = -cnt;

		transform.position = new Vector3(position,0,0);

		// Each preview has PlayerManager disabled and "Land" set so it stands idle. "PaperMan"
		// models get a 90 degree turn instead of 180.
		GameObject g = Instantiate(Resources.Load(current),new Vector3(0,0.5f,0),Quaternion.identity) as GameObject;
		g.transform.parent = transform;
		if ( g.GetComponent<PlayerManager>().Name.Equals("PaperMan")) {
			g.transform.rotation = Quaternion.Euler(new Vector3(0,90,0));
		} else {
			g.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
		}
		g.GetComponent<PlayerManager>().enabled = false;
		g.GetComponent<Animator>().SetBool("Land", true);

		// A left neighbour exists only when the current index is at least 1.
		if (Mathf.Abs(position)-1>=0) {
		GameObject g2 = Instantiate(Resources.Load(s[Mathf.Abs(position)-1]),new Vector3(-1,1f,0),Quaternion.identity) as GameObject;
		g2.transform.parent = transform;
		if ( g2.GetComponent<PlayerManager>().Name.Equals("PaperMan")) {
			g2.transform.rotation = Quaternion.Euler(new Vector3(0,90,0));
		} else {
			g2.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
		}
		g2.GetComponent<PlayerManager>().enabled = false;
		g2.GetComponent<Animator>().SetBool("Land", true);
		}

		if (Mathf.Abs(position)+1<=count) {
		GameObject g3 = Instantiate(Resources.Load(s[Mathf.Abs(position)+1]),new Vector3(1,1f,0),Quaternion.identity) as GameObject;
		g3.transform.parent = transform;
		if ( g3.GetComponent<PlayerManager>().Name.Equals("PaperMan")) {
			g3.transform.rotation = Quaternion.Euler(new Vector3(0,90,0));
		} else {
			g3.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
		}
		g3.GetComponent<PlayerManager>().enabled = false;
		g3.GetComponent<Animator>().SetBool("Land", true);
		}

	}

	public void PickMove(bool left) {
		AS.PlayOneShot(move);
		// Moving left advances to the next index until the last one (count). At index 2, position
		// becomes -3. The model for index 4 spawns at world x 2 and, once the row slides 1 to the
		// left, ends beside the new centre at x 1.
		if (left) {
			if (Mathf.Abs(position) < count) {
				position = position-1;
				if (Mathf.Abs(position)+1<=count) {
				GameObject g3 = Instantiate(Resources.Load(s[Mathf.Abs(position)+1]),new Vector3(2,1f,0),Quaternion.identity) as GameObject;
				g3.transform.parent = transform;
				if ( g3.GetComponent<PlayerManager>().Name.Equals("PaperMan")) {
					g3.transform.rotation = Quaternion.Euler(new Vector3(0,90,0));
				} else {
					g3.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
				}
				g3.GetComponent<PlayerManager>().enabled = false; 
				g3.GetComponent<Animator>().SetBool("Land", true);
				}
			}
		} else {
			// Moving right goes back toward index 0, and position never rises above 0. The model
			// for the earlier neighbour is spawned at x -2 and ends at -1 after the slide.
			if (position < 0) {
				position = position+1;

				if (Mathf.Abs(position)-1>=0) {
				GameObject g2 = Instantiate(Resources.Load(s[Mathf.Abs(position)-1]),new Vector3(-2,1f,0),Quaternion.identity) as GameObject;
				g2.transform.parent = transform;
				if ( g2.GetComponent<PlayerManager>().Name.Equals("PaperMan")) {
					g2.transform.rotation = Quaternion.Euler(new Vector3(0,90,0));
				} else {
					g2.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
				}
				g2.GetComponent<PlayerManager>().enabled = false;
				g2.GetComponent<Animator>().SetBool("Land", true);
				}

			}
		}

		// Blocks further Left and Right presses for 0.15 s.
		buttontime = 0.15f;
	}
	
	// Update is called once per frame
	void Update () {
		if (restart) {
			limit-=Time.deltaTime;
			if (limit <= 0) {
				Application.LoadLevel("Main");
			}
		}
		// Slides at 6 units per second, so one step of 1 takes about 0.17 s.
		if (transform.position.x != position) {
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(position,0,0), 6 * Time.deltaTime);
		}

		if (buttontime>0) {
			buttontime -=Time.deltaTime;
		}

	}

	public void Left() {
		if (buttontime<=0) {
			PickMove(true);
		}
	}

	public void Right() {
		if (buttontime<=0) {
			PickMove(false);
		}
	}

	public void Select() {
		AS.PlayOneShot(select);
		restart = true;
	}
}
