/*
 * Drives one enemy. It chases the object tagged Player, loses all its health to one bullet hit,
 * and on death pays points by scene name, lowers the spawner's live count, drops an ammo pickup
 * and removes itself.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	public Transform Target;
	public Transform myTransform;
	public GameObject ammo;
	/// <summary>
	/// Health starts at 2 and each Bullet trigger takes 2, so one hit is enough.
	/// </summary>
	private float health = 2f;
	private float speed = 4f;
	private float rotationSpeed = 2f;
	private string levelName;
	// Use this for initialization
	void Start () {
		Target = GameObject.FindWithTag ("Player").transform;
		levelName = Application.loadedLevelName; 
	}
	
	// Update is called once per frame
	void Update () {
		if (Target == null) {
			Target = GameObject.FindWithTag ("Player").transform;
		}
		// Only these five scene names pay out, and the reward rises by 2 per scene, from 2 on
		// Level1 to 10 on Map4. It is added to both totals so Score can turn newPoints into
		// upgrade points.
		if (health <= 0 && levelName == ("Level1")) {
			Score.points+=2;
			Score.newPoints+=2;
			Spawn.enemysAlive-=1;
			Instantiate(ammo, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		if (health <= 0 && levelName == ("Map1")) {
			Score.points+=4;
			Score.newPoints+=4;
			Spawn.enemysAlive-=1;
			Instantiate(ammo, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		if (health <= 0 && levelName == ("Map2")) {
			Score.points+=6;
			Score.newPoints+=6;
			Spawn.enemysAlive-=1;
			Instantiate(ammo, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		if (health <= 0 && levelName == ("Map3")) {
			Score.points+=8;
			Score.newPoints+=8;
			Spawn.enemysAlive-=1;
			Instantiate(ammo, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		if (health <= 0 && levelName == ("Map4")) {
			Score.points+=10;
			Score.newPoints+=10;
			Spawn.enemysAlive-=1;
			Instantiate(ammo, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		// Faces the target at the enemy's own height and walks forward 4 units a second. It then
		// eases toward the full 3D direction at rotationSpeed times the frame time.
		transform.LookAt (new Vector3 (Target.position.x, transform.position.y, Target.position.z));
		myTransform.Translate(Vector3.forward * Time.deltaTime * speed);
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Target.position - myTransform.position), rotationSpeed * Time.deltaTime);
	}
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Bullet") {
			health -= 2;
		}
	}
}
