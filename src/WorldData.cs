using UnityEngine;

/// <summary>
/// Fixed-size world grid indexed [x, y].
/// </summary>
public class WorldData{

	//data values for each tile in the world
	private TileData[,] tileData;
	private int _worldWidth;
	private int _worldHeight;

	public WorldData(int worldWidth, int worldHeight){

		_worldWidth = worldWidth;
		_worldHeight = worldHeight;

		tileData = new TileData[_worldWidth, _worldHeight];

	}

	//set tile data at a certain location
	public void setTileData(TileData data){
		// Out-of-range positions are silently ignored.
		if (data.position.x >= 0 && data.position.x < _worldWidth && data.position.y >= 0 && data.position.y < _worldHeight) {
			tileData [data.position.x, data.position.y] = data;
		}
	}

	//retrieve tile data from a specific limit
	public TileData getTileData(Point pos){

		// Returns null out of range or for cells never filled, so callers reading isTraversable
		// must stay in bounds.
		if (pos.x >= 0 && pos.x < _worldWidth && pos.y >= 0 && pos.y < _worldHeight) {
			return tileData [pos.x, pos.y];
		}else
			return null;
	}

}
