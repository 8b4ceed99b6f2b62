using UnityEngine;

[System.Serializable]
public class ScoresLives_beh : MonoBehaviour {


	
	public GUIStyle guiStyle;  //your GUI style you create in inspector
	public static bool Invincible = false;  //Player event effects set in Player_beh
	public static bool GunSpeed = false;
	public static bool EnemySlow = false;
	public static bool Multibullets = false;
	public static int level;
	public static bool showLevel;

	public virtual void OnGUI(  )  //GUI Logic, GameOver affects what is shown in the game.
	{
		//Score & Lives - Boxes over edge of screen
		GUI.Box(new Rect(Screen.width / 2 - 35, 25, 100, 20), "Score: " + Lazer_beh.score);
		GUI.Box(new Rect(Screen.width / 2 - 35, 45, 100, 20), "Lives: " + Player_beh.lives);
		
		//Show powerups up top where they are activated
		if (Invincible)
		{
			GUI.Box(new Rect(Screen.width / 2 - 55, Screen.height / 2 - 150, 300, 100), "INVINCIBLE!",
				guiStyle);
		}
		else if (GunSpeed)
		{
			GUI.Box(new Rect(Screen.width / 2 - 55, Screen.height / 2 - 150, 300, 100),
				"FIRE RATE INCREASED!", guiStyle);
		}
		else if (EnemySlow)
		{
			GUI.Box(new Rect(Screen.width / 2 - 55, Screen.height / 2 - 150, 300, 100), "ENEMIES SLOWED!",
				guiStyle);
		}
		else if (Multibullets)
		{
			GUI.Box(new Rect(Screen.width / 2 - 55, Screen.height / 2 - 150, 300, 100),
				"MULTIBULLETS!", guiStyle);
		}
		else if (showLevel)
		{  //Game wave number in center
			GUI.Box(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 170, 100, 100), "Wave " + level,
				guiStyle);
		}
		else if (Player_beh.gameOver)
		{  //Game over screen on game over
			GUI.Box(new Rect(Screen.width / 2 - 55, Screen.height / 2 - 150, 300, 100), "Game Over!",
				guiStyle);
			if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 110, 100, 30), "Retry"))
			{
				// Scene index 1 is assumed to be the game scene and index 0 the menu.
				Application.LoadLevel(1);
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 80, 100, 30), "Menu"))
			{
				Application.LoadLevel(0);
			}
			if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 50, 100, 30), "Quit"))
			{
				Application.Quit(  );
			}
		}
	}
	
	public virtual void Main() {}
}
