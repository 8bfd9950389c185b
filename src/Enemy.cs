using UnityEngine;

/// <summary>
/// An enemy occupies one tile and marks it non-traversable while standing on it, so other moves are
/// refused there.
/// </summary>
public class Enemy : Character{

	private GridController _grid;

	private SpriteRenderer _sr;

	private TileData _data;

	public TileData tileData{
		get{return _data;}
		set{_data = value;}
	}

	private Animator anim;

	public int numberOfTurnsLostWhenStunned = 3;
	public bool isStunned;
	public int remainingLoseTurn;
	private string directionFacing="left";

    // Use this for initialization
    void Start() {
		_grid = GameObject.Find ("GridController").GetComponent<GridController>();
		_sr = GetComponent<SpriteRenderer> ();
		anim = GetComponent<Animator> ();
	}

	/// <summary>
	/// Frees the previous tile before claiming the new one; on the first call there is no previous
	/// tile, hence the null check.
	/// </summary>
	public void EnterTile(TileData data){
		if(_data!=null)
			_data.setTraversable (true);
		
		_data = data;
		// A copy, so that moving the enemy never moves the tile's own position.
		tilePosition = new Point (data.position.x, data.position.y);

		_data.setTraversable (false);

		updateVisibility ();

	}

	/// <summary>
	/// Window covers worldIndex to worldIndex+8 inclusive, nine tiles matching a 9x9 grid, wrapping
	/// past the world edge as the view does.
	/// </summary>
	public void updateVisibility(){
		if ((_data.position.x - _grid.worldIndex.x + _grid.worldWidth) % _grid.worldWidth <= 8 && (_data.position.y - _grid.worldIndex.y + _grid.worldHeight) % _grid.worldHeight <= 8) {		
			enableRenderer (true);
		} else
			enableRenderer (false);
	}

	public void setRenderer(){
		//setting the sprite renderer may not be necessary if sprite test or character art can be built first crate can be a child
		_sr = GetComponent<SpriteRenderer> ();
	}

	public void enableRenderer(bool value){
		if (value) {
			_sr.enabled = true;
		} else
			_sr.enabled = false;

	}

	/// <summary>
	/// Stun sets the lost-turn counter to numberOfTurnsLostWhenStunned, 3 by default.
	/// </summary>
	public void stun(){
		this.isStunned = true;
		this.remainingLoseTurn = this.numberOfTurnsLostWhenStunned;
		if (directionFacing == "left") {
			this.anim.Play ("Enemy_StunnedLeft");
		} else
			this.anim.Play ("Enemy_StunnedRight");

	}

	public void Update(){
	}

	public bool Movement(string dir) {
	
		bool successfulMove = false;
		
		// requestMove checks traversability at the wrapped target, and the position below wraps the
		// same way.
		if (_grid.requestMove (dir, tilePosition)) {
			switch (dir) {
			case "up":
                    // tilePosition returns the enemy's own Point object, so this changes the
                    // stored position in place.
                    this.tilePosition.y++;
                    Debug.Log("ENEMY UP");
                    anim.Play ("Enemy_BackLeft");
				break;
			case "right":
					this.tilePosition.x++;
                    Debug.Log("ENEMY RIGHT");
                    anim.Play ("Enemy_FrontRight");
				break;
			case "down":
					this.tilePosition.y--;
                    Debug.Log("ENEMY DOWN");
                    anim.Play ("Enemy_FrontLeft");

				break;
			case "left":
					this.tilePosition.x--;
                    Debug.Log("ENEMY LEFT");
                    anim.Play ("Enemy_FrontLeft");

                    break;
			}
				
			tilePosition = new Point ((tilePosition.x + _grid.worldWidth) % _grid.worldWidth, (tilePosition.y + _grid.worldHeight) % _grid.worldHeight);
			successfulMove = true;
			// Must follow the position update so the tile looked up is the destination.
			EnterTile (_grid._worldData.getTileData (tilePosition));
		}

		return successfulMove;
	}

	public void Interaction() {
    }
}
