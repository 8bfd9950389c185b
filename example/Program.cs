// The start: does the Unity host's part on the stand-in in stubs/. It loads the Title scene, clicks the
// scene object named on each line of standard input, prints what the screen shows after that click's
// frame, then runs frames for about 1.5 s of game time.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Program {

	// One mark for each of the Game scene's tile types, in their order; lower case where the tile is out.
	const string Marks = ".T#~FIXS";

	static void Main () {
		Scenes.Register ();
		Application.LoadLevel ("Title");
		Host.Frame ();
		Print ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			GameObject target = GameObject.Find (line.Trim ());
			if (target == null) {
				Console.WriteLine ("No object named \"" + line.Trim () + "\" in the scene " + Application.loadedLevelName);
				continue;
			}
			string scene = Application.loadedLevelName;
			Host.Click (target.transform.position);
			Print ();
			for (int i = 0; i < 90; i++)
				Host.Frame ();
			if (scene != Application.loadedLevelName)
				Print ();
		}
	}

	static void Print () {
		Console.WriteLine ("== " + Application.loadedLevelName);
		GameObject title = GameObject.Find ("Title");
		if (title != null)
			Console.WriteLine (title.GetComponent<SpriteRenderer> ().enabled ? "title shown" : "title hidden");
		GameObject gridObject = GameObject.Find ("GridController");
		if (gridObject == null)
			return;
		GridController grid = gridObject.GetComponent<GridController> ();
		char[,] view = new char[9, 9];
		foreach (Transform child in gridObject.transform) {
			TileObject tile = child.GetComponent<TileObject> ();
			char mark = Marks[Array.IndexOf (grid.types, tile.data.type)];
			view[tile.gridPosition.x, tile.gridPosition.y] = tile.data.isOn ? mark : char.ToLower (mark);
		}
		view[4, 4] = '@';
		foreach (GameObject g in Host.scene) {
			if (g.GetComponent<Enemy> () == null || !g.GetComponent<SpriteRenderer> ().enabled)
				continue;
			int x = (int)Math.Round ((g.transform.position.x - gridObject.transform.position.x) / grid.tileWidth);
			int y = (int)Math.Round ((g.transform.position.y - gridObject.transform.position.y) / grid.tileHeight);
			if (x >= 0 && x < 9 && y >= 0 && y < 9)
				view[x, y] = 'E';
		}
		for (int y = 8; y >= 0; y--) {
			string row = "";
			for (int x = 0; x < 9; x++)
				row += view[x, y] == '\0' ? ' ' : view[x, y];
			Console.WriteLine (row);
		}
		Console.WriteLine ("flame: " + GameObject.Find ("FireResourceManager").GetComponent<FireResourceManager> ().amount + ", bar: " + GameObject.Find ("FlameBarFull").transform.localScale.y);
		foreach (Transform child in GameObject.Find ("Canvas").transform)
			Console.WriteLine ("text: " + child.GetComponent<Text> ().text);
		if (GameObject.Find ("GameController").GetComponent<GameController> ().gameOver)
			Console.WriteLine ("game over");
	}
}
