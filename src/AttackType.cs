/*
 * Tracks kill and headshot goals for Attack levels. GameManager.startGame creates this handler and
 * calls gameStart, which copies the targets from the current level and binds the on-screen
 * counter, so gameStart must run before addKill or shotEvent write to that counter. Each kill or
 * head shot raises a counter, refreshes the bar and in many cases calls checkWin, which ends the
 * level through GameManager.doWinAction. Business levels also pay the player through PlayerModel,
 * either once when a target is reached or per kill or head shot when the timer runs out.
 */
using UnityEngine;

// class of attack goal type
public class AttackType : AbstractType {

    // text view of ingame info
    private TextMesh menuBar;

    public AttackType()
	{
    }

    public override void gameStart()
    {
        // Counters start from zero, and the targets come from the level, where zero means that
        // goal is not tracked.
        currentKillsCount = 0;
        currentHeadshotsCount = 0;
        killsNeededCount = GameManager.instance.getCurrentLevel().killsCount;
        headshotsNeededCount = GameManager.instance.getCurrentLevel().headshotsCount;

        // enable/show current counters
        menuBar = MenuController<GameMenuController>.instance.menuBar;
        menuBar.gameObject.SetActive(true);
        // Business levels show "-" until the first counted kill or head shot writes an earnings
        // figure, while missions show progress such as "0/3" at once.
        if (GameManager.instance.getCurrentLevel().type == Level.LevelType.Business)
        {
            menuBar.text = "-";
        }
        else
        {
            updateMenuBarForMissions();
        }
        GameManager.showHint(GameManager.instance.getCurrentLevel().description);
    }

