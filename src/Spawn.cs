/*
 * Spawns copies of one prefab at four points, each after its own random delay. While spawn is
 * true, Update starts a round of four coroutines. Each coroutine clears spawn while it waits and
 * sets it again once its enemy appears, so a new round can begin as soon as any one of the four
 * finishes while the others are still waiting. The static enemiesSpawned counter is shared by all
 * Spawn instances and ends spawning at 16.
 */
using UnityEngine;
using System.Collections;

public class Spawn : MonoBehaviour {

	public int minTime;
	public int maxTime;
	float time;
	float time1T;
	float time2T;
	float time3T;

	public bool spawn;
	public GameObject spawning;
	public GameObject spawnPlace01;
	public GameObject spawnPlace02;
	public GameObject spawnPlace03;
	public GameObject spawnPlace04;
	public int EnemySpawned;
	public static int enemiesSpawned;

	void Start(){
		spawn = true;
		enemiesSpawned = 0;
		}
	// Update is called once per frame
	void Update () {
		// At 16 counted enemies spawning stops for this game; Start clears the count.
		if (enemiesSpawned >= 16) {
			spawn = false;
			StopAllCoroutines();
		}

		if (spawn) {
						SpawnRound ();
				} 
	}

	void SpawnRound(){
		// minTime and maxTime are ints, so Random.Range gives whole seconds and never returns
		// maxTime itself.
		time = Random.Range(minTime, maxTime);
		StartCoroutine (time1 ());
		time1T = Random.Range(minTime, maxTime);
		StartCoroutine (time2 ());
		time2T = Random.Range(minTime, maxTime);
		StartCoroutine (time3 ());
		time3T = Random.Range(minTime, maxTime);
		StartCoroutine (time4 ());
	}

	IEnumerator time1(){
		spawn = false;
		yield return new WaitForSeconds(time);
		Instantiate (spawning, spawnPlace01.transform.position, Quaternion.identity);
		EnemySpawned +=1;
		enemiesSpawned +=1;
		spawn = true;
				}
	
	IEnumerator time2(){
		spawn = false;
		yield return new WaitForSeconds(time1T);
		Instantiate (spawning, spawnPlace02.transform.position, Quaternion.identity);
		EnemySpawned +=1;
		enemiesSpawned +=1;
		spawn = true;
	}

	IEnumerator time3(){
		spawn = false;
		yield return new WaitForSeconds(time2T);
		Instantiate (spawning, spawnPlace03.transform.position, Quaternion.identity);
		EnemySpawned +=1;
		enemiesSpawned +=1;
		spawn = true;
	}

	IEnumerator time4(){
		spawn = false;
		yield return new WaitForSeconds(time3T);
		Instantiate (spawning, spawnPlace04.transform.position, Quaternion.identity);
		EnemySpawned +=1;
		enemiesSpawned +=1;
		spawn = true;
	}

}
