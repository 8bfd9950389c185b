using UnityEngine;


/// <summary>
/// Owns the wrapping world data and a fixed gridWidth by gridHeight view whose origin in the world
/// is worldIndex.
/// </summary>
public class GridController : MonoBehaviour {

	//This field is for the tile prefab
	public GameObject tileObject;
	//a list of all the tiles in the game 
	public string[] types;
	//a list of all the tiles that can be walked on
	public bool[] traversable;
	//an array carrying the different tile sprites
	public GameObject[] tileArt;
	//an array carrying the various tiles shown when layer is off
	public GameObject[] tileOffArt;
	//an array holding various non-tile art objects like fire or debris or a vine
	public GameObject[] objectArt;
	//an array holing various non-tile art objects that overlay the board like a the overworld fire
	public GameObject[] objectOffArt;

	public float[] tileGenerationWeight;
	private float[] tileGenerationProbabilityRange;

	//The dimensions of the game grid
	public int worldWidth = 100;
	public int worldHeight = 100;
	public int gridWidth=9;
	public int gridHeight = 9;
	public float tileWidth = 1;
	public float tileHeight=1;

	//this is the array of all the data values for each tile
	public WorldData _worldData;

	private GameController gc;

	private Point _worldIndex;
	public Point worldIndex{
		get{return _worldIndex;}
		// Wraps one step at a time: below zero adds the size, at or past the size resets to 0, so
		// it assumes moves of a single tile.
		set{
			_worldIndex = value;
			if (_worldIndex.x < 0)
				_worldIndex.x += worldWidth;
			else if (_worldIndex.x >= worldWidth)
				_worldIndex.x = 0;
			
			if (_worldIndex.y < 0)
				_worldIndex.y += worldHeight;
			else if (_worldIndex.y >= worldHeight)
				_worldIndex.y = 0;
		}
	}

	// Use this for initialization
	void Start () {
		//the game will start with the player in the bottom left tile
		_worldIndex = new Point ();
		gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		populateTileGenerationProbabilityRanges();
		generateTileData ();
	}

	//create the grid made up of unity tile objects
	public void createGrid(){
		GameObject go;
		TileObject to;
		Vector2 pos;

		for (int i = 0; i < gridWidth; i++) {
			for (int j = 0; j < gridHeight; j++) {
				pos = new Vector2 (transform.position.x + i * tileWidth, transform.position.y + j * tileHeight);
				go = Instantiate (tileObject, pos, Quaternion.identity) as GameObject;
				go.transform.SetParent (transform);
				to = go.GetComponent<TileObject> ();
				to.gridPosition = new Point (i, j);
				to.refresh ();
			}
		}
	}

	public void refreshGrid(){
		foreach (Transform child in transform) {
			// Only tiles spawned from the prefab carry this clone name; other children are
			// skipped.
			if (child.name == "Tile(Clone)") {
				TileObject to = child.GetComponent<TileObject> ();
				to.refresh ();
			}
		}
	}

	/// <summary>
	/// Wraps the target around world edges; e.g. moving left from x = 0 in a 100-wide world checks
	/// x = 99.
	/// </summary>
	public bool requestMove(string direction, Point worldPosition){
		bool successfulMove = false;
		TileData nextTile;
		int x = 0, y = 0;
		switch (direction) {
		case "up":
			x = worldPosition.x;
			y = worldPosition.y + 1;
			if (y >= worldHeight)
				y = 0;
			break;
		case "right":
			x = worldPosition.x + 1;
			y = worldPosition.y;
			if (x >= worldWidth)
				x = 0;
			break;
		case "down":
			x = worldPosition.x;
			y = worldPosition.y - 1;
			if (y < 0)
				y = worldHeight - 1;
			break;
		case "left":
			x = worldPosition.x - 1;
			y = worldPosition.y;
			if (x < 0)
				x = worldWidth - 1;
			break;
		}

		// An unknown direction leaves x and y at 0, so tile (0,0) is checked.
		nextTile = _worldData.getTileData (new Point (x, y));
		if (nextTile.isTraversable) {
			successfulMove = true;
		}

		return successfulMove;
	}

	public TileData getTileData(Point gridPos){ //get TILE DATA FOR A TILE WITHIN THE DATA ARRAY!! :D
		
		// View coordinates are offset by worldIndex and wrapped once; e.g. index 95 plus grid 7
		// gives 102, read as 2.
		Point p = new Point (gridPos.x + _worldIndex.x, gridPos.y + _worldIndex.y);

		if (p.x >= worldWidth)
			p.x -= worldWidth;

		if (p.y >= worldHeight)
			p.y -= worldHeight;

		return _worldData.getTileData (p);
	}
	//generate tile data for each tile in the world
	private void generateTileData(){

		_worldData = null;
		_worldData = new WorldData (worldWidth, worldHeight);

		//x is the width, so this loop generates a column of y tiles, and then starts on the next column
		for (int x = 0; x < worldWidth; x++) {
			
			//now we will generate the y tiles in the column we are on
			for (int y = 0; y < worldHeight; y++) {
				
				//generate a random type of tile to place in the array
				int tileNum = -1;
				// Integer Range excludes the maximum, so rolls are whole numbers 1 to 99; weights
				// are expected to total about 100.
				float probability = UnityEngine.Random.Range (1, 100);

				for (int i = 0; i < types.Length; i++) {
					// A roll in no band leaves that cell null in the world data.
					if (probability >= tileGenerationProbabilityRange [i] && probability < tileGenerationProbabilityRange [i + 1]) {
						tileNum = i;

						TileData data = new TileData(types[tileNum] ,traversable[tileNum],x,y);
						_worldData.setTileData(data);

						// Enemies are spawned as the world is generated, so the game controller
						// must be found before this runs.
						if(data.type=="enemyspawn")
							gc.spawnEnemy(data, new Vector2 (tileWidth,tileHeight));
						break;
					}
				}
					
			}
		}
	}

	/// <summary>
	/// Builds cumulative band bounds; weights 60, 30, 10 give 0, 60, 90, 100.
	/// </summary>
	private void populateTileGenerationProbabilityRanges(){
	
		float prev = 0;
		tileGenerationProbabilityRange = new float[types.Length+1];
		tileGenerationProbabilityRange [0] = prev;
		for (int i = 1; i < tileGenerationProbabilityRange.Length; i++) {
			prev = tileGenerationProbabilityRange [i - 1];
			tileGenerationProbabilityRange [i] = tileGenerationWeight [i - 1] + prev;
		}


		
	}


	// Update is called once per frame
	void Update () {
	
	}
}
