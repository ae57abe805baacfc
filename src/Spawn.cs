using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns enemies at four points after random delays until enemysAlive reaches MaxEnemys.
/// </summary>
public class Spawn : MonoBehaviour {
	public int minTime;
	public int maxTime;
	private float delay1;
	private float delay2;
	private float delay3;
	private float delay4;
	public bool spawn;
	public GameObject spawning;
	public GameObject spawnPlace01;
	public GameObject spawnPlace02;
	public GameObject spawnPlace03;
	public GameObject spawnPlace04;
	public int EnemySpawned;
	public static int enemysAlive = 0;
	public int MaxEnemys = 25;
	// Set once the cap has cancelled the timers, so that spawning starts again below it.
	private bool capped;
	// Use this for initialization
	void Start () {
		// This static counter is reset for each scene; Enemy lowers it on every kill.
		enemysAlive = 0;
		EnemySpawned = 0;
		spawn = true;
	}
	
	// Update is called once per frame
	void Update () {
		//in this part all the spawning function is here to find where it spawns
		if (enemysAlive >= MaxEnemys) {
			spawn = false;
			// At the cap, any pending spawns are cancelled.
			StopAllCoroutines();
			capped = true;
		}  else if (enemysAlive < MaxEnemys && capped) {
			capped = false;
			spawn = true;
		}
		if(spawn){
			StartTimers ();
		}
	}
	void StartTimers () {
		// Integer Random.Range excludes maxTime, so delays run from minTime to maxTime-1 whole
		// seconds.
		delay1 = Random.Range(minTime, maxTime);
		StartCoroutine (time1());
		delay2 = Random.Range (minTime, maxTime);
		StartCoroutine (time2());
		delay3 = Random.Range (minTime, maxTime);
		StartCoroutine (time3());
		delay4 = Random.Range (minTime, maxTime);
		StartCoroutine (time4());
	}
	IEnumerator time1 () {
		// Each timer runs up to its yield at once, so spawn is already false when StartTimers returns.
		// It is set again only when a timer finishes.
		spawn = false;
		yield return new WaitForSeconds(delay1);
		// Timers that end in the frame the cap is reached, before Update cancels the rest, spawn
		// nothing.
		if (enemysAlive >= MaxEnemys) {
			yield break;
		}
		//how long it should wait till it spawns
		Instantiate (spawning, spawnPlace01.transform.position, Quaternion.identity);
		EnemySpawned += 1;
		enemysAlive += 1;
		spawn = true;
	}
	IEnumerator time2 () {
		spawn = false;
		yield return new WaitForSeconds(delay2);
		if (enemysAlive >= MaxEnemys) {
			yield break;
		}
		Instantiate (spawning, spawnPlace02.transform.position, Quaternion.identity);
		EnemySpawned += 1;
		enemysAlive += 1;
		spawn = true;
	}
	IEnumerator time3 () {
		spawn = false;
		yield return new WaitForSeconds(delay3);
		if (enemysAlive >= MaxEnemys) {
			yield break;
		}
		Instantiate (spawning, spawnPlace03.transform.position, Quaternion.identity);
		EnemySpawned += 1;
		enemysAlive += 1;
		spawn = true;
	}
	IEnumerator time4 () {
		spawn = false;
		yield return new WaitForSeconds(delay4);
		if (enemysAlive >= MaxEnemys) {
			yield break;
		}
		Instantiate (spawning, spawnPlace04.transform.position, Quaternion.identity);
		EnemySpawned += 1;
		enemysAlive += 1;
		spawn = true;
	}
}
