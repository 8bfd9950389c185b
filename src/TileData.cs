using UnityEngine;

/// <summary>
/// Per-tile state: type, walkability, on/off object state and fixed world position.
/// </summary>
public class TileData {

	//the type of the tile can be "none","normal", "story", and "item"
	//"none" indicates that there is no actual tile present
	//"normal" and "story" are different tile sprites, story might have more art or effects depending on the story
	//"item" is a normal tile with an image that shows item location
	private string _type;

	//determines if the player can move on a tile or not
	private bool _traversable;

	//does this tile have a game object on it? If so, is it on or off?
	private bool _on;

	private Point _position;

	//The constructor for the TileData class
	public TileData(string tileType, bool traversable, int worldX, int worldY){
		setupData (tileType, traversable, worldX, worldY);
		// setupData already sets this to true; repeated here without effect.
		_on = true;
	}

	//sets all the data values
	public void setupData(string tileType, bool traversable, int worldX, int worldY){
		_type = tileType;
		_traversable = traversable;
		_position = new Point (worldX, worldY);
		_on = true;
	}

	//type of the tile
	public string type{
		get{ return _type;} 
		set{ _type = value;}
	}

	//is the tile off or on
	public bool isOn{
		get{return _on;} 
	}
	public void setOff(){
		_on = false;
	}

	//can the tile be traversable
	public bool isTraversable{
		get{ return _traversable;} 
	}

	/// <summary>
	/// Enemies toggle this as they enter and leave tiles, so it reflects occupancy as well as
	/// terrain.
	/// </summary>
	public void setTraversable(bool value){
		_traversable = value;
	}


	//The position in the world
	public Point position{
		get{ return _position;}
	}

}
