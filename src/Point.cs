using UnityEngine;

/// <summary>
/// Mutable reference type; sharing an instance shares changes to it.
/// </summary>
public class Point{

	private int _x;
	private int _y;

	public Point(){
		_x = 0;
		_y = 0;

	}
	public Point(int x, int y){
		_x = x;
		_y = y;
	}
	//the x value of this point
	public int x{
		get{return _x;}
		set{_x = value;}
	}

	//the y value of this point
	public int y{
		get{return _y;}
		set{_y = value;}
	}

}
