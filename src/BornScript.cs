/*
 * Spawns enemies near this object on a self-rescheduling Invoke loop, with each delay drawn at
 * random between bornFrequency.x and bornFrequency.y. Start picks the mode from the current
 * level's goal type. Waves and Find levels produce a per-wave quota; other levels keep a live
 * count capped at enemyLimit. In quota mode, each rise in the game type handler's wave number
 * resets the produced count and adds the new quota to the kills needed. Every spawned enemy is
 * given this spawner's behavior, a random position, optional aggression and enemyParams.
 */
using UnityEngine;

public class BornScript : MonoBehaviour {

	public GameObject[] characters;

	public EnemyScript.Behavior enemyBehavior;
	private TimerUtil timer;

	public Vector2 bornRadius = Vector2.one * 1.35f;
	public Vector2 bornFrequency;
	public int enemyLimit;
	private int enemyCount;

	public bool startRunning;

	public bool agressiveMode;
	public bool limitedProducing;
	private bool countProducedEnemiesMode;
	private int producedEnemyCount;
	private bool enemyProducingDone;

	public EnemyParams enemyParams;
	[System.Serializable]
	public class EnemyParams {
		public int buddyFeelRadius;
		public float aimSpeed;
		public float seeTargetRange;
		public float walkTime;
		public float runTime;
		public float lookArroundTime;
		public float fireTime;
		public float aimTime;
		public float deadViewTime;
	}

	public float multiplyParam;
	private int currentWave;

	// Use this for initialization
	void Start () {

		timer = new TimerUtil();

		if (GameManager.instance.getCurrentLevel ().goalType == Level.GoalType.Waves
		    || GameManager.instance.getCurrentLevel ().goalType == Level.GoalType.Find) {
			countProducedEnemiesMode = true;
		}else {
			countProducedEnemiesMode = false;
		}
		if (GameManager.instance.getCurrentLevel ().goalType == Level.GoalType.Find) {
			// Find levels start the first tick after 0.01 seconds, while other levels wait 0.5
			// seconds.
			Invoke("invokedUpdate", 0.01f);
		} else {
			Invoke("invokedUpdate", 0.5f);
		}
	}

	void invokedUpdate () { 
		// Returning here skips the re-Invoke below, so the loop ends and Start does not run again
		// to restart it.
		if (!gameObject.activeSelf) { 
			return;
		}
		if(countProducedEnemiesMode) {
			countModeUpdate();
		} else {
			normalModeUpdate();
		}
		
		// A fresh random delay is drawn on every tick.
		Invoke("invokedUpdate", getBornFrequency());
	}

	void normalModeUpdate () {
		if (timer.startTimer(getBornFrequency())) {
			// enemyCount only drops in enemyRemovedEvent when limitedProducing is false. With it
			// true, at most enemyLimit enemies spawn in total.
			if (enemyCount < enemyLimit) {
				createEnemy();
				enemyCount++;
			}
		} else {
		}
		if (timer.isTimeFinished()) {
			//nothing
		}
	}

	void countModeUpdate () {

		if (GameManager.instance.gameTypeHandler == null) {
			return;
		}

		// currentWave starts at 0, so the first wave the handler reports also triggers this block.
		if (currentWave < GameManager.instance.gameTypeHandler.currentWave) {
			currentWave = GameManager.instance.gameTypeHandler.currentWave;
			producedEnemyCount = 0;
			enemyProducingDone = false;
			Debug.Log(getWaveLimit());
			GameManager.instance.gameTypeHandler.incrementKillsNeededCount(getWaveLimit());
		}

		if (!enemyProducingDone) {
			if (timer.startTimer(getBornFrequency())) {
				// Once the quota is reached, the next tick only sets the done flag instead of
				// spawning.
				if (producedEnemyCount < getWaveLimit()) {
					createEnemy();
					producedEnemyCount++;
				} else {
					enemyProducingDone = true;
				}
			} else {
			}
			if (timer.isTimeFinished()) {
				//nothing
			}
		}
	}

	public void enemyRemovedEvent() {
		if (!limitedProducing) {
			enemyCount--;
		}
	}

	GameObject createEnemy () {

		GameObject enemy;
		// The integer overload returns 0 to 2999, so 1499 of the 3000 values pick characters[0].
		// The array needs at least two entries.
		float randParam = Random.Range(0,3000);
		if (randParam > 1500) 
		{
			enemy = Instantiate(characters[0]);
		} else {
			enemy = Instantiate(characters[1]);
		}

		EnemyScript  enemyScript = enemy.GetComponent<EnemyScript>();
		enemyScript.behavior = enemyBehavior;
		enemyScript.setBehaviorScript();
		// The offset is random on x and z within ±bornRadius, and height is kept.
		enemy.transform.position = transform.position + new Vector3(Random.Range(-bornRadius.x, bornRadius.x), 0 ,Random.Range(-bornRadius.y, bornRadius.y));
		enemyScript.setBornPosition(this);
		if (agressiveMode) {
			enemyScript.beAgressiveCommand();
		}

		enemyScript.installBornParams(enemyParams);

		return enemy;
	}
	
	float getBornFrequency() {
		return Random.Range(bornFrequency.x, bornFrequency.y);
	}
	int getWaveLimit () {

		if (currentWave == 1) {
			return enemyLimit;
		} else {
			// For example, enemyLimit 4, wave 3 and multiplyParam 0.5 give 6.
			return Mathf.RoundToInt(enemyLimit * (GameManager.instance.gameTypeHandler.currentWave * multiplyParam));
		}
	}

	void OnTriggerEnter () {
		Debug.Log("OnTriggerEnter");
	}
	
	void OnTriggerStay () {
		Debug.Log("OnTriggerStay");
	}
	
	void OnTriggerExit () {
		Debug.Log("OnTriggerExit");
	}
}
