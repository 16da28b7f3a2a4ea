using UnityEngine;

// base of the enemies' behaviours; the state, timer and moveScript are the enemy's own
public abstract class AbstractBehavior
{
	protected EnemyScript enemyScript;
	protected TimerUtil timer;
	protected MoveScript moveScript;
	protected bool playerRevealed;

	protected string state
	{
		get { return enemyScript.getState(); }
	}

	public virtual void setEnemyScript(EnemyScript enemyScript)
	{
		this.enemyScript = enemyScript;
		timer = enemyScript.getTimer();
		moveScript = enemyScript.getMoveScript();
	}

	protected void changeState(string newState)
	{
		enemyScript.changeState(newState);
	}

	// a random value within value/1.5 either side
	protected float getRandValue(float value)
	{
		return Random.Range(value - value / 1.5f, value + value / 1.5f);
	}

	public abstract void doUpdateAction();

	public abstract void doBuddieDiedAction();
}
