using UnityEngine;

public class Menu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads the save on entering the menu so the store and game start from saved values.
		Score.LoadB = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	void OnGUI() {
				GUILayout.BeginArea (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 600));
				GUILayout.Box ("WAR GAME: 1");
				if (GUILayout.Button ("Start Game")) {
						Application.LoadLevel ("Level1");
				}

				if (GUILayout.Button ("Upgrades")) {
			// The store only draws while Upgrades.show is true, so it must be set before the scene
			// loads.
			Upgrades.show = true;
						Application.LoadLevel ("Update");
				}

				if (GUILayout.Button ("Heigh Score")) {
						Application.LoadLevel ("MenuScore");
				}

				if (GUILayout.Button ("Online Help")) {
						Application.OpenURL ("https://help.example/war-game-1");
				}

				if (GUILayout.Button ("Exit")) {
						Application.Quit ();
				}
				GUILayout.EndArea ();
		}
}
