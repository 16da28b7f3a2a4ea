/*
 * Runs wave levels. gameStart opens wave 1 and shows the counter, incrementKillsNeededCount raises
 * the current wave's kill target, and each kill calls checkWin. Reaching the target wins on the
 * last wave or starts the next wave with both counts reset to zero, and timer expiry is a loss.
 */
using UnityEngine;
using System;

// class of levels goal type 'waves'
public class WavesType : AbstractType {
    
    // reference to bar view
    private TextMesh menuBar;

    public WavesType()
    {
    }

    // gameStart for waves goal
    public override void gameStart()
    {
        currentKillsCount = 0;
        GameManager.showHint("Wave 1");
        currentWave = 1;

        // enable/show current stats
        menuBar = MenuController<GameMenuController>.instance.menuBar;
        menuBar.gameObject.SetActive(true);
    }

    // check if wave is over
    public override void checkWin() {
        // For example, with wavesCount 2 and a target of 5, the fifth kill in wave 1 starts wave
        // 2, and the fifth kill in wave 2 wins.
        if (currentKillsCount >= killsNeededCount)
        {
            if (currentWave.Equals(GameManager.instance.getCurrentLevel().wavesCount))
            {
                GameManager.instance.doWinAction();
            } else
            {
                currentWave++;
                currentKillsCount = 0;
                killsNeededCount = 0;
                Debug.Log("show hint Wave " + currentWave);
                GameManager.showHint("Wave " + currentWave);
            }
        }
    }

    // when time is up = fail
    public override void timerFinished()
    {
        GameManager.showHint("Time Passed...");
        GameManager.instance.doDeathAction(GameManager.MissionFailReason.Time);
    }

    public override void incrementKillsNeededCount(int count)
    {
        killsNeededCount += count;
        menuBar.text = currentKillsCount + "/" + killsNeededCount;
    }

    public override void addKill()
    {
        currentKillsCount++;
        menuBar.text = currentKillsCount + "/" + killsNeededCount;
        checkWin();
    }
}
