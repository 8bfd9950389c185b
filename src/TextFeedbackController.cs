/*
 * Spawns a floating feedback text at this controller's position under the scene's Canvas, choosing
 * its colour and drift from a colour name.
 */
using UnityEngine;
using UnityEngine.UI;


public class TextFeedbackController : MonoBehaviour {

	public GameObject textFeedback;
	Canvas canvas;

	void Start() {
		canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
	}

	public void spawnText(string text, string colour) {
		GameObject tempTextFeedback = Instantiate(textFeedback, transform.position, Quaternion.identity) as GameObject;
		// UI Text is only drawn under a Canvas.
		tempTextFeedback.transform.SetParent(canvas.transform);
		Text tempText = tempTextFeedback.GetComponent<Text>();
		TextFeedback tempScript = tempTextFeedback.GetComponent<TextFeedback>();
		tempText.text = text;
		// White and green text rise and red text falls, each for one second; any other name keeps
		// the prefab colour and never calls spawn, so that text stays put.
		if (colour == "white") {
			tempText.color = new Color(1, 1, 1);
			tempScript.spawn(1, 1.0f);
		} else if (colour == "red") {
			tempText.color = new Color(1, 0.098f, 0.098f);
			tempScript.spawn(-1, 1.0f);
		} else if (colour == "green") {
			tempText.color = new Color(0, 1, 0);
			tempScript.spawn(1, 1.0f);
		}
	}
	
	void Update() {

	}
}
