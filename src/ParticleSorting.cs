using UnityEngine;

/// <summary>
/// Puts this particle system on the "Fade" sorting layer when it starts.
/// </summary>
public class ParticleSorting : MonoBehaviour {

	ParticleSystem PS;

	// Use this for initialization
	void Start () {
		PS = GetComponent<ParticleSystem>();
		PS.renderer.sortingLayerName = "Fade";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
