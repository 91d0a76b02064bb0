/*
 * Draws the upgrade store while the static show flag is set and sells three magazine sizes for
 * upgrade points. showUp counts the tiers bought, and each next button appears only after the tier
 * before it has been bought. Start resets showUp to 1 and asks Score to load, which can restore a
 * saved value.
 */
using UnityEngine;

public class Upgrades : MonoBehaviour {

	public static int upgrades;

	public static bool show;

	public static int showUp = 1;

	public string path = "C:/Games/War Game/War Game 1/";

	void Start(){
		showUp = 1;
		Score.LoadB = true;
	}

	void Update(){

	}



	void OnGUI() {
		if (show) {
						GUILayout.BeginArea (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 600));
						GUILayout.Box ("WAR GAME: Store");
						GUILayout.Box (upgrades.ToString ());
						//1 UPGRADES
						if (GUILayout.Button ("Gun Holds 100 Rounds")) {
								// Each tier checks its own cost, e.g. 100 points for a 100 round
								// magazine, and is sold only to a smaller magazine.
								if (upgrades >= 100 && Score.Rounds < 100) {
										upgrades -= 100;
										Score.Rounds = 100;
										showUp += 1;
								}
						}
			if(showUp > 1){
						//2 UPGRADES
						if (GUILayout.Button ("Gun Holds 150 Rounds")) {
							if (upgrades >= 500 && Score.Rounds < 150) {
								upgrades -= 500;
								Score.Rounds = 150;
									showUp += 1;
							}
						}
			}

			if(showUp > 2){
			//3 UPGRADES
						if (GUILayout.Button ("Gun Holds 200 Rounds")) {
							// The last tier does not raise showUp because no further button
							// depends on it.
							if (upgrades >= 800 && Score.Rounds < 200) {
								upgrades -= 800;
								Score.Rounds = 200;
							}
						}
			}

						if (GUILayout.Button ("Exit")) {
						// Score handles SaveB before LoadB in the same Update, so purchases are
						// written to the file before they are read back.
						Score.SaveB = true;
						Score.LoadB = true;
						show = false;
								Application.LoadLevel ("Menu");
						}
						GUILayout.EndArea ();

						GUILayout.BeginArea (new Rect (Screen.width / 2 + 100, Screen.height / 2 +-50, 50, 600));
						GUILayout.Box ("100");
						GUILayout.Box ("500");
						GUILayout.Box ("800");
						GUILayout.EndArea ();
				}
		}
}
