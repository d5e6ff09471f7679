/*
 * In the Main scene, throws a grenade every 3 to 7 seconds, at random. Each one spawns just ahead
 * of and above the soldier, under the Map object, with a random forward and upward velocity.
 */
using UnityEngine;

public class Soldier : MonoBehaviour {

    public GameObject granede;
    bool Game;
    float time = 5;

	// Use this for initialization
	void Start () {
        // The first delay is also random, replacing the initial 5.
        time = Random.Range(3f, 7f);

        Game = Application.loadedLevelName.Equals("Main");

	}
	
	// Update is called once per frame
	void Update () {
        if (Game)
        {
            time = time - Time.deltaTime;
            if (time <= 0)
            {
                GetComponent<PlayerAudio>().SoundSub1();
                time = Random.Range(3f, 7f);
                // The x offset is a fifth of forward.x, so a soldier facing +x spawns the grenade
                // 0.2 units ahead; z is forced to 0.
                GameObject thrown = Instantiate(granede, new Vector3(transform.position.x + (transform.forward.x / 5), transform.position.y + 0.5f, 0), Quaternion.identity) as GameObject;
                thrown.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;
                // VelocityChange ignores mass: 1 to 3 along forward.x and 2 to 4 upward.
                thrown.GetComponent<Rigidbody>().AddForce(new Vector3(transform.forward.x * Random.Range(1f, 3f), Random.Range(2f, 4f), 0), ForceMode.VelocityChange);
            }
        }
	}
}
