/*
 * Writes a repeated, localized "best" caption into its Text and destroys itself once the player
 * has moved more than 7 units past it, in the direction given by GameManager.Axis.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour {

	private GameManager GM;

    public string BestText;

	// Use this for initialization
	void Start () {
        string Space = " - - - - - ";

        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            BestText = "최고기록";
        }
        else
        {
            BestText = "Best";
        }
        // The caption alternates the dash spacer and the label: seven spacers around six labels,
        // e.g. " - - - - - Best - - - - - Best ... - - - - - ".
        GetComponent<UnityEngine.UI.Text>().text = Space + BestText + Space + BestText + Space 
            + BestText + Space + BestText + Space + BestText + Space + BestText + Space;

        GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
        // The Player is looked up every frame, and nothing happens without one. Axis 1 removes the
        // marker when the player is more than 7 above it, Axis -1 when more than 7 below; any
        // other Axis never removes it.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            if (GM.Axis == 1)
            {
                if (GameObject.FindGameObjectWithTag("Player").transform.position.y - transform.position.y > 7)
                {
                    Destroy(gameObject);
                }
            }
            else if (GM.Axis == -1)
            {
                if (GameObject.FindGameObjectWithTag("Player").transform.position.y - transform.position.y < -7)
                {
                    Destroy(gameObject);
                }
            }
        }
	}
}
