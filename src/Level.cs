using UnityEngine;

// class for single level data
public class Level {

    // all available goal types. Some of them planned to use in future
    public enum GoalType {
		Training, 
		Attack,
		Survive,
        Defend,
        Run,
        Find,
        Waves
    }

    // all available level types
    public enum LevelType {
        Mission,
        Business,
        Training
    }

    // level attributes
    public int id;
	/// <summary>
	/// Key in Levels and part of the win and loss event names, so it must be unique.
	/// </summary>
	public string name;
    public LevelType type;
    public GoalType goalType;
	public string scene;
    public Vector3 startPosition;
    public Vector3 startRotation;
	public string description;
	public int price;
    public GameObject gameObject;

    // attributes for several goal types, revision needed
    public int killsCount;
    public int headshotsCount;
    /// <summary>
    /// WavesType wins when the current wave number equals this.
    /// </summary>
    public int wavesCount;
    /// <summary>
    /// Seconds; 0 means no timer, e.g. 60 for "Survive 1 minute".
    /// </summary>
    public float gameDuration;

    // money reward for finishing
    public int moneyBonus;

    // determine if player can go in sit/prone pose
    public bool disableSitDown;


    // for business missions only
    public string possibleEarnings;
    /// <summary>
    /// Compared as exact strings: earningType "kill", "headshot", "headshotwin"; possibleEarnings
    /// "gold", "money", "armor", "aids".
    /// </summary>
    public string earningType;
    public int earningAmmount;

    public float lockDays;

    public Level(int id, string name, LevelType type, GoalType goalType, string scene)
    {
		this.id = id;
		this.name = name;
		this.type = type;
        this.goalType = goalType;
        this.scene = scene;
    }    
}
