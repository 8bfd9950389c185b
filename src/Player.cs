/*
 * Turns player input into grid moves and interactions. Movement asks the GridController for
 * permission, wraps the tile position around the world edges, recentres the view, then passes the
 * game turn and reports the move to the fire resource manager. Interaction checks the tile beside
 * the player for a switched-on object and otherwise tries to stun an enemy there. Accepted
 * interactions play an action animation, which Update returns to the front-facing idle once a
 * one-second countdown runs out.
 */
using UnityEngine;

public class Player : Character {
	
	GridController gridc;
	GameController gamec;
	FootstepPlayer footstepPlayer;
	Animator anim;
	FireResourceManager frm;
	/// <summary>
	/// Seconds an interact or bash animation holds before Update switches back to Character_Front.
	/// </summary>
	float countdownDelay = 1.0f;
	float returnToIdleCountdown;
	bool doingAction;

	public AudioClip interactFirepit;
	public AudioClip interactTorch;
	public AudioClip interactStun;
	public AudioClip interactTotem;
	public AudioClip hitTree;
	public AudioClip hitRock;
	public AudioClip hitWater;


	void Start() {
		Initialization();
		gridc = GameObject.Find("GridController").GetComponent<GridController>();
		gamec = GameObject.Find("GameController").GetComponent<GameController>();
		footstepPlayer = GameObject.Find("FootstepPlayer").GetComponent<FootstepPlayer>();
		anim = GetComponent<Animator>();
		frm = GameObject.Find("FireResourceManager").GetComponent<FireResourceManager>();

	}

