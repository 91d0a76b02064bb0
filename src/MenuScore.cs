/*
 * Shows the best score, taken from the Points line of the save file, and a button back to the main
 * menu.
 */
using UnityEngine;
using System.IO;

public class MenuScore : MonoBehaviour {

	public string bestScore = "";
	public string path = "C:/Games/War Game/War Game 1/";

	// Use this for initialization
	void Start () {
		if(!File.Exists(path + "Game Save.txt")){
			return;
		}
		StreamReader loadScore = File.OpenText(path + "Game Save.txt");
		string readScore = loadScore.ReadLine();
		while(readScore != null){
			// Each line is split on colons, so the value keeps the leading space from Score's
			// "Points: " format, and the last Points line read wins.
			string[] entries = readScore.Split(':');
			if(entries[0] == "Points"){
				bestScore = entries[1];
			}
			readScore = loadScore.ReadLine();
		}
		loadScore.Close();
	}
	
	void OnGUI() {
		GUILayout.BeginArea (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 200, 600));
		GUILayout.Box ("WAR GAME: 1");
		// bestScore stays empty when the file is missing.
		GUILayout.Box ("Best Score: " + bestScore);
		if (GUILayout.Button ("Go Back")) {
			Application.LoadLevel ("Menu");
		}
		GUILayout.EndArea ();
	}
}
