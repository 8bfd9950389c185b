using UnityEngine;

/// <summary>
/// Attached to clickable areas around the view; the object's name picks the action.
/// </summary>
public class InteractionController : MonoBehaviour
{
	//variables to store player and game controller
	Player player;
	GameController gc;

	//find the player and gamecontroller in the scene on start up
	void Start ()
	{
		player = GameObject.Find ("Player").GetComponent<Player> ();
		gc = GameObject.Find ("GameController").GetComponent<GameController> ();
	}
	
	void Update ()
	{
	}

	//Meathod to determine attach based on location clicked upon by the mouse
	void OnMouseOver ()
	{
		// Clicks are ignored once the game is over.
		if (Input.GetMouseButtonDown (0) && !gc.gameOver) {
			switch (this.name) {
			case "TopArea":
				Debug.Log ("MOUSE- MOVE UP");
				player.Movement ("up");
				break;
			case "BottomArea":
				Debug.Log ("MOUSE- MOVE DOWN");
				player.Movement ("down");
				break;
			case "LeftArea":
				Debug.Log ("MOUSE- MOVE LEFT");
				player.Movement ("left");
				break;
			case "RightArea":
				Debug.Log ("MOUSE- MOVE RIGHT");
				player.Movement ("right");
				break;
			case "TopTile":		
				Debug.Log ("MOUSE- TILE UP");
				// Tile clicks try an interaction first and move only when nothing was interacted
				// with.
				if (!player.Interaction ("up")) {
					player.Movement ("up");
				}
				break;
			case "BottomTile":
				Debug.Log ("MOUSE- TILE DOWN");
				if (!player.Interaction ("down")) {
					player.Movement ("down");
				}
				break;
			case "LeftTile":
				Debug.Log ("MOUSE- TILE LEFT");
				if (!player.Interaction ("left")) {
					player.Movement ("left");
				}
				break;
			case "RightTile":
				Debug.Log ("MOUSE- TILE RIGHT");
				if (!player.Interaction ("right")) {
					player.Movement ("right");
				}
				break;

			}
		}
	}
}
