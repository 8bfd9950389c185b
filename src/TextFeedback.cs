/*
 * Moves a floating text vertically each frame and destroys it after aliveTime seconds; it stays
 * still until spawn is called.
 */
using UnityEngine;

public class TextFeedback : MonoBehaviour {

	public int directionY = 1;
	public float aliveTime = 2.0f;
	public float speed = 1.0f;
	bool alive;
	float timer;

	void Start() {
		
	}

	public void spawn(int dirY, float time) {
		alive = true;
		timer = 0;
		aliveTime = time;
		directionY = dirY;
	}
	
	void Update () {
		if (alive) {
			// Moves speed units per frame, up for positive directionY and down for negative.
			transform.position = new Vector2(transform.position.x, transform.position.y + speed * directionY);
			timer += Time.deltaTime;
			if (timer >= aliveTime) {
				Destroy(gameObject);
			}
		}
	}
}
