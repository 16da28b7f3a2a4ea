/*
 * Holds the single game session: the chosen level, the goal handler built for it, and whether the
 * level has ended. startGame stores the player event handler, picks a handler from the level's
 * goal type and starts it. Kill, shot, timer and position events are then forwarded to that
 * handler, which ends play through doWinAction or doDeathAction. Both of these set isGameFinished,
 * report the result and open the matching menu on the RootUI object.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager {

    //Singleton logic 
    private static GameManager _instance;

    /// <summary>
    /// Set through setCurrentLevel; if nothing was chosen, getCurrentLevel fills it from
    /// defaultLevel.
    /// </summary>
    private Level currentLevel;
    public bool isGameFinished;
    public Dictionary<int, EnemyScript> registeredEnemies = new Dictionary<int, EnemyScript>();

    // player event handler of current level
    private static vp_FPPlayerEventHandler playerEventHandler;

    //handler of goal type of current level
    public AbstractType gameTypeHandler;
    public int selectedSniperId;
    public bool hasArmor;
    /// <summary>
    /// Index into Levels used when no level was set; with the catalog there, 4 resolves to "Mission
    /// 5".
    /// </summary>
    public int defaultLevel = 4;

    public GameManager()
    {
    }

    //"static" part of singleton code
    public static GameManager instance
    {
        get
        {
            // Created lazily on first access and shared after that.
            if (_instance == null)
                _instance = new GameManager();
            return _instance;
        }
    }

    public void setupCounter()
    {
        this.isGameFinished = false;
    }

    public static void startGame(vp_FPPlayerEventHandler playerEH)
    {
        // This must be stored before the handler's gameStart runs, because showHint reads this
        // static field.
        playerEventHandler = playerEH;
        // Business levels mark their ticket as used before play starts.
        if (instance.currentLevel.type == Level.LevelType.Business)
        {
            PlayerModel.instance.setBusinessTicketUsed(instance.currentLevel);
        }
        if (instance.currentLevel.goalType == Level.GoalType.Find)
        {
            instance.gameTypeHandler = new FindType();
            instance.gameTypeHandler.gameStart();
        }
        else if (instance.currentLevel.goalType == Level.GoalType.Survive)
        {
            instance.gameTypeHandler = new SurviveType();
            instance.gameTypeHandler.gameStart();
        }
        else if (instance.currentLevel.goalType == Level.GoalType.Waves)
        {
            instance.gameTypeHandler = new WavesType();
            instance.gameTypeHandler.gameStart();
        }
        else if (instance.currentLevel.goalType == Level.GoalType.Defend || instance.currentLevel.goalType == Level.GoalType.Run)
        {
            instance.gameTypeHandler = new DefendType();
            instance.gameTypeHandler.gameStart();
        }
        else if (instance.currentLevel.goalType == Level.GoalType.Attack)
        {
            instance.gameTypeHandler = new AttackType();
            instance.gameTypeHandler.gameStart();
        }
        else
        {
            // Training goals, and any goal not matched above, fall back to TrainingType.
            instance.gameTypeHandler = new TrainingType();
            instance.gameTypeHandler.gameStart();
        }
        if (instance.currentLevel.type == Level.LevelType.Business)
        {
            NativeController.trackEvent("business_started_" + instance.getCurrentLevel().id);
        } 
        else if (instance.currentLevel.type == Level.LevelType.Mission)
        {
            NativeController.trackEvent("mission_started_" + instance.getCurrentLevel().id);
        }
        else
        {
            NativeController.trackEvent("training_started_" + instance.getCurrentLevel().id);
        }
        TimerUtil.release();
    }

    public void addKill()
    {
        // gameTypeHandler is only set by startGame, so event forwarding depends on startGame
        // having run first.
        gameTypeHandler.addKill();
    }

    public void addShot(string info)
    {
        if (info == "head")
        {
            SoundEffects.playSound(SoundEffects.instance.headShotShout);
        }
        gameTypeHandler.shotEvent(info);
    }

    public void timerFinished()
    {
        gameTypeHandler.timerFinished();
    }

    public void enterPositionEvent()
    {
        gameTypeHandler.enterPositionEvent();
    }

    public void ammoFinished()
    {
        showHint("no ammo");
        // Running dry fails only non-business Attack and Waves levels that are not yet won or lost;
        // elsewhere it just shows the hint.
        if (instance.currentLevel.type != Level.LevelType.Business && !isGameFinished)
        {
            if (instance.currentLevel.goalType == Level.GoalType.Attack || instance.currentLevel.goalType == Level.GoalType.Waves)
            {
                doDeathAction(MissionFailReason.Ammo);
            }
        }
    }

    public enum MissionFailReason
    {
        Death,
        Time,
        Defence,
        Run,
        Ammo
    }

    public void doWinAction()
    {
        isGameFinished = true;
        // Progress advances only when the won level is the furthest one reached and is not a
        // business job, which pays the money bonus once per level. For example, with achieved
        // level 3, winning id 3 sets it to 4 and pays the bonus, while replaying id 2 changes
        // nothing.
        if (PlayerModel.instance.getAchievedLevel() <= currentLevel.id && currentLevel.type != Level.LevelType.Business)
        {
            PlayerModel.instance.setAchievedLevel(currentLevel.id + 1);
            if (currentLevel.moneyBonus > 0)
            {
                PlayerModel.instance.addMoney(currentLevel.moneyBonus);
            }
        }
        NativeController.trackEvent("level win " + currentLevel.name);
        GameObject.Find("RootUI").GetComponent<vp_UFPSMobileDemo>().openWinMenu();
        // The rating dialog is never offered after the first level, whose id is 0.
        if (!RateUsUtil.isRatingDone() && currentLevel.id > 0)
        {
            RateUsUtil.showDialog();
        }
    }

    public void doDeathAction(MissionFailReason reason)
    {
        // Marking the level finished stops ammoFinished from failing it a second time.
        isGameFinished = true;
        NativeController.trackEvent("level loose " + currentLevel.name);
        GameObject.Find("RootUI").GetComponent<vp_UFPSMobileDemo>().openDeathMenu(reason);
    }

    public static void showHint(string hint)
    {
        // This depends on startGame having set playerEventHandler.
        playerEventHandler.HUDText.Send(hint);
    }

    public bool isTimeTrackerNeeded()
    {
        // A gameDuration of zero means the level is untimed. For example, "Mission 1" leaves it
        // unset and needs no timer, while "Mission 6" sets 100.
        return !instance.getCurrentLevel().gameDuration.Equals(0f);
    }

    public void setSelectedSniperId(int id)
    {
        selectedSniperId = id;
    }

    public int getSelectedSniperId()
    {
        return selectedSniperId;
    }

    public void setCurrentLevel(Level.LevelType type, int id)
    {
        if (type.Equals(Level.LevelType.Business))
        {
            // Business ids index BusinessLevels and all other types index Levels. An unknown
            // Levels index yields null, which getCurrentLevel later replaces with defaultLevel.
            currentLevel = BusinessLevels.instance.getByIndex(id);
        } else
        {
            currentLevel = Levels.instance.getByIndex(id);
        }
        
    }

    public void setCurrentLevel(Level level)
    {
        currentLevel = level;
    }

    public Level getCurrentLevel()
    {
        if (currentLevel == null)
        {
            currentLevel = Levels.instance.getByIndex(defaultLevel);
        }
        return currentLevel;
    }

}
