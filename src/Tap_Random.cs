/*
 * Turns a grey block into one of four block types on the first Player contact. It plays its sound,
 * picks a random type, sets the matching tag, enables that type's inspector-assigned component and
 * adjusts the Rigidbody.
 */
using UnityEngine;

public class Tap_Random : MonoBehaviour {

    public Tap tap;

    public Tap_Move tap_move;

    public Tap_Slide tap_slide;

    public Tap_Static tap_static;

    /// <summary>
    /// Set on the first player contact, so later collisions change nothing.
    /// </summary>
    bool active;

	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().material.SetColor("_Emission", new Color32(75, 75, 75, 255));
        GetComponent<AudioSource>().volume = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().m_SoundVolume;
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnCollisionEnter(Collision coll)
    {
        if (coll.transform.tag.Equals("Player") && !active)
        {
            active = true;
            GetComponent<AudioSource>().Play();

            // Range(0, 11) gives 0 to 10: 0 to 3 picks Tap (4 in 11), 4 to 6 Tap_Move (3), 7 to 9
            // Tap_Slide (3) and 10 Tap_Static (1).
            int rand = Random.Range(0, 11);

            //TAP
            if (rand <= 3)
            {
                transform.tag = "Tap";

                tap.enabled = true;

                // Tap's Start runs after this method returns, so the 4 to 6 lives and 0.4 s delay
                // are already set when it picks the first colour.
                tap.destroycount = Random.Range(4, 7);
                tap.tapdelaytime = 0.4f;
                 
                GetComponent<Rigidbody>().isKinematic = true;
            }
            else if (rand <= 6)
            {
                transform.tag = "Tap_Move";

                tap_move.enabled = true;

                // Only the moving type stays non-kinematic, and it may now rotate.
                GetComponent<Rigidbody>().freezeRotation = false;
            }
            else if (rand <= 9)
            {
                transform.tag = "Tap_Slide";
                tap_slide.enabled = true;
                GetComponent<Rigidbody>().isKinematic = true;
                // Half the time Right is set, which moves the block toward negative x, at 0.5 to
                // 1.5 units per second.
                if (Random.Range(0, 2) == 0)
                {
                    tap_slide.Right = true;
                }
                tap_slide.Speed = Random.Range(0.5f, 1.5f);
            }
            else
            {
                transform.tag = "Tap_Static";
                tap_static.enabled = true;
                GetComponent<Rigidbody>().isKinematic = true;
            }
        }
    }
}
