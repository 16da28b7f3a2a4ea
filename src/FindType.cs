/*
 * Find-and-kill mode that counts kills against a needed total and shows the tally as
 * "kills/needed" on the menu bar. gameStart must run before incrementKillsNeededCount or addKill,
 * because those write to the menu bar it fetches.
 */
using UnityEngine;

public class FindType : AbstractType
{
    public int currentKillsCount;
    private TextMesh menuBar;

    public FindType()
        : base()
    {
    }

    public override void gameStart()
    {
        GameManager.showHint("Find and Kill all enemies");

        currentWave = 1;

        menuBar = MenuController<GameMenuController>.instance.menuBar;
        menuBar.gameObject.SetActive(true);
    }

    public override void checkWin()
    {
        if (currentKillsCount >= killsNeededCount)
        {
            GameManager.instance.doWinAction();
        }
    }

    public override void incrementKillsNeededCount(int count)
    {
        killsNeededCount += count;
        menuBar.text = this.currentKillsCount + "/" + killsNeededCount;
    }

    public override void addKill()
    {
        currentKillsCount++;
        menuBar.text = this.currentKillsCount + "/" + killsNeededCount;
        // Every kill checks for a win, so with 3 needed the third kill makes 3/3 and wins at once.
        checkWin();
    }

    public override void timerFinished()
    {
        GameManager.showHint("Time Passed...");
        GameManager.instance.doDeathAction(GameManager.MissionFailReason.Time);
    }
}
