/*
 * Destroys its GameObject once the attached particle system has no live particles left.
 */
using UnityEngine;

public class ParticleDestroyer : MonoBehaviour {

	ParticleSystem ps;

	void Start () {
		ps = GetComponent<ParticleSystem>();
	}

	void LateUpdate () {
		if (!ps.IsAlive()) {
			Destroy(gameObject);
		}
	}
}
