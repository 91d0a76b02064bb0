/*
 * Ends the run when the player falls to a height of -6 or touches an enemy, and passes ammo
 * pickups to GunScript.
 */
using UnityEngine;


public class Player : MonoBehaviour {
	
	public int health;

	void Start(){
		health = 1;
		MouseLook.canMove = true;
	}

	// Update is called once per frame
	void Update () {
		if(transform.position.y <= -6){
			Died ();
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Enemy") {
						Died ();
				}

		if (other.tag == "Ammo") {
						GunScript.ammoBox = true;
				}
	}

	void OnGUI(){
	}

	void Died(){
		health--;
		// health starts at 1, so the first death requests a save, shows the summary and loads
		// LevelEnd.
		if (health == 0) {
						Score.SaveB = true;
						Score.ShowGUI = true;

						Application.LoadLevel("LevelEnd");
				}
	}
}
