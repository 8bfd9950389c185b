/*
 * Checks the game's scripts by building the example scenes through Play and stepping Host frame by
 * frame, clicking at the centres of the named click areas. Play.Game makes every world cell normal
 * and Play.Put sets single tiles, so each test fixes what surrounds the hero. World coordinates
 * run from 0 to 99 and wrap, and view cell (0,0) shows the world cell at grid.worldIndex.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {

	/// <summary>
	/// A tuple lets assertions compare the coordinates as values, whatever equality Point has.
	/// </summary>
	static (int, int) At (Point p) {
		return (p.x, p.y);
	}

	[Fact]
	public void TitleClickFadesOutAndLoadsTheGame () {
		// The particle clones appear a frame after the click. 0.6 s outlasts their 0.5 s life but
		// not the scene change. The frame after the load starts the grid, with one tile per view
		// cell: 9 × 9 = 81.
		Play.Load ("Title");
		Play.Click ("Title");
		Assert.False (Play.Get<SpriteRenderer> ("Title").enabled);
		Assert.True (Play.Get<AudioSource> ("Title").isPlaying);
		Host.Frame ();
		Assert.Equal ("Fade", Play.Get<Renderer> ("Fade(Clone)").sortingLayerName);
		Assert.Equal ("Fade", Play.Get<Renderer> ("FlameBurstStart(Clone)").sortingLayerName);
		Play.Frames (0.6f);
		Assert.Null (GameObject.Find ("Fade(Clone)"));
		Assert.Null (GameObject.Find ("FlameBurstStart(Clone)"));
		Assert.Equal ("Title", Application.loadedLevelName);
		Play.Frames (0.5f);
		Assert.Equal ("Game", Application.loadedLevelName);
		Host.Frame ();
		Assert.Equal (81, GameObject.Find ("GridController").transform.Cast<Transform> ().Count ());
	}

	[Fact]
	public void WorldHoldsEveryCellAndAnEnemyOnEachSpawn () {
		// Each enemyspawn cell must be held by an enemy with that same TileData object, and the
		// enemies must match the spawn cells in number.
		Play.Load ("Game");
		Host.Frame ();
		GridController grid = Play.Get<GridController> ("GridController");
		List<Enemy> enemies = Play.Enemies ();
		int spawns = 0;
		for (int x = 0; x < 100; x++)
			for (int y = 0; y < 100; y++) {
				TileData data = grid._worldData.getTileData (new Point (x, y));
				Assert.Contains (data.type, grid.types);
				if (data.type == "enemyspawn") {
					spawns++;
					Assert.Contains (enemies, e => e.tileData == data);
				}
			}
		Assert.Equal (spawns, enemies.Count);
	}

	[Fact]
	public void WorldTypesFollowTheirWeights () {
		Play.Load ("Game");
		GridController grid = Play.Get<GridController> ("GridController");
		// These weights are set before the frame that starts the grid, so generation uses them.
		grid.tileGenerationWeight = new float[] {0, 50, 50, 0, 0, 0, 0, 0};
		Host.Frame ();
		HashSet<string> types = new HashSet<string> ();
		for (int x = 0; x < 100; x++)
			for (int y = 0; y < 100; y++)
				types.Add (grid._worldData.getTileData (new Point (x, y)).type);
		Assert.Equal (new HashSet<string> {"tree", "rock"}, types);
	}

	[Fact]
	public void ViewShowsTheWorldUnderItAcrossTheEdge () {
		GridController grid = Play.Game ();
		TileData torch = Play.Put (grid, "torch", 99, 0);
		// Moving left turns worldIndex.x from 0 to 99, so view cell (0,0) shows world (99,0) and
		// cell (1,0) shows world (0,0).
		Play.Click ("LeftArea");
		Assert.Same (torch, Play.Cell (grid, 0, 0).data);
		Assert.Equal (new List<string> {"torch object(Clone)", "torch(Clone)"}, Play.Art (Play.Cell (grid, 0, 0)));
		Assert.Equal (new List<string> {"normal(Clone)"}, Play.Art (Play.Cell (grid, 1, 0)));
	}

	[Fact]
	public void MoveFollowsWithTheViewAndABlockedMoveChangesNothing () {
		GridController grid = Play.Game ();
		Player player = Play.Get<Player> ("Player");
		FireResourceManager flame = Play.Get<FireResourceManager> ("FireResourceManager");
		Play.Click ("TopArea");
		Assert.Equal ((4, 5), At (player.tilePosition));
		Assert.Equal ((0, 1), At (grid.worldIndex));
		Assert.True (Play.Get<AudioSource> ("FootstepPlayer").isPlaying);
		Assert.Equal (99, flame.amount);
		// World (4,6) is right above the hero at (4,5), so the next move is blocked and costs
		// nothing.
		Play.Put (grid, "rock", 4, 6);
		Play.Click ("TopArea");
		Assert.Equal ((4, 5), At (player.tilePosition));
		Assert.Equal ((0, 1), At (grid.worldIndex));
		Assert.Equal (99, flame.amount);
	}

	[Fact]
	public void MovesWrapAtTheWorldsEdges () {
		GridController grid = Play.Game ();
		Player player = Play.Get<Player> ("Player");
		// Five steps left and down take the hero from 4 to 99, and the view corner from 0 to 95,
		// on both axes.
		for (int i = 0; i < 5; i++) {
			Play.Click ("LeftArea");
			Play.Click ("BottomArea");
		}
		Assert.Equal ((99, 99), At (player.tilePosition));
		Assert.Equal ((95, 95), At (grid.worldIndex));
		Play.Click ("RightArea");
		Play.Click ("TopArea");
		Assert.Equal ((0, 0), At (player.tilePosition));
		Assert.Equal ((96, 96), At (grid.worldIndex));
		// A rock at (99,0) blocks the step left from (0,0) across the edge.
		Play.Put (grid, "rock", 99, 0);
		Play.Click ("LeftArea");
		Assert.Equal ((0, 0), At (player.tilePosition));
	}

	[Fact]
	public void TileClicksPutOutFireStunEnemiesEndOnATotemAndOtherwiseMove () {
		GridController grid = Play.Game ();
		Player player = Play.Get<Player> ("Player");
		FireResourceManager flame = Play.Get<FireResourceManager> ("FireResourceManager");
		flame.amount = 50;
		// Tile clicks act on the world cell beside the hero. Putting out the firepit adds 20 (50
		// to 70), the cold firepit gives nothing, and the stun costs 5 (70 to 65). After the step
		// to (3,4), the totem at (4,4) is the right-hand tile.
		TileData firepit = Play.Put (grid, "firepit", 4, 5);
		Play.Click ("TopTile");
		Assert.False (firepit.isOn);
		Assert.Equal (70, flame.amount);
		Assert.Equal (new List<string> {"firepit object out(Clone)", "firepit out(Clone)"}, Play.Art (Play.Cell (grid, 4, 5)));
		Play.Click ("TopTile");
		Assert.Equal ((4, 4), At (player.tilePosition));
		Assert.Equal (70, flame.amount);
		Enemy enemy = Play.Spawn (grid, 4, 3);
		Play.Click ("BottomTile");
		Assert.True (enemy.isStunned);
		Assert.Equal (65, flame.amount);
		Play.Click ("LeftTile");
		Assert.Equal ((3, 4), At (player.tilePosition));
		TileData totem = Play.Put (grid, "totem", 4, 4);
		Play.Click ("RightTile");
		Assert.False (totem.isOn);
		Assert.True (Play.Get<GameController> ("GameController").gameOver);
	}

	[Fact]
	public void EnemiesStepAfterEachMoveHoldingTheirTileAndShowOnlyInTheView () {
		GridController grid = Play.Game ();
		// After the player's move, the near enemy has taken one step onto a normal cell. With
		// worldIndex at (0,1), it shows one view row below its world row, while (50,50) lies
		// outside the view.
		Enemy near = Play.Spawn (grid, 2, 2);
		Enemy far = Play.Spawn (grid, 50, 50);
		TileData first = near.tileData;
		Play.Click ("TopArea");
		Assert.Equal (1, System.Math.Abs (near.tilePosition.x - 2) + System.Math.Abs (near.tilePosition.y - 2));
		Assert.True (first.isTraversable);
		Assert.False (near.tileData.isTraversable);
		Assert.Equal (new Vector3 (near.tilePosition.x, near.tilePosition.y - 1, 0), near.transform.position);
		Assert.True (near.GetComponent<SpriteRenderer> ().enabled);
		Assert.False (far.GetComponent<SpriteRenderer> ().enabled);
		// Two steps down wrap the view to row 99, with the held enemy still in it.
		near.stun ();
		Play.Click ("BottomArea");
		Play.Click ("BottomArea");
		Assert.Equal (99, grid.worldIndex.y);
		// Here the view row is (y − 99 + 100) % 100 = y + 1, by GameController.TakeTurn's formula.
		Assert.Equal (new Vector3 (near.tilePosition.x, near.tilePosition.y + 1, 0), near.transform.position);
		Assert.True (near.GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void EnemyStepsWrapAndKeepTheTilesInPlace () {
		GridController grid = Play.Game ();
		Enemy enemy = Play.Spawn (grid, 99, 50);
		TileData first = enemy.tileData;
		// Movement is called directly, with no turn or frame. Whichever cell the enemy stands on
		// is unwalkable, and stepping back restores its first TileData at (99,50).
		Assert.True (enemy.Movement ("right"));
		Assert.Equal ((0, 50), At (enemy.tilePosition));
		Assert.False (grid._worldData.getTileData (new Point (0, 50)).isTraversable);
		Assert.True (enemy.Movement ("left"));
		Assert.Equal ((99, 50), At (enemy.tilePosition));
		Assert.Same (first, enemy.tileData);
		Assert.Equal ((99, 50), At (first.position));
		Assert.False (first.isTraversable);
		Assert.True (grid._worldData.getTileData (new Point (0, 50)).isTraversable);
	}

	[Fact]
	public void StunnedEnemyLosesItsTurns () {
		GridController grid = Play.Game ();
		Enemy enemy = Play.Spawn (grid, 2, 2);
		enemy.stun ();
		// Alternating up and down keeps the hero near its start while each move spends one lost
		// turn.
		for (int i = 0; i < enemy.numberOfTurnsLostWhenStunned; i++) {
			Play.Click (i % 2 == 0 ? "TopArea" : "BottomArea");
			Assert.Equal ((2, 2), At (enemy.tilePosition));
		}
		Assert.False (enemy.isStunned);
		Play.Click ("RightArea");
		Assert.NotEqual ((2, 2), At (enemy.tilePosition));
	}

	[Fact]
	public void FlameFollowsEachActionUpTo100AndIsLostAtZero () {
		GridController grid = Play.Game ();
		FireResourceManager flame = Play.Get<FireResourceManager> ("FireResourceManager");
		Transform bar = GameObject.Find ("FlameBarFull").transform;
		Transform marker = GameObject.Find ("FlameMarker").transform;
		Play.Click ("TopArea");
		Assert.Equal (99, flame.amount);
		Assert.Equal (99, bar.localScale.y);
		// The marker sits at 8 × amount / 100, which is 7.92 at 99; the firepit's 20 then stop at
		// the cap of 100.
		Assert.Equal (8 * 0.99f, marker.position.y, 4);
		Play.Put (grid, "firepit", 4, 6);
		Play.Click ("TopTile");
		Assert.Equal (100, flame.amount);
		Assert.Equal (100, bar.localScale.y);
		Assert.Equal (8, marker.position.y, 4);
		// A one-flame move from 1 leaves 0, which ends the game.
		flame.amount = 1;
		Play.Click ("RightArea");
		Assert.True (Play.Get<GameController> ("GameController").gameOver);
	}

	[Fact]
	public void GainsRiseGreenAndCostsSinkRedThenGo () {
		GridController grid = Play.Game ();
		Play.Put (grid, "firepit", 4, 5);
		Play.Click ("TopTile");
		Play.Click ("RightArea");
		List<Text> texts = new List<Text> ();
		foreach (Transform child in GameObject.Find ("Canvas").transform)
			texts.Add (child.GetComponent<Text> ());
		// Canvas keeps the texts in the order they were made: the firepit's gain, then the move's
		// cost.
		Assert.Equal ("+20", texts[0].text);
		Assert.Equal (new Color (0, 1, 0), texts[0].color);
		Assert.Equal ("-1", texts[1].text);
		Assert.Equal (new Color (1, 0.098f, 0.098f), texts[1].color);
		float gain = texts[0].transform.position.y, cost = texts[1].transform.position.y;
		Host.Frame ();
		Assert.True (texts[0].transform.position.y > gain);
		Assert.True (texts[1].transform.position.y < cost);
		Play.Frames (1.05f);
		Assert.Empty (GameObject.Find ("Canvas").transform);
	}

	[Fact]
	public void EachMovePlaysItsStepsApartNeverTheSameClipTwice () {
		Play.Game ();
		FootstepPlayer footsteps = Play.Get<FootstepPlayer> ("FootstepPlayer");
		AudioSource source = Play.Get<AudioSource> ("FootstepPlayer");
		for (int move = 0; move < 5; move++) {
			Play.Click (move % 2 == 0 ? "TopArea" : "BottomArea");
			int played = 1;
			AudioClip clip = source.clip;
			float at = Time.time;
			for (int i = 0; i < 60; i++) {
				Host.Frame ();
				// A new clip marks a step, and the same clip twice in a row would not count. So
				// numOfStepsPerPlay changes per move also show that each step differs from the
				// last, and each must come playDelay apart within 0.02 s.
				if (source.clip != clip) {
					played++;
					clip = source.clip;
					Assert.InRange (Time.time - at, footsteps.playDelay - 0.02f, footsteps.playDelay + 0.02f);
					at = Time.time;
				}
			}
			Assert.Equal (footsteps.numOfStepsPerPlay, played);
		}
	}

	[Fact]
	public void ClicksDoNothingOnceTheGameIsLost () {
		GridController grid = Play.Game ();
		Play.Get<GameController> ("GameController").lose ();
		Play.Click ("TopArea");
		Assert.Equal ((4, 4), At (Play.Get<Player> ("Player").tilePosition));
		Assert.Equal (100, Play.Get<FireResourceManager> ("FireResourceManager").amount);
	}

	/// <summary>
	/// Update runs after Start in the same frame, so a Picker added before a click sees that click.
	/// </summary>
	class Picker : MonoBehaviour {
		public GameObject picked;
		void Update () {
			picked = GameObject.Find ("Player").GetComponent<Player> ().getObjectByMouseClick ();
		}
	}

	[Fact]
	public void ClickPicksTheObjectUnderTheCursorOnItsFrameOnly () {
		Play.Game ();
		Picker picker = new GameObject ("Picker").AddComponent<Picker> ();
		Play.Click ("TopArea");
		Assert.Same (GameObject.Find ("TopArea"), picker.picked);
		// Input.down lasts one frame, and the hero's cell (4,4) lies inside no click area, so both
		// cases give null.
		Host.Frame ();
		Assert.Null (picker.picked);
		Host.Click (new Vector3 (4, 4, 0));
		Assert.Null (picker.picked);
	}

	[Fact]
	public void LoadArtSpawnsTheArtAtTheCharacter () {
		Play.Game ();
		Player player = Play.Get<Player> ("Player");
		player.charArt = Host.Prefab ("Hero art");
		// The clone, named with (Clone), must stand at the hero's position.
		player.loadArt ();
		Assert.Equal (player.transform.position, GameObject.Find ("Hero art(Clone)").transform.position);
	}
}
