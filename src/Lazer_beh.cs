using System;
using UnityEngine;

[Serializable]
public class Lazer_beh : MonoBehaviour
{
    /// <summary>
    /// Static, so the score outlives scene loads and is reset to 0 only by Restart in the pause
    /// menu.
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
