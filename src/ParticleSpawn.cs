using UnityEngine;

/// <summary>
/// Holds a Flare prefab reference but does nothing per frame.
/// </summary>
public class ParticleSpawn : MonoBehaviour {

	public GameObject Flare;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
