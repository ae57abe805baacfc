/*
 * Runs the player's gun. It fires bullet bodies while Fire1 is held, counts the loaded magazine
 * against a reserve, refills the reserve from ammo pickups and reloads after a delay. Magazine
 * size comes from Score.Rounds. Player reaches in through the static ammoBox flag, and PauseMenu
 * sets canShoot every frame.
 */
using UnityEngine;
using System.Collections;

public class GunScript : MonoBehaviour {
	public GameObject GunShot;
	public GameObject bulletHitGroundShot;
	public GameObject reloadSound;
	public AudioClip noAmmo;
	public float Speed;
	public int ammo;
	public int allAmmo;
	public Transform bulletPos;
	public Rigidbody Bullet;
	public static bool canShoot;
	public static bool ammoBox;
	private int getAmmo;
	private int ammoMin = 5;
	private int ammoMax = 100;
	private float gunShotsTimed;
	private bool startReload;
	// Set while a reload waits, so that another press does not start a second one.
	private bool reloading;
	public GUIStyle gui;
	// Use this for initialization
	void Start () {
		Score.LoadB = true;
		ammo = Score.Rounds;
		allAmmo = Score.Rounds;
	}
	
	// Update is called once per frame
	void Update () {
		if (allAmmo < 0) {
			allAmmo = 0;		
		}
		if (canShoot) {
			if (ammoBox) {
				// Integer Random.Range excludes its upper bound, so a pickup adds 5 to 99 rounds
				// to the reserve.
				getAmmo = Random.Range (ammoMin, ammoMax);
				allAmmo = allAmmo + getAmmo;
				ammoBox = false;
			}
			if (ammo >= Score.Rounds) {
				ammo = Score.Rounds;
			}
			// At 0 ammo shooting stops; at 1 or more the second check turns it back on.
			if (ammo <= 1){
				canShoot = false;
			}
			if(ammo >= 1){
				canShoot = true;
			}
			if (Input.GetButton ("Fire1") && canShoot) {
				// Sound prefabs spawn only once this counter reaches 1, so there is roughly one
				// set of sounds per ten firing frames.
				gunShotsTimed += 0.1f;
				Audio ();
				Rigidbody clone = Instantiate(Bullet, bulletPos.position, bulletPos.rotation) as Rigidbody;
				clone.AddForce (bulletPos.forward * Speed);
				ammo -= 1;
			}
			if(Input.GetButton("Fire1") && !canShoot) {
				GetComponent<AudioSource>().Play();
			}
			Reload ();
		}
	}
	void Audio () {
		if (gunShotsTimed >= 1) {
			GameObject gunSoundTimed = Instantiate (GunShot, transform.position, transform.rotation) as GameObject;
			gunSoundTimed.transform.parent = transform;
			GameObject hitSoundSurface = Instantiate (bulletHitGroundShot, transform.position, transform.rotation) as GameObject;
			hitSoundSurface.transform.parent = transform;
			gunShotsTimed = 0;
		}
	}
	void Reload () {
		// A reload needs a magazine that is not full and a full magazine's worth in reserve. For
		// example, Rounds 50, ammo 20 and allAmmo 120 give ammo 70 and allAmmo 70 after 1.6 s, and
		// the clamp in Update then cuts ammo to 50.
		if (Input.GetKeyDown(KeyCode.R) && !reloading && ammo < Score.Rounds && allAmmo >= Score.Rounds){
			startReload = true;
		}
		if (startReload) {
			StartCoroutine (ReloadTime());	
			startReload = false;
		}
	}
	IEnumerator ReloadTime () {
		startReload = false;
		reloading = true;
		yield return new WaitForSeconds (1.6f);
		GameObject ReloadingSound = Instantiate (reloadSound, transform.position, transform.rotation) as GameObject;
		ReloadingSound.transform.parent = transform;
		ammo = ammo + Score.Rounds;
		allAmmo = allAmmo - Score.Rounds;
		reloading = false;
		StopCoroutine ("ReloadTime");
	}
	void OnGUI () {
		GUILayout.BeginArea (new Rect(10, 10, 200, 25));
		GUI.skin.box = gui;
		GUILayout.Box ("Ammo: "+ammo.ToString() + " / "+ allAmmo.ToString());
		GUILayout.EndArea ();
	}
}
