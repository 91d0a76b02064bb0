/*
 * Keeps the game's shared counters as statics and saves them to disk. Other scripts raise SaveB or
 * LoadB, and the next Update of a Score instance writes or reads the save file and then clears
 * that flag. Every two newPoints become one upgrade point and request a save. When ShowGUI is set,
 * it draws the end-of-run summary with a button back to the menu.
 */
using UnityEngine;

using System.IO;

public class Score : MonoBehaviour {
	
	//for the lvelEND
	public static int kills;
	public static int points;
	
	public static int loadedScore;

	public string path = "C:/Games/War Game/War Game 1/";

	public static bool SaveB;
	
	//this is for the loading funtion
	public static bool LoadB;
	

	public static int newPoints;

	public static int Rounds;

	public static bool ShowGUI;


	void Update () {
		if (SaveB) {
			Saving ();
				} 

		if (LoadB) {
						Load ();
				}


		// Only one pair is converted per frame, so a newPoints value of 6 takes three frames to
		// become 3 upgrades.
		if (newPoints >= 2) {
						newPoints -= 2;
						Upgrades.upgrades += 1;
						SaveB = true;
				}
	}

	void Saving(){
				if (!Directory.Exists (path)) {
						Directory.CreateDirectory (path);
				}
		
		
		
				// CreateText replaces the previous save, so every field has to be written each
				// time.
				StreamWriter sw = File.CreateText (path + "Game Save.txt");
		
				sw.WriteLine ("Kills: " + kills.ToString ());
				sw.WriteLine ("Points: " + points.ToString ());
				sw.WriteLine ("Upgrade_Points: " + Upgrades.upgrades.ToString ());
				sw.WriteLine ("Rounds: " + Rounds.ToString ());
				sw.WriteLine ("RoundLV: " + Upgrades.showUp.ToString ());
		
				sw.Close ();
		
				SaveB = false;
		}

	void Load(){
		//Rounds
		StreamReader loadSetup = File.OpenText(path + "SetUpGame.txt");
		string readSetup = loadSetup.ReadLine();
		while(readSetup != null){
			string[] entries = readSetup.Split(':');
			if(entries[0] == "Setup"){
				Rounds = int.Parse(entries[1]);
			}
			
			readSetup = loadSetup.ReadLine();
		}
		loadSetup.Close();

		// The Setup value from SetUpGame.txt serves as the default, and a Rounds line in the save
		// file, read afterward, replaces it.
		if(File.Exists(path + "Game Save.txt")){
	 StreamReader loading = File.OpenText(path + "Game Save.txt");
		string read = loading.ReadLine();
		while(read != null){
			string[] entries = read.Split(':');
			if(entries[0] == "Rounds"){
				Rounds = int.Parse(entries[1]);
			}

			if(entries[0] == "RoundLV"){
				Upgrades.showUp = int.Parse(entries[1]);
			}

			if(entries[0] == "Points"){
				points = int.Parse(entries[1]);
			}

			if(entries[0] == "Upgrade_Points"){
				Upgrades.upgrades = int.Parse(entries[1]);
			}
			
			read = loading.ReadLine();
		}
		loading.Close();
		}
		
		LoadB = false;
	}

	void OnGUI(){
		if (ShowGUI) {
			GUILayout.BeginArea (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100,200,600));
			GUILayout.Box ("War Game: 1");
			GUILayout.Box("Kills: " + kills.ToString());
			GUILayout.Box("Points: " + points.ToString());
			if(GUILayout.Button("Quit Game"))
			{
				ShowGUI = false;
				Application.LoadLevel("Menu");
			}
			GUILayout.EndArea();
		}
	}
}
