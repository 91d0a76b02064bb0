/*
 * Escape sets the shared paused flag. Each frame the flag freezes or restores Time.timeScale and
 * MouseLook movement. The pause window's buttons clear the flag, either resuming play or
 * requesting a save and returning to the menu.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
	public static bool paused;
	
	// Update is called once per frame
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			paused = true;
		}
		
		if(paused)
		{
			Time.timeScale = 0;
			MouseLook.canMove = false;
		}
		else if(!paused)
		{
			Time.timeScale = 1;
			MouseLook.canMove = true;
		}
	}
	
	void OnGUI()
	{
		if(paused)
		{
			GUILayout.BeginArea (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100,200,400));
			GUILayout.Box("Pause Menu");
			if(GUILayout.Button("Resume Game"))
			{
				paused = false;
			}
			if(GUILayout.Button("Exit & Save"))
			{
				paused = false;
				Score.SaveB = true;
				Application.LoadLevel("Menu");
			}
			GUILayout.EndArea();
		}
	}
}
