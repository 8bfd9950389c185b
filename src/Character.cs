/*
 * Stores a tile position and spawns its art prefab on request; its lifecycle and movement hooks do
 * nothing.
 */
using UnityEngine;

public class Character : MonoBehaviour {

	public GameObject charArt;

	private GameObject _charInstance;

	private Point _tilePosition;
	/// <summary>
	/// Returns the stored Point itself, so editing its fields moves the character.
	/// </summary>
	public Point tilePosition{
		get{return _tilePosition;}
		set{_tilePosition = value;}
	}

	// Use this for initialization
	void Start() {

		Initialization ();

	}

	public void Initialization (){
	}

	public void loadArt(){
	
		_charInstance = Instantiate(charArt, transform.position, Quaternion.identity) as GameObject;
	}

	void Update() {
	}

	void Movement() {

	}

	void Interaction(){
	
	} 
}
