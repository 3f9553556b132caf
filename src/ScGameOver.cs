using UnityEngine;

public class ScGameOver : MonoBehaviour
{
    public static ScGameOver gGameOver;

    // The closed-eye image of the game-over screen.
    public GameObject objFishClose;

    void Awake()
    {
        gGameOver = this;
    }
}
