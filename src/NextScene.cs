/*
 * Title-screen click handler: the first left click hides this sprite, plays its sound and spawns
 * the fade and flame effects at this position, then the "Game" scene loads once that sound stops
 * playing.
 */
using UnityEngine;

public class NextScene : MonoBehaviour {

	SpriteRenderer sr;
	AudioSource sfx;
	bool transitioning = false;
	public GameObject Fade;

	// Objects to spawn
	public GameObject FlameBurstStart;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();
		sfx = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (!transitioning) {
				if (Input.GetMouseButtonDown(0)) {
					// Set first so later clicks are ignored and Update switches to waiting on the
					// sound.
					transitioning = true;
					sr.enabled = false;
					sfx.Play();
					Instantiate(Fade, gameObject.transform.position, Quaternion.identity);
					Instantiate(FlameBurstStart, gameObject.transform.position, Quaternion.identity);
				}
		} else {
			if (!sfx.isPlaying) {
				Application.LoadLevel("Game");
			}
		}
	}
}
