/*
 * On load, turns one pending pair of newPoints into an upgrade point and requests a save.
 */
using UnityEngine;

public class TheEndScript : MonoBehaviour {
	
	void Start(){

		ConvertPoints ();
	}

	void ConvertPoints(){
		if (Score.newPoints >= 2) {
			Score.newPoints -= 2;
			Upgrades.upgrades += 1;
		}

		RequestSave ();
	}
	
	void RequestSave(){
				Score.SaveB = true;
		}
}
