/*
 * Fires bullet rigidbodies while Fire1 is held and the magazine has rounds, and refills the
 * magazine from a reserve two seconds after R is pressed. The magazine size is Score.Rounds, and
 * Start sets Score.LoadB so Score reloads it. Player sets the static ammoBox flag, and Update
 * turns it into a random top-up of the reserve.
 */
using UnityEngine;
using System.Collections;

public class GunScript : MonoBehaviour {
	
	public float Speed;
	public int ammo;
	public int allAmmo;

	public Transform bulletPos;
	public Rigidbody Bullet;

	public static bool canShoot;
	public static bool ammoBox;

	int ammoMin = 5;
	int ammoMax = 100;

	bool reloadRequested = false;

	void Start(){
		Score.LoadB = true;
		ammo = Score.Rounds;
		allAmmo = Score.Rounds;
	}
	
	// Update is called once per frame
	void Update () {
		if(allAmmo<0){
			allAmmo=0;
		}
		if(ammoBox){
			// Random.Range with int arguments excludes the maximum, so the top-up is between 5 and
			// 99 rounds.
			allAmmo += Random.Range(ammoMin, ammoMax);
			ammoBox=false;
		}
		if(ammo >= Score.Rounds){
			ammo = Score.Rounds;
		}

		if(ammo <= 1){
						canShoot = false;
		}
		if (ammo >= 1) {
						canShoot = true;
				}

		// GetButton is true on every frame the button is held, so one bullet is spawned per frame
		// until the magazine empties.
		if (Input.GetButton ("Fire1") && canShoot == true) {
						Rigidbody clone;
						clone = Instantiate (Bullet, bulletPos.position, bulletPos.rotation) as Rigidbody;
						clone.AddForce (bulletPos.right * Speed);
						ammo -=1;
				}
		
		Reload ();
	}

	void Reload(){
		if (Input.GetKeyDown(KeyCode.R) && ammo < Score.Rounds && allAmmo>=Score.Rounds)	{
			reloadRequested = true;
		}
		
		if (reloadRequested == true) {
						StartCoroutine(ReloadTime());
						reloadRequested = false;
				}
	}

	IEnumerator ReloadTime(){
		reloadRequested = false;
		yield return new WaitForSeconds(2);
		// Takes from the reserve only the rounds the magazine lacks, so a second R adds nothing.
		allAmmo=allAmmo-(Score.Rounds-ammo);
		ammo=Score.Rounds;
		StopCoroutine ("ReloadTime");
	}

	void OnGUI(){
		GUILayout.BeginArea(new Rect(10,10, 200, 25));
		GUILayout.Box("Ammo: " + ammo.ToString() + " / " + allAmmo.ToString());
		GUILayout.EndArea();
	}
}
