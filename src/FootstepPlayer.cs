/*
 * Plays numOfStepsPerPlay random footstep clips, playDelay seconds apart. playFootsteps plays the
 * first at once and starts the timer, and Update calls processNextSound after each delay until the
 * count is reached.
 */
using UnityEngine;

public class FootstepPlayer : MonoBehaviour {

	public int numOfStepsPerPlay;
	public float playDelay;
	public AudioClip[] clips;

	AudioSource player;
	float timer;

	bool playing=false;
	AudioClip[] tasklist;
	int currentTask;
	int previousClipIndex;


	// Use this for initialization
	void Start () {
	
		player=GetComponent<AudioSource> ();
		tasklist = new AudioClip[numOfStepsPerPlay];
	}

	public void playFootsteps(){
	
		timer = 0;
		tasklist = new AudioClip[numOfStepsPerPlay];
		previousClipIndex = -1;

		player.clip = getNextClip (previousClipIndex);	
		player.Play ();
		currentTask = 1;
		playing = true;
	}

	AudioClip getNextClip(int prevClipIndex){
		int newClipIndex = UnityEngine.Random.Range (0, clips.Length);
		Debug.Log ("Footstep: " + newClipIndex);
		// Redraws until the clip differs from the last one; with a single clip the loop is
		// skipped.
		while (newClipIndex == previousClipIndex && clips.Length > 1) {
			newClipIndex = UnityEngine.Random.Range (0, clips.Length);
		}
			

		previousClipIndex = newClipIndex;
		return clips [newClipIndex];
	}


	void processNextSound(){
		// With three steps, the call plays step one, then two delays play steps two and three and
		// stop playback.
		if (currentTask < tasklist.Length) {
			player.clip = getNextClip (previousClipIndex);
			player.Play ();
			currentTask++;
			if (currentTask >= tasklist.Length) {
				playing = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (playing) {
			this.timer += Time.deltaTime;
			if (this.timer >= playDelay) {
				this.timer = 0;
				processNextSound ();
			}
		}
	}
}
