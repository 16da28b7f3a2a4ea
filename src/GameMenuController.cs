/*
 * Menu controller that caches the shared PlayerScript instance when it starts.
 */
using UnityEngine;

public class GameMenuController : MenuController<GameMenuController>
{
    [HideInInspector]
    public PlayerScript player;

    public TextMesh menuBar;

    private void Start()
    {
        player = PlayerScript.instance;
    }
}