    public override void checkWin()
    {
        // The > 0 check keeps an unset target from winning immediately, because with
        // killsNeededCount 0 the starting count of 0 would already satisfy >=.
        if (currentKillsCount >= killsNeededCount && killsNeededCount > 0)
        {
            // A business win adds earningAmmount once to the resource named by possibleEarnings,
            // e.g. 1200 gold plus 500 gives 1700. A value other than the four strings checked adds
            // nothing, but the level is still won.
            if (GameManager.instance.getCurrentLevel().type == Level.LevelType.Business)
            {
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "gold")
                {
                    PlayerModel.instance.setGold(PlayerModel.instance.getGold() + GameManager.instance.getCurrentLevel().earningAmmount);
                }
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "money")
                {
                    PlayerModel.instance.setMoney(PlayerModel.instance.getMoney() + GameManager.instance.getCurrentLevel().earningAmmount);
                }
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "armor")
                {
                    PlayerModel.instance.setArmory(PlayerModel.instance.getArmory() + GameManager.instance.getCurrentLevel().earningAmmount);
                }
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "aids")
                {
                    PlayerModel.instance.setAids(PlayerModel.instance.getAids() + GameManager.instance.getCurrentLevel().earningAmmount);
                }
            }
            GameManager.instance.doWinAction();
        }
        // The headshot target follows the same zero guard and the same one-time business payout as
        // the kill target above.
        if (currentHeadshotsCount >= headshotsNeededCount && headshotsNeededCount > 0)
        {
            if (GameManager.instance.getCurrentLevel().type == Level.LevelType.Business)
            {
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "gold")
                {
                    Debug.Log(GameManager.instance.getCurrentLevel().earningAmmount + " + " + PlayerModel.instance.getGold());
                    PlayerModel.instance.setGold(PlayerModel.instance.getGold() + GameManager.instance.getCurrentLevel().earningAmmount);
                }
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "money")
                {
                    PlayerModel.instance.setMoney(PlayerModel.instance.getMoney() + GameManager.instance.getCurrentLevel().earningAmmount);
                }
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "armor")
                {
                    PlayerModel.instance.setArmory(PlayerModel.instance.getArmory() + GameManager.instance.getCurrentLevel().earningAmmount);
                }
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "aids")
                {
                    PlayerModel.instance.setAids(PlayerModel.instance.getAids() + GameManager.instance.getCurrentLevel().earningAmmount);
                }
            }
            GameManager.instance.doWinAction();
        }
    }

    public override void timerFinished()
    {
        // On timeout, business "kill" and "headshot" jobs pay count × earningAmmount in gold or
        // money as their possibleEarnings says, e.g. 7 kills × 100 = 700, and always count as won;
        // every other case is a timeout loss.
        if (GameManager.instance.getCurrentLevel().type == Level.LevelType.Business)
        {
            if (GameManager.instance.getCurrentLevel().earningType == "kill")
            {
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "gold")
                {
                    PlayerModel.instance.setGold(PlayerModel.instance.getGold() + currentKillsCount * GameManager.instance.getCurrentLevel().earningAmmount);
                }
                else
                {
                    // Any possibleEarnings other than "gold" is paid through addMoney in this
                    // branch.
                    PlayerModel.instance.addMoney(currentKillsCount * GameManager.instance.getCurrentLevel().earningAmmount);
                }
                GameManager.instance.doWinAction();
            }
            else if (GameManager.instance.getCurrentLevel().earningType == "headshot")
            {
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "gold")
                {
                    PlayerModel.instance.setGold(PlayerModel.instance.getGold() + currentHeadshotsCount * GameManager.instance.getCurrentLevel().earningAmmount);
                }
                else
                {
                    PlayerModel.instance.addMoney(currentHeadshotsCount * GameManager.instance.getCurrentLevel().earningAmmount);
                }
                GameManager.instance.doWinAction();
            }
            else
            {
                GameManager.showHint("Time Passed...");
                GameManager.instance.doDeathAction(GameManager.MissionFailReason.Time);
            }
        }
        else
        {
            GameManager.showHint("Time Passed...");
            GameManager.instance.doDeathAction(GameManager.MissionFailReason.Time);
        }
    }

    public override void shotEvent(string info)
    {
        Debug.Log(info);
        // Only a "head" result is counted; any other shot info is logged and otherwise ignored.
        if (info == "head")
        {
            currentHeadshotsCount++;
            if (GameManager.instance.getCurrentLevel().type == Level.LevelType.Business)
            {
                // A "headshot" business job shows running earnings, e.g. 3 head shots × 50 =
                // "150$" for money or "150" for gold, and leaves the payout to the timer. A
                // "headshotwin" job shows the plain count and can win at once.
                if (GameManager.instance.getCurrentLevel().earningType == "headshot")
                {
                    if (GameManager.instance.getCurrentLevel().possibleEarnings == "money")
                    {
                        menuBar.text = currentHeadshotsCount * GameManager.instance.getCurrentLevel().earningAmmount + "$";
                    }
                    if (GameManager.instance.getCurrentLevel().possibleEarnings == "gold")
                    {
                        menuBar.text = (currentHeadshotsCount * GameManager.instance.getCurrentLevel().earningAmmount) + "";
                    }
                } 
                else if (GameManager.instance.getCurrentLevel().earningType == "headshotwin")
                {
                    menuBar.text = currentHeadshotsCount + "";
                    checkWin();
                }
            }
            else if (GameManager.instance.getCurrentLevel().type == Level.LevelType.Mission && headshotsNeededCount > 0)
            {
                updateMenuBarForMissions();
                checkWin();
            }
        }
    }

    public override void addKill()
    {
        currentKillsCount++;
        if (GameManager.instance.getCurrentLevel().type == Level.LevelType.Business)
        {
            // Business "kill" jobs only display earnings here and do not call checkWin, so the
            // payout comes from timerFinished.
            if (GameManager.instance.getCurrentLevel().earningType == "kill")
            {
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "money")
                {
                    menuBar.text = currentKillsCount * GameManager.instance.getCurrentLevel().earningAmmount + "$";
                }
                if (GameManager.instance.getCurrentLevel().possibleEarnings == "gold")
                {
                    menuBar.text = (currentKillsCount * GameManager.instance.getCurrentLevel().earningAmmount) + "";
                }
            }
            else
            {
                // Headshot-based business jobs still count kills but keep the bar showing headshot
                // figures.
                if (GameManager.instance.getCurrentLevel().earningType == "headshot")
                {

                } else if (GameManager.instance.getCurrentLevel().earningType == "headshotwin")
                {
                   
                }
                else
                {
                    // Any other business earning type shows the raw kill count and can end the
                    // level through checkWin.
                    menuBar.text = currentKillsCount + "";
                    checkWin();
                }
            }
        }
        else
        {
            // Missions refresh their progress and check for a win after each kill.
            updateMenuBarForMissions();
            checkWin();
        }
    }

    // depending on the goal type changes value of counter
    private void updateMenuBarForMissions()
    {
        // A kill target takes precedence over a headshot target. For example, 2 of 3 kills shows
        // "2/3", and a headshot-only mission at 1 of 5 shows "1/5".
        if (killsNeededCount > 0)
        {
            menuBar.text = currentKillsCount + "" + "/" + killsNeededCount;
        }
        else
        {
            menuBar.text = currentHeadshotsCount + "" + "/" + headshotsNeededCount;

        }
    }
}
