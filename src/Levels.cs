/*
 * Builds the fixed catalog of 19 city missions once, when the singleton is first used, and stores
 * each Level by name, with a second map from numeric id to name. getByIndex resolves an id through
 * both maps, and attachGameObject links a scene object to the level with the same name. The class
 * also keeps a level counter that is persisted in PlayerPrefs under the "Level" key.
 */
using System.Collections.Generic;
using UnityEngine;

// singleton class to store all levels data
public class Levels {

    // Map of all levels
    private Dictionary<string, Level> levels = new Dictionary<string, Level>();
    /// <summary>
    /// Maps each id to its level name. Ids are handed out from 0 in insertion order, so id 0 is
    /// "Mission 1" and id 18 is "Mission 19".
    /// </summary>
    private Dictionary<int, string> levelNameMap = new Dictionary<int, string>();
    
    // singleton logic
    private static Levels _instance;
    public static Levels instance
    {
        get
        {
            if (_instance == null)
                _instance = new Levels();
            return _instance;
        }
    }

	private Levels ()
    {
        // Loads or initialises the persisted counter before any level is built, so it is ready as
        // soon as the singleton exists.
        setupCurrentLevel();
        Level currentLevel;
        // Incremented after each level is added, which keeps every level's id equal to its
        // position in the list.
        int currentId = 0;
        string name;

        name = "Mission 1";
        // An Attack level with a kill target of 3 and no gameDuration, so it has no timer and only
        // kills can finish it.
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Attack, "city");
        currentLevel.description = "Mission: Kill 3 enemies";
        currentLevel.killsCount = 3;
        currentLevel.startPosition = new Vector3(12.4f, 14f, -51.5f);
        currentLevel.startRotation = new Vector3(0f, -95, 0f);
        currentLevel.moneyBonus = 600;
        levelNameMap.Add(currentId, name);
        // Dictionary.Add throws on a repeated key, so every name here, and every id in
        // levelNameMap, must be unique.
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 2";
        // Waves levels set only wavesCount; the per-wave kill target is built up at runtime
        // through incrementKillsNeededCount.
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Waves, "city");
        currentLevel.description = "Mission: Complete 2 waves";
        currentLevel.wavesCount = 2;
        currentLevel.startPosition = new Vector3(-33, 18.6f, -45.5f);
        currentLevel.startRotation = new Vector3(0f, -90, 0f);
        currentLevel.moneyBonus = 800;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 3";
        // A Survive level is won when its 60-second timer runs out.
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Survive, "city");
        currentLevel.description = "Survive 1 minute";
        currentLevel.gameDuration = 60;
        currentLevel.startPosition = new Vector3(-18.6f, 0.3f, 56.5f);
        currentLevel.startRotation = new Vector3(0f, 142, 0f);
        currentLevel.moneyBonus = 1000;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 4";
        // Run goals are handled by DefendType in GameManager.startGame, and this one is timed at
        // 90 seconds.
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Run, "city");
        currentLevel.description = "Don't let enemies to run away";
        currentLevel.startPosition = new Vector3(4.3f, 19.2f, -103.5f);
        currentLevel.startRotation = new Vector3(0f, 0, 0f);
        currentLevel.gameDuration = 90;
        currentLevel.moneyBonus = 800;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 5";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Waves, "city");
        currentLevel.description = "Mission: Complete 2 waves";
        currentLevel.wavesCount = 2;
        currentLevel.startPosition = new Vector3(11.91f, 16.2f, -28.7f);
        currentLevel.startRotation = new Vector3(0f, -74.63f, 0);
        currentLevel.moneyBonus = 1100;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 6";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Attack, "city");
        // A timed Attack level: 10 kills within 100 seconds win, and a non-business level whose
        // timer expires is lost.
        currentLevel.description = "Mission: Kill 10 enemies in 100 seconds";
        currentLevel.killsCount = 10;
        currentLevel.startPosition = new Vector3(-33.33f, 18.87f, -29.26f);
        currentLevel.startRotation = new Vector3(0f, 60, 0f);
        currentLevel.gameDuration = 100;

        // moneyBonus is paid only the first time the level raises the player's achieved level.
        currentLevel.moneyBonus = 1200;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 7";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Attack, "city");
        currentLevel.description = "Mission: Kill 24 enemies";
        currentLevel.killsCount = 24;
        currentLevel.startPosition = new Vector3(-18.72f, 10.7f, -0.5f);
        currentLevel.startRotation = new Vector3(0f, 70.92f, 0f);
        currentLevel.moneyBonus = 1250;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 8";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Attack, "city");
        currentLevel.description = "Mission: Kill 17 enemies in 3 minutes";
        currentLevel.killsCount = 17;
        currentLevel.startPosition = new Vector3(-21, 37.35f, 12.3f);
        currentLevel.startRotation = new Vector3(0f, 165, 0f);
        currentLevel.gameDuration = 180;
        currentLevel.moneyBonus = 1300;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 9";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Attack, "city");
        currentLevel.description = "Mission: Kill 14 enemies in 100 seconds";
        currentLevel.killsCount = 14;
        currentLevel.startPosition = new Vector3(-18.72f, 10.7f, -0.5f);
        currentLevel.startRotation = new Vector3(0f, 139.9f, 0f);
        currentLevel.gameDuration = 100;
        currentLevel.moneyBonus = 1400;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 10";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Survive, "city");
        currentLevel.description = "Survive 2 minutes";
        currentLevel.startPosition = new Vector3(-5, 15.05f, 41);
        currentLevel.startRotation = new Vector3(0f, 77.1f, 0f);
        currentLevel.gameDuration = 120;
        currentLevel.moneyBonus = 1500;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 11";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Run, "city");
        currentLevel.description = "Don't let enemies to enter the building";
        currentLevel.startPosition = new Vector3(-21, 37.35f, 12.3f);
        currentLevel.startRotation = new Vector3(0f, 165, 0f);
        currentLevel.gameDuration = 180;
        currentLevel.moneyBonus = 1550;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 12";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Attack, "city");
        currentLevel.description = "Kill 50 enemies in 5 minutes";
        currentLevel.killsCount = 50;
        currentLevel.startPosition = new Vector3(10.9f, .43f, 8.95f);
        currentLevel.startRotation = new Vector3(0f, -92.3f, 0f);
        currentLevel.gameDuration = 300;
        currentLevel.moneyBonus = 1650;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 13";
        // A timed Waves level, where the timer expiring before the fourth wave is cleared fails it
        // through WavesType.timerFinished.
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Waves, "city");
        currentLevel.description = "Mission: Complete 4 waves";
        currentLevel.wavesCount = 4;
        currentLevel.startPosition = new Vector3(25.6f, 11, 23.3f);
        currentLevel.startRotation = new Vector3(0f, -92.3f, 0f);
        currentLevel.gameDuration = 300;
        currentLevel.moneyBonus = 1700;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 14";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Attack, "city");
        currentLevel.description = "Kill 40 enemies in 5 minutes";
        currentLevel.killsCount = 40;
        currentLevel.startPosition = new Vector3(47.5f, 15.35f, 36.5f);
        currentLevel.startRotation = new Vector3(0f, -127f, 0f);
        currentLevel.gameDuration = 300;
        currentLevel.moneyBonus = 1700;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 15";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Survive, "city");
        currentLevel.description = "Survive 3 minutes";
        currentLevel.startPosition = new Vector3(-61.17f, 8.47f, -48.7f);
        currentLevel.startRotation = new Vector3(0f, 102, 0f);
        currentLevel.gameDuration = 180;
        currentLevel.moneyBonus = 1750;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 16";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Run, "city");
        currentLevel.description = "Enemies running on 2 sides, don't let them to enter the buldings";
        currentLevel.startPosition = new Vector3(-28.5f, 37, 15.58f);
        currentLevel.startRotation = new Vector3(0f, 180f, 0f);
        currentLevel.gameDuration = 180;
        currentLevel.moneyBonus = 1800;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 17";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Survive, "city");
        currentLevel.description = "Survive 3 minutes";
        currentLevel.startPosition = new Vector3(25.3f, 1.07f, -41);
        currentLevel.startRotation = new Vector3(0f, -132f, 0f);
        currentLevel.gameDuration = 180;
        currentLevel.moneyBonus = 1900;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 18";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Waves, "city");
        currentLevel.description = "Mission: Complete 4 waves";
        currentLevel.wavesCount = 4;
        currentLevel.startPosition = new Vector3(25.6f, 11, 19f);
        currentLevel.startRotation = new Vector3(0f, 159, 0f);
        // The only level here that turns on disableSitDown.
        currentLevel.disableSitDown = true;
        currentLevel.moneyBonus = 1950;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

        name = "Mission 19";
        currentLevel = new Level(currentId, name, Level.LevelType.Mission, Level.GoalType.Attack, "city");
        currentLevel.description = "Kill 45 enemies in 6 minutes";
        currentLevel.killsCount = 45;
        currentLevel.startPosition = new Vector3(1.31f, 29.3f, 83.65f);
        currentLevel.startRotation = new Vector3(0f, -178f, 0f);
        currentLevel.gameDuration = 360;
        currentLevel.moneyBonus = 2000;
        levelNameMap.Add(currentId, name);
        levels.Add(name, currentLevel);
        currentId++;

    }

    /// <summary>
    /// Returns the class's own dictionary, so callers see and share the same name-keyed map.
    /// </summary>
    public Dictionary<string, Level> getLevels()
    {
        return levels;
    }

    /// <summary>
    /// The GameObject's name must equal a level key such as "Mission 3" for the link to be made.
    /// </summary>
    public void attachGameObject(GameObject gameObject)
    {
        Level level;
        levels.TryGetValue(gameObject.name, out level);
        level.gameObject = gameObject;
    }

    public Level getByIndex(int index)
    {
        string name;
        Level level;
        // Both lookups must succeed; an id outside 0–18, such as 19 or -1, returns null.
        if (levelNameMap.TryGetValue(index, out name) && levels.TryGetValue(name, out level))
        {
            return level;
        }
        return null;
    }

    /// <summary>
    /// Static, so the counter is shared regardless of instance; it is written to PlayerPrefs on
    /// every change.
    /// </summary>
    private static int currentLevelID;

    public int getCurrentLevelID()
    {
        return currentLevelID;
    }

    // check if achieved level is set otherwise set it to 1
    public void setupCurrentLevel()
    {
        if (PlayerPrefs.HasKey("Level"))
        {
            currentLevelID = PlayerPrefs.GetInt("Level");
        } else
        {
            // A first run starts the counter at 1 and saves it right away, so later loads take the
            // first branch.
            currentLevelID = 1;
            PlayerPrefs.SetInt("Level", 1);
        }
    }

    // increase level
    public void increaseLevel()
    {
        currentLevelID++;
        // Saved immediately after each increment, e.g. a counter of 3 becomes 4 both in memory and
        // under "Level".
        PlayerPrefs.SetInt("Level", currentLevelID);
    }

    // set level
    public void setLevel(int id)
    {
        // Overwrites both the in-memory and the stored value with the given id, without any range
        // check.
        currentLevelID = id;
        PlayerPrefs.SetInt("Level", currentLevelID);
    }
}
