/*
 * Builds, on first read, a fixed table of five business jobs and hands them out by zero-based
 * index. Each job is a Business level with the Attack goal on the "city" map, and its id is its
 * place in the list. Example's start reaches a job as "business N" with N one-based, so N runs 1
 * to 5.
 */
using System.Collections.Generic;
using UnityEngine;

// singleton class to store all business jobs
public class BusinessLevels {

    // jobs in id order
    private List<Level> levels = new List<Level>();

    // singleton logic
    private static BusinessLevels _instance;
    /// <summary>
    /// Built on first read, which fills the whole table at once.
    /// </summary>
    public static BusinessLevels instance
    {
        get
        {
            if (_instance == null)
                _instance = new BusinessLevels();
            return _instance;
        }
    }

    private BusinessLevels()
    {
        Level currentLevel;

        // pays money for each kill when the timer ends
        currentLevel = new Level(levels.Count, "Business 1", Level.LevelType.Business, Level.GoalType.Attack, "city");
        currentLevel.description = "Earn 100$ for each kill in 1 minute";
        currentLevel.earningType = "kill";
        currentLevel.possibleEarnings = "money";
        currentLevel.earningAmmount = 100;
        // gameDuration is in seconds, matching the description: 60 here, 120 for the two-minute
        // jobs.
        currentLevel.gameDuration = 60;
        currentLevel.lockDays = 1;
        levels.Add(currentLevel);

        // pays money for each headshot when the timer ends
        currentLevel = new Level(levels.Count, "Business 2", Level.LevelType.Business, Level.GoalType.Attack, "city");
        currentLevel.description = "Earn 50$ for each headshot in 1 minute";
        currentLevel.earningType = "headshot";
        currentLevel.possibleEarnings = "money";
        currentLevel.earningAmmount = 50;
        currentLevel.gameDuration = 60;
        currentLevel.lockDays = 1;
        levels.Add(currentLevel);

        // pays gold at the headshot target
        currentLevel = new Level(levels.Count, "Business 3", Level.LevelType.Business, Level.GoalType.Attack, "city");
        currentLevel.description = "Make 3 headshots in 2 minutes to earn 5 gold";
        // This job's target is headshotsCount; the two kill-target jobs below set killsCount and
        // leave earningType unset.
        currentLevel.earningType = "headshotwin";
        currentLevel.headshotsCount = 3;
        currentLevel.possibleEarnings = "gold";
        currentLevel.earningAmmount = 5;
        currentLevel.gameDuration = 120;
        currentLevel.lockDays = 2;
        levels.Add(currentLevel);

        // pays armor at the kill target
        currentLevel = new Level(levels.Count, "Business 4", Level.LevelType.Business, Level.GoalType.Attack, "city");
        currentLevel.description = "Kill 5 enemies in 2 minutes to earn 1 armor";
        currentLevel.killsCount = 5;
        currentLevel.possibleEarnings = "armor";
        currentLevel.earningAmmount = 1;
        currentLevel.gameDuration = 120;
        currentLevel.lockDays = 2;
        levels.Add(currentLevel);

        // pays aids at the kill target
        currentLevel = new Level(levels.Count, "Business 5", Level.LevelType.Business, Level.GoalType.Attack, "city");
        currentLevel.description = "Kill 4 enemies in 2 minutes to earn 2 aids";
        currentLevel.killsCount = 4;
        currentLevel.possibleEarnings = "aids";
        currentLevel.earningAmmount = 2;
        currentLevel.gameDuration = 120;
        currentLevel.lockDays = 3;
        levels.Add(currentLevel);
    }

    // null for any index outside the table
    public Level getByIndex(int index)
    {
        // For example "business 0" asks for -1 and "business 6" for 5, and both give null.
        if (index < 0 || index >= levels.Count)
        {
            return null;
        }
        return levels[index];
    }
}
