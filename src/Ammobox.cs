using UnityEngine;

/// <summary>
/// Removes the box when the player touches it; Player grants the ammo for the same touch.
/// </summary>
public class Ammobox : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player"){
			Object.Destroy(gameObject);
		}
	}
}
