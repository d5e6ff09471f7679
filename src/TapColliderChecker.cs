/*
 * Checks a newly placed block for overlaps during its first 0.1 seconds. Overlapping another
 * checker, or any object not tagged AI_Cop, destroys it. After that it removes its Rigidbody
 * unless rigidDel is set, makes the collider solid and removes itself.
 */
using UnityEngine;

public class TapColliderChecker : MonoBehaviour {

    Rigidbody rb;
    public bool del = false;
    public bool rigidDel = false;

    float time = 0.1f;

	// Use this for initialization
	void Start () {
        rb = gameObject.GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
        //삭제
        time -= Time.deltaTime;
        if (time <= 0)
        {
            if (!rigidDel)
            {
                Destroy(rb);
            }
            Destroy(GetComponent<TapColliderChecker>());
            GetComponent<BoxCollider>().isTrigger = false;
        }
	}

    void OnTriggerEnter(Collider coll)
    {
        //중복
        if (coll.GetComponent<TapColliderChecker>() != null)
        {
            // When two checkers overlap, the first to run sees the other's del still false, so it
            // marks itself and is destroyed, and the other survives.
            if (coll.GetComponent<TapColliderChecker>().del == false)
            {
                del = true;
                Destroy(gameObject);
            }
        }
        //충돌
        else
        {
            if (coll.tag.Equals("AI_Cop") == false)
            {
                Destroy(gameObject);
            }
        }
    }
}
