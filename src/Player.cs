/*
 * Holds one life: touching an Enemy or falling to y -6 ends the run, and touching Ammo flags a
 * reserve refill for the gun.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public int health;
	// Use this for initialization
	void Start () {
		health = 1;
		MouseLook.canMove = true;
		Score.points = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.y <= -6) {
			Died ();
		}
	}
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Enemy") {
			Died ();
		}
		if (other.tag == "Ammo") {
			GunScript.ammoBox = true;
		}
	}
	
	void OnGUI () {
	}
	void Died () {
		health -= 1;
		// Only the call that brings health to exactly 0 ends the run.
		if (health == 0) {
			Score.SaveB = true;
			Score.ShowGUI = true;
			Application.LoadLevel("LevelEnd");
		}
	}
}
