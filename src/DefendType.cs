/*
 * Defend mode: at start it hides the menu bar and shows the level's description as a hint.
 * Reaching the position fails the mission for defence, and outlasting the timer wins.
 */
using UnityEngine;

public class DefendType : AbstractType
{
    public DefendType()
        : base()
    {

    }

    public override void gameStart()
    {
        MenuController<GameMenuController>.instance.menuBar.gameObject.SetActive(false);
        GameManager.showHint(GameManager.instance.getCurrentLevel().description);
    }

    public override void enterPositionEvent()
    {
        GameManager.instance.doDeathAction(GameManager.MissionFailReason.Defence);
    }

    public override void timerFinished()
    {
        GameManager.instance.doWinAction();
    }

    public override void shotEvent(string info)
    { }
}
