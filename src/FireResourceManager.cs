/*
 * Tracks a fire resource capped at 100. doAction maps an action name to its configured cost,
 * applies it through addAmount, and shows the change as floating text. addAmount passes each
 * change to the flame bar and ends the game at zero or below. Start must run first to find these
 * objects.
 */
using UnityEngine;

public class FireResourceManager : MonoBehaviour {

	public float amount=100;

	private GameController gc;
	private TextFeedbackController tfc;
	private FlameBarMeter FBM;

	public float firepitCost;
	public float torchCost;
	public float moveCost;
	public float enemyStunCost;

	// Use this for initialization
	void Start () {
	
		gc = GameObject.Find ("GameController").GetComponent<GameController>();
		tfc = GameObject.Find ("TextFeedbackController").GetComponent<TextFeedbackController>();
		FBM=GameObject.Find ("FlameBarFull").GetComponent<FlameBarMeter>();


	}

	public void addAmount(float value){ 

		amount += value;
		// The bar gets the raw change before the cap, so at 95 adding 10 sends 10 while amount
		// clamps to 100.
		FBM.UpdateBar (value);

		if (amount > 100)
			amount = 100;
		if (amount <= 0)
			gc.lose ();
		
	}

	/// <summary>
	/// Unknown types change nothing.
	/// </summary>
	public void doAction(string type){
	
		if(type=="firepit"){
			addAmount (firepitCost);
			tfc.spawnText ("+" + firepitCost,"green");
			}else if(type=="torch"){
			addAmount (torchCost);
			tfc.spawnText ("+" + torchCost, "green");
			}else if (type == "enemy") {
			addAmount (enemyStunCost);
			tfc.spawnText ("" + enemyStunCost, "red");
			}else if(type=="move"){
			addAmount (moveCost);
			tfc.spawnText ("" + moveCost,"red");
		}
	}

	void Update () {
	
	}
}