	public GameObject getObjectByMouseClick(){
		GameObject touchedObject = null;

		if (Input.GetMouseButtonDown(0)){
			// A ray with zero direction only reports the collider under the clicked world point.
			RaycastHit2D ray = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			Debug.Log(Camera.main.ScreenToWorldPoint(Input.mousePosition).x + ", " + Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
			if (ray.collider != null){
				touchedObject = ray.collider.collider2D.gameObject;
				Debug.Log(touchedObject.name);
			}
		}
		
		// Null when there was no left click this frame or nothing was under the cursor.
		return touchedObject;
	}
	
	public void Update() {
		// Counts down only while an action animation is showing; Movement clears doingAction so a
		// walking animation is not replaced by the idle one.
		if (doingAction) {
			returnToIdleCountdown -= Time.deltaTime;
			if (returnToIdleCountdown <= 0) {
				doingAction = false;
				anim.Play("Character_Front");
			}
		}
	}

	public void Movement(string direction) {
		Debug.Log("Player movement");
		int x = 0;
		int y = 0;
		// The move is applied only when requestMove accepts it; otherwise the obstacle sound plays
		// and tilePosition stays unchanged.
		if (gridc.requestMove(direction, tilePosition)){
			switch (direction) { 
			case "up":
				x = tilePosition.x;
				y = tilePosition.y + 1;
				// Coordinates wrap around the world: with worldHeight 20, moving up from y 19
				// gives y 0, and moving down from y 0 gives y 19.
				if (y >= gridc.worldHeight) {
					y = 0;
				}
				anim.Play("Character_Back");
				doingAction = false;
				break;
			case "right":
				x = tilePosition.x + 1;
				y = tilePosition.y;
				if (x >= gridc.worldWidth) {
					x = 0;
				}
				anim.Play("Character_Right");
				doingAction = false;
				break;
			case "down":
				x = tilePosition.x;
				y = tilePosition.y - 1;
				if (y < 0) {
					y = gridc.worldHeight - 1;
				}
				anim.Play("Character_Front");
				doingAction = false;
				break;
			case "left":
				x = tilePosition.x - 1;
				y = tilePosition.y;
				if (x < 0) {
					x = gridc.worldWidth - 1;
				}
				anim.Play("Character_Left");
				doingAction = false;
				break;
			}
			tilePosition = new Point(x, y);
			// The view origin sits four tiles below and left of the player, so the player's tile
			// is local cell (4,4); Interaction reads its neighbours on that basis.
			gridc.worldIndex = new Point(x - 4, y - 4);
			gridc.refreshGrid();
			footstepPlayer.playFootsteps();
			// The turn passes and the move is reported only after the position and view index have
			// been updated.
			gamec.TakeTurn();
			frm.doAction ("move");
		} else {
			Debug.Log("Obstacle in the way");
			AudioSource.PlayClipAtPoint(hitTree, gamec.transform.position);
		}
		Debug.Log("World Index: " + gridc.worldIndex.x + ", " + gridc.worldIndex.y);
		Debug.Log("Player Tile Pos: " + tilePosition.x + ", " + tilePosition.y);
	}

	public bool Interaction(string direction) {
		Debug.Log("Player interaction");
		int x = 0;
		int y = 0;
		bool interactionAccepted = false;
		TileData data;
		// Each case reads the neighbour of local cell (4,4) in that direction; an unrecognised
		// direction returns false and changes nothing.
		switch (direction) { 
		case "up":
			x = 4;
			y = 5;
			data = gridc.getTileData(new Point(x,y));
			// Objects take priority: an enemy on the same tile is only tried when no object
			// interaction was accepted.
			interactionAccepted = checkObjectInteraction(data);
			if (interactionAccepted) {
				anim.Play("Character_InteractBack");
				doingAction = true;
				returnToIdleCountdown = countdownDelay;
			} else {
				interactionAccepted = checkEnemyInteraction(data);
				if (interactionAccepted) {
					anim.Play("Character_BashBack");
					doingAction = true;
					// Only a successful bash reports "enemy" here; object reports happen inside
					// checkObjectInteraction.
					frm.doAction("enemy");
					returnToIdleCountdown = countdownDelay;
				}
			}
			break;
		case "right":
			x = 5;
			y = 4;
			data = gridc.getTileData(new Point(x,y));
			interactionAccepted = checkObjectInteraction(data);
			if (interactionAccepted) {
				anim.Play("Character_InteractRight");
				doingAction = true;
				returnToIdleCountdown = countdownDelay;
			} else {
				interactionAccepted = checkEnemyInteraction(data);
				if (interactionAccepted) {
					anim.Play("Character_BashRight");
					doingAction = true;
					frm.doAction("enemy");
					returnToIdleCountdown = countdownDelay;
				}
			}
			break;
		case "down":
			x = 4;
			y = 3;
			data = gridc.getTileData(new Point(x,y));
			interactionAccepted = checkObjectInteraction(data);
			if (interactionAccepted) {
				anim.Play("Character_InteractFront");
				doingAction = true;
				returnToIdleCountdown = countdownDelay;
			} else {
				interactionAccepted = checkEnemyInteraction(data);
				if (interactionAccepted) {
					anim.Play("Character_BashFront");
					doingAction = true;
					frm.doAction("enemy");
					returnToIdleCountdown = countdownDelay;
				}
			}
			break;
		case "left":
			x = 3;
			y = 4;
			data = gridc.getTileData(new Point(x,y));
			interactionAccepted = checkObjectInteraction(data);
			if (interactionAccepted) {
				anim.Play("Character_InteractLeft");
				doingAction = true;
				returnToIdleCountdown = countdownDelay;
			} else {
				interactionAccepted = checkEnemyInteraction(data);
				if (interactionAccepted) {
					anim.Play("Character_BashLeft");
					doingAction = true;
					frm.doAction("enemy");
					returnToIdleCountdown = countdownDelay;
				}
			}
			break;
		}
		// The grid is redrawn only when something changed, such as an object being switched off.
		if (interactionAccepted) {
			gridc.refreshGrid();
		}
		return interactionAccepted;
	}

	bool checkObjectInteraction(TileData data) {
		bool objectInteractionAccepted = false;
		// A switched-off object or a type other than firepit, torch or totem returns false with no
		// effect.
		if (data.isOn) {
			if (data.type == "firepit") {
				data.setOff ();
				frm.doAction(data.type);
				AudioSource.PlayClipAtPoint(interactFirepit, gamec.transform.position);
				objectInteractionAccepted = true;
			} else if (data.type == "torch") {
				data.setOff ();
				frm.doAction(data.type);
				AudioSource.PlayClipAtPoint(interactTorch, gamec.transform.position);
				objectInteractionAccepted = true;
			} else if (data.type == "totem") {
				data.setOff ();
				AudioSource.PlayClipAtPoint(interactTotem, gamec.transform.position);
				gamec.lose();
				objectInteractionAccepted = true;
			}
		}
		return objectInteractionAccepted;
	}

	bool checkEnemyInteraction(TileData data) {
		// Whether a stun succeeds, and what it does, is decided entirely by GameController.
		return gamec.requestStunEnemy(data);
	}
}
