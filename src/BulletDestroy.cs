/*
 * Removes each bullet two seconds after it spawns, using a coroutine started in Start.
 */
using UnityEngine;
using System.Collections;

public class BulletDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (timed ());
	}
	
	IEnumerator timed () {
		yield return new WaitForSeconds (2);
		Object.Destroy (gameObject);
	}
}
