using System;
using UnityEngine;

[Serializable]
public class Lazer_beh : MonoBehaviour
{
    /// <summary>
    /// Static, so the score outlives scene loads; Player_beh.Init resets it to 0 whenever the game
    /// level starts.
    /// </summary>
    public static int score;

    public virtual void OnTriggerEnter(Collider collision)
    {
        switch (collision.gameObject.name)
        {
            case "Wall":
                Destroy(gameObject);
                break;
        }
    }
}
