using UnityEngine;

public class StartLand : MonoBehaviour {
    GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The lookup repeats until a player exists, and this tile is removed once the player is
        // more than 7 units above it.
        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
        }
        else
        {
            if (Player.transform.position.y - transform.position.y > 7)
            {
                Destroy(gameObject);
            }
        }
	}
}
