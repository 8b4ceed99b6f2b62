/*
 * Draws the main menu as a title box and three centred buttons that load the game (scene 1), load
 * the instructions (scene 2) or quit.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu_beh : MonoBehaviour
{
    public virtual void OnGUI()
    {
        GUI.Box(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 110, 100, 30), "Menu");
        if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 80, 100, 30), "PLAY GAME!"))
        {
            Application.LoadLevel(1);
            // Reset to 1 because a pause or game over may have left timeScale at 0.
            Time.timeScale = 1;
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 50, 100, 30), "Instructions"))
        {
            Application.LoadLevel(2);
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 20, 100, 30), "Quit"))
        {
            Application.Quit();
        }
    }
}
