using UnityEngine;

/// <summary>
/// Sound object that removes itself once its clip has played through.
/// </summary>
public class GunShotScript : MonoBehaviour {
	private float time;
	// Use this for initialization
	void Start () {
		AudioSource SourceGun = GetComponent<AudioSource> ();
		time = SourceGun.clip.length;
	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		if (time <= 0) {
			Destroy(gameObject);
		}
	}
}
