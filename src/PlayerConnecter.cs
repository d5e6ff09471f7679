/*
 * Forwards UI input to the player: Update keeps looking up the Player-tagged object until one
 * exists, and the jump and move handlers call its PlayerManager, ignoring input while none is
 * found.
 */
using UnityEngine;

public class PlayerConnecter : MonoBehaviour {

	private GameObject Player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Player == null)
		{
			Player = GameObject.FindGameObjectWithTag("Player");
		}
	}

	public void OnJump()
	{
		if(Player != null)
		{
			Player.GetComponent<PlayerManager>().Jump();
		}
	}

	public void MoveLeft()
	{
		OnMove(new Vector2(-1f,0f));
	}

	public void MoveRight()
	{
		OnMove(new Vector2(1f,0f));
	}

	public void OnMove(Vector2 move)
	{
		if(Player != null)
		{
			Player.GetComponent<PlayerManager>().Move(move);
		}
	}
}
