// The start's scenes: what Unity would load from the scene files, built on the stand-in in stubs/,
// with the scripts' inspector values and blank placeholder art.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Host.Frame calls the builder for the pending name after clearing the scene, so this must run
	/// before the first load's frame ends; a second call just overwrites both entries.
	/// </summary>
	public static void Register () {
		Host.scenes["Title"] = Title;
		Host.scenes["Game"] = Game;
	}

	/// <summary>
	/// The two particle prefabs stay out of the scene until something instantiates them.
	/// </summary>
	static void Title () {
		GameObject title = new GameObject ("Title");
		title.AddComponent<SpriteRenderer> ();
		title.AddComponent<AudioSource> ().clip = Clip ("Title sound", 1);
		NextScene next = title.AddComponent<NextScene> ();
		next.Fade = Particles ("Fade");
		next.FlameBurstStart = Particles ("FlameBurstStart");
	}

	// Start runs in this order, as the project's script execution order would have it: the grid's
	// world exists before the game controller begins.
	static void Game () {
		// ScreenToWorldPoint returns its input, so a mouse position arrives as a world point.
		Place (new GameObject ("Main Camera"), 4, 4).AddComponent<Camera> ();

		GridController grid = new GameObject ("GridController").AddComponent<GridController> ();
		grid.tileObject = Host.Prefab ("Tile");
		grid.tileObject.AddComponent<TileObject> ();
		// The arrays run parallel by type, in the order of Program's Marks; only normal is
		// walkable, and the weights add up to 100.
		grid.types = new string[] {"normal", "tree", "rock", "water", "firepit", "torch", "totem", "enemyspawn"};
		grid.traversable = new bool[] {true, false, false, false, false, false, false, false};
		grid.tileGenerationWeight = new float[] {70, 10, 5, 5, 3, 3, 1, 3};
		grid.tileArt = new GameObject[8];
		grid.tileOffArt = new GameObject[8];
		grid.objectArt = new GameObject[8];
		grid.objectOffArt = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			grid.tileArt[i] = Art (grid.types[i]);
			grid.tileOffArt[i] = Art (grid.types[i] + " out");
			// Only firepit, torch and totem get object art; the other object-art slots stay null.
			if (i >= 4 && i <= 6) {
				grid.objectArt[i] = Art (grid.types[i] + " object");
				grid.objectOffArt[i] = Art (grid.types[i] + " object out");
			}
		}

		// The enemy is a prefab outside the scene, so it is never started itself; spawnEnemy
		// instantiates a clone of it for each spawn it is given.
		GameObject enemy = Art ("Enemy");
		enemy.AddComponent<Animator> ();
		enemy.AddComponent<Enemy> ();
		new GameObject ("GameController").AddComponent<GameController> ().enemy = enemy;

		// The middle of the 9 by 9 view; GameController.Start gives the hero the world cell under
		// it.
		GameObject hero = Place (new GameObject ("Player"), 4, 4);
		hero.AddComponent<Animator> ();
		Player player = hero.AddComponent<Player> ();
		player.interactFirepit = Clip ("Firepit", 0.5f);
		player.interactTorch = Clip ("Torch", 0.5f);
		player.interactStun = Clip ("Stun", 0.5f);
		player.interactTotem = Clip ("Totem", 0.5f);
		player.hitTree = Clip ("Hit tree", 0.3f);
		player.hitRock = Clip ("Hit rock", 0.3f);
		player.hitWater = Clip ("Hit water", 0.3f);

		GameObject steps = new GameObject ("FootstepPlayer");
		steps.AddComponent<AudioSource> ();
		FootstepPlayer footsteps = steps.AddComponent<FootstepPlayer> ();
		footsteps.clips = new AudioClip[] {Clip ("Step 1", 0.2f), Clip ("Step 2", 0.2f), Clip ("Step 3", 0.2f)};
		footsteps.numOfStepsPerPlay = 3;
		footsteps.playDelay = 0.25f;

		FireResourceManager flame = new GameObject ("FireResourceManager").AddComponent<FireResourceManager> ();
		// Positive costs add flame and negative ones take it: from 100, a move leaves 99.
		flame.firepitCost = 20;
		flame.torchCost = 10;
		flame.moveCost = -1;
		flame.enemyStunCost = -5;

		GameObject text = Host.Prefab ("TextFeedback");
		text.AddComponent<Text> ();
		text.AddComponent<TextFeedback> ().speed = 0.02f;
		Place (new GameObject ("TextFeedbackController"), 4, 5).AddComponent<TextFeedbackController> ().textFeedback = text;
		new GameObject ("Canvas").AddComponent<Canvas> ();

		GameObject marker = Place (new GameObject ("FlameMarker"), 10, 0);
		GameObject bar = Place (new GameObject ("FlameBarFull"), 10, 0);
		RectTransform rect = bar.AddComponent<RectTransform> ();
		// A height of 8 and a y scale of 100 stand for a full flame; the tests expect the scale to
		// equal the amount, 99 after one move.
		rect.sizeDelta = new Vector2 (1, 8);
		rect.localScale = new Vector3 (1, 100, 1);
		bar.AddComponent<FlameBarMeter> ().FlameMarker = marker;

		// Clickable areas around the hero at view cell (4,4): the four tiles next to it, and beyond them.
		Area ("TopTile", 4, 5, 1, 1);
		Area ("BottomTile", 4, 3, 1, 1);
		Area ("LeftTile", 3, 4, 1, 1);
		Area ("RightTile", 5, 4, 1, 1);
		// Collider edges count as inside, so TopArea spans y 5.5 to 8.5 and only touches TopTile
		// at y 5.5. A click at any area's centre hits that area alone, and a click at the hero's
		// (4,4) hits none.
		Area ("TopArea", 4, 7, 9, 3);
		Area ("BottomArea", 4, 1, 9, 3);
		Area ("LeftArea", 1, 4, 3, 3);
		Area ("RightArea", 7, 4, 3, 3);
	}

	/// <summary>
	/// Returns the same object, so a component can be added in one expression.
	/// </summary>
	static GameObject Place (GameObject g, float x, float y) {
		g.transform.position = new Vector2 (x, y);
		return g;
	}

	static void Area (string name, float x, float y, float width, float height) {
		GameObject area = Place (new GameObject (name), x, y);
		// Host.Frame sends OnMouseOver to this object's scripts in any frame the mouse lies inside
		// the box.
		area.AddComponent<Collider2D> ().size = new Vector2 (width, height);
		area.AddComponent<InteractionController> ();
	}

	// Blank placeholder art: a sprite renderer with no sprite.
	static GameObject Art (string name) {
		GameObject art = Host.Prefab (name);
		art.AddComponent<SpriteRenderer> ();
		return art;
	}

	/// <summary>
	/// AudioSource.isPlaying counts a clip as playing until this length has passed since Play.
	/// </summary>
	static AudioClip Clip (string name, float length) {
		AudioClip clip = new AudioClip ();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	static GameObject Particles (string name) {
		GameObject particles = Host.Prefab (name);
		// IsAlive turns false 0.5 s after the clone is made, since Instantiate stamps each copied
		// component with the time it is added.
		particles.AddComponent<ParticleSystem> ().duration = 0.5f;
		particles.AddComponent<Renderer> ();
		particles.AddComponent<ParticleSorting> ();
		particles.AddComponent<ParticleDestroyer> ();
		return particles;
	}
}
