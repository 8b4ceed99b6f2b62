/*
 * Draws the instructions screen: a column of control labels and three buttons, all placed by pixel
 * offsets from the screen centre and redrawn on every OnGUI call.
 */
using System;
using UnityEngine;

[Serializable]
public class Instructions_beh : MonoBehaviour
{
    public virtual void OnGUI()
    {
        // Offsets are pixels from the centre; changing one label's y can overlap its neighbours,
        // which sit 15 to 22 pixels apart.
        GUI.Label(new Rect((Screen.width / 2) - 30, (Screen.height / 2) - 170, 300, 300), "Instructions");
        GUI.Label(new Rect((Screen.width / 2) - 30, (Screen.height / 2) - 160, 300, 300), "-----------------");
        GUI.Label(new Rect((Screen.width / 2) - 22, (Screen.height / 2) - 148, 150, 30), "Controls");
        GUI.Label(new Rect((Screen.width / 2) - 33, (Screen.height / 2) - 130, 150, 30), "W - Forward");
        GUI.Label(new Rect((Screen.width / 2) - 33, (Screen.height / 2) - 115, 150, 30), "A - Left");
        GUI.Label(new Rect((Screen.width / 2) - 33, (Screen.height / 2) - 100, 150, 30), "D - Right");
        GUI.Label(new Rect((Screen.width / 2) - 33, (Screen.height / 2) - 85, 150, 30), "S - Back");
        GUI.Label(new Rect((Screen.width / 2) - 80, (Screen.height / 2) - 63, 200, 50), "Mouse1 or Spacebar - Shoot");
        GUI.Label(new Rect((Screen.width / 2) - 47, (Screen.height / 2) - 43, 160, 30), "Escape - Pause");
        // GUI.Button returns true on the OnGUI call in which the click is released, so each branch
        // runs once per click.
        if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 20, 100, 30), "PLAY GAME!"))
        {
            Application.LoadLevel(1);
            // Restores normal time, since Pause_beh leaves timeScale at 0 while paused or after
            // game over.
            Time.timeScale = 1;
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) + 10, 100, 30), "Main Menu"))
        {
            // Scene index 0 is the menu, 1 the game and 2 this screen, matching the calls in
            // Menu_beh.
            Application.LoadLevel(0);
        }

        if (GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) + 40, 100, 30), "Quit"))
        {
            Application.Quit();
        }
    }
}
