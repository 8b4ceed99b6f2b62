/*
 * Toggles a pause with the Escape button and, while paused, draws a menu for returning to the
 * menu, restarting or quitting.
 */
using System;
using UnityEngine;

[Serializable]
public class Pause_beh : MonoBehaviour
{
    bool paused;

    public virtual void Update()
    {
        // "Escape" is a button name from the Input Manager, and GetButtonUp fires once on release.
        if (Input.GetButtonUp("Escape"))
        {
            if (!paused)
            {
                Time.timeScale = 0;
                paused = true;
            }
            else
            {
                // After game over time stays stopped.
                Time.timeScale = Player_beh.gameOver ? 0 : 1;
                paused = false;
            }
        }
    }

    public virtual void OnGUI()
    {
        if (paused)
        {
            GUI.backgroundColor = Color.white;
            GUI.contentColor = Color.white;
            // The box sits at fixed pixels 375, 200 while its size scales with the screen, so it
            // does not stay centred.
            GUI.Box(new Rect(375, 200, Screen.width / 2, Screen.height / 2), "Paused");
        }

        if (paused && GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 110, 110, 30), "Main Menu"))
        {
            Application.LoadLevel(0);
        }

        if (paused && GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 80, 110, 30), "Restart"))
        {
            Application.LoadLevel(1);
            // Statics survive the scene load, so lives and score must be reset here by hand.
            Player_beh.lives = 5;
            Lazer_beh.score = 0;
            Time.timeScale = 1;
        }

        if (paused && GUI.Button(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 50, 110, 30), "Quit"))
        {
            // Restores time before quitting, which matters in the editor where Quit does nothing.
            Time.timeScale = 1;
            Application.Quit();
        }
    }
}
