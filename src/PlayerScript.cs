/*
 * Keeps the latest awakened player in a static instance; its Start places the player at the
 * current level's start position and rotation, sets up GameManager's counter, then starts the
 * game.
 */
using UnityEngine;

// the player's component; its Start is the level's start
public class PlayerScript : MonoBehaviour
{
    public static PlayerScript instance;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        Level level = GameManager.instance.getCurrentLevel();
        transform.position = level.startPosition;
        transform.rotation = Quaternion.Euler(level.startRotation);
        GameManager.instance.setupCounter();
        GameManager.startGame(GetComponent<vp_FPPlayerEventHandler>());
    }
}
