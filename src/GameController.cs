using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Begins the game once the world exists, keeps the enemies and their turns, and ends the game.
/// </summary>
public class GameController : MonoBehaviour {

	public GameObject enemy;
	public bool gameOver;

	private GridController grid;
	private List<Enemy> enemies = new List<Enemy> ();

	// Runs after GridController.Start, so the world data exists.
	void Start () {
		grid = GameObject.Find ("GridController").GetComponent<GridController> ();
		grid.createGrid ();
		// The hero stands on the world tile under view cell (4,4).
		GameObject.Find ("Player").GetComponent<Player> ().tilePosition = new Point (grid.worldIndex.x + 4, grid.worldIndex.y + 4);
	}

	/// <summary>
	/// Called while the world is generated, before the enemy's own Start has run.
	/// </summary>
	public void spawnEnemy(TileData data, Vector2 tileSize){
		GameObject go = Instantiate (enemy, new Vector2 (data.position.x * tileSize.x, data.position.y * tileSize.y), Quaternion.identity) as GameObject;
		Enemy e = go.GetComponent<Enemy> ();
		e.tileData = data;
		e.tilePosition = new Point (data.position.x, data.position.y);
		enemies.Add (e);
	}

	public void TakeTurn(){
		string[] directions = {"up", "right", "down", "left"};
		foreach (Enemy e in enemies) {
			if (e.isStunned) {
				e.remainingLoseTurn--;
				if (e.remainingLoseTurn <= 0)
					e.isStunned = false;
			} else
				e.Movement (directions [UnityEngine.Random.Range (0, directions.Length)]);
			e.transform.position = new Vector2 (grid.transform.position.x + (e.tilePosition.x - grid.worldIndex.x + grid.worldWidth) % grid.worldWidth * grid.tileWidth, grid.transform.position.y + (e.tilePosition.y - grid.worldIndex.y + grid.worldHeight) % grid.worldHeight * grid.tileHeight);
			e.updateVisibility ();
		}
	}

	public bool requestStunEnemy(TileData data){
		foreach (Enemy e in enemies) {
			if (e.tileData == data) {
				e.stun ();
				return true;
			}
		}
		return false;
	}

	public void lose(){
		gameOver = true;
		Debug.Log ("Game Over");
	}
}
