/*
 * On first run, when the game folder is missing, creates the folder and a SetUpGame.txt holding
 * the Setup line that Score reads as Rounds, then opens the main menu in either case.
 */
using UnityEngine;

using System.IO;

public class Setup : MonoBehaviour {

	public string path = "C:/Games/War Game/War Game 1/";

	void Start(){
		if(!Directory.Exists(path)){
			New ();
		}
		else if(Directory.Exists(path)){
			Skip();
		}
	}

	void Skip(){
		Application.LoadLevel ("Menu");
	}

	void New(){

		Directory.CreateDirectory(path);
		
		StreamWriter sw = File.CreateText(path + "SetUpGame.txt");
		
		sw.WriteLine("Setup: 50");
		sw.WriteLine ("look: 1");
		
		sw.Close();

		Application.LoadLevel ("Menu");
	}
}
