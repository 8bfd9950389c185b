using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in's engine state is shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the start's scenes through the stand-in, as the start does.
static class Play {

	public static void Load (string scene) {
		Scenes.Register ();
		Application.LoadLevel (scene);
		Host.Frame ();
	}

	// The Game scene with every tile "normal", started.
	public static GridController Game () {
		Load ("Game");
		GridController grid = Get<GridController> ("GridController");
		grid.tileGenerationWeight = new float[] {100, 0, 0, 0, 0, 0, 0, 0};
		Host.Frame ();
		return grid;
	}

	public static T Get<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static void Click (string name) {
		Host.Click (GameObject.Find (name).transform.position);
	}

	public static void Frames (float seconds) {
		for (float t = 0; t < seconds; t += 1f / 60)
			Host.Frame ();
	}

	public static TileData Put (GridController grid, string type, int x, int y) {
		TileData data = new TileData (type, type == "normal", x, y);
		grid._worldData.setTileData (data);
		grid.refreshGrid ();
		return data;
	}

	// An enemy on a new spawn tile, started.
	public static Enemy Spawn (GridController grid, int x, int y) {
		Get<GameController> ("GameController").spawnEnemy (Put (grid, "enemyspawn", x, y), new Vector2 (1, 1));
		Host.Frame ();
		return Enemies ()[Enemies ().Count - 1];
	}

	public static List<Enemy> Enemies () {
		List<Enemy> enemies = new List<Enemy> ();
		foreach (GameObject g in Host.scene)
			if (g.GetComponent<Enemy> () != null)
				enemies.Add (g.GetComponent<Enemy> ());
		return enemies;
	}

	// The tile object at a view cell, and the names of the art it shows.
	public static TileObject Cell (GridController grid, int x, int y) {
		foreach (Transform child in grid.transform) {
			TileObject tile = child.GetComponent<TileObject> ();
			if (tile.gridPosition.x == x && tile.gridPosition.y == y)
				return tile;
		}
		return null;
	}

	public static List<string> Art (TileObject tile) {
		List<string> names = new List<string> ();
		foreach (Transform child in tile.transform)
			names.Add (child.name);
		return names;
	}
}
