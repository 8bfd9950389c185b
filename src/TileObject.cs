/*
 * Draws one visible grid cell: refresh destroys the previous art, reads the cell's TileData from
 * the GridController at gridPosition, and instantiates the matching tile and object prefabs as
 * children of this tile so they move with it.
 */
using UnityEngine;

public class TileObject : MonoBehaviour 
{
	TileData _data;
	
	public TileData data 
	{ 
		get { return _data; }
		set { _data = value; }
	}

	GameObject tileArt;
	GameObject objectOnTile;
	Point _gridPosition;

	public Point gridPosition
	{
		get {return _gridPosition;}
		set {_gridPosition = value;}
	}

	GridController _grid;
	
	void Awake () 
	{
		// Awake runs before any Start, so the grid reference is ready before refresh can be
		// called.
		_gridPosition = new Point();
		_grid = GameObject.Find("GridController").GetComponent<GridController>();
	}

	public void refresh()
	{
		clear ();
		data = _grid.getTileData(_gridPosition);
		string[] types = _grid.types;
		// types, objectArt, objectOffArt, tileArt and tileOffArt are indexed in parallel; the
		// first type equal to data.type picks the art, and null data spawns nothing.
		for (int i = 0; i < types.Length; i++)
		{
			if (data != null && data.type == types[i])
			{
				if (_grid.objectArt[i] != null) {
					// Objects are placed half a tile to the right of the tile's position.
					Vector2 objectPosition = new Vector2(transform.position.x + _grid.tileWidth / 2, transform.position.y);
					// isOn chooses between the lit and the switched-off prefab.
					if (data.isOn) {
						objectOnTile = Instantiate(_grid.objectArt[i], objectPosition, Quaternion.identity) as GameObject;
					} else {
						objectOnTile = Instantiate(_grid.objectOffArt[i], objectPosition, Quaternion.identity) as GameObject;
					}
					objectOnTile.transform.SetParent(transform);
				}
				if (data.isOn){
					tileArt = Instantiate(_grid.tileArt[i], transform.position, Quaternion.identity) as GameObject;
				} else {
					tileArt = Instantiate(_grid.tileOffArt[i], transform.position, Quaternion.identity) as GameObject;
				}
				tileArt.transform.SetParent(transform);
				break;
			}
		}
	}
	
	public void clear()
	{
		Destroy(tileArt);
		Destroy(objectOnTile);
	}


	
	void OnMouseUp()
	{
	}
	
	void Update()
	{
	}
}
