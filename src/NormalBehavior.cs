/*
 * Runs a per-frame state machine for a standard enemy: it wanders, pauses to look, and when the
 * player is revealed or the enemy is aggressive it turns toward the player, fires in bursts, then
 * runs off in a random direction. Most states start a randomised timer and leave when it ends or
 * movement is blocked.
 */
using UnityEngine;

public class NormalBehavior : AbstractBehavior
{
	public override void doUpdateAction()
	{
		switch (state)
		{
		case "walk":
			if (timer.startTimer(getRandValue(enemyScript.walkTime)))
			{
				moveScript.setRandomDirection();
			}
			moveScript.walk();
			if (timer.isTimeFinished() || moveScript.cantMove())
			{
				changeState("look");
			}
			break;
		case "look":
			if (timer.startTimer(getRandValue(enemyScript.lookArroundTime)))
			{
				enemyScript.findPlayerAsTarget();
			}
			if (timer.isTimeFinished())
			{
				if (playerRevealed || enemyScript.agressiveMode)
				{
					enemyScript.findPlayerAsTarget();
					if (enemyScript.checkIfTargetVisible())
					{
						changeState("aim");
					}
					else
					{
						playerRevealed = false;
						changeState("walk");
					}
				}
				else
				{
					changeState("walk");
				}
			}
			break;
		case "fire":
			timer.startTimer(getRandValue(enemyScript.fireTime));
			enemyScript.getShooterScript().TryFire();
			if (timer.isTimeFinished())
			{
				changeState("aim");
			}
			break;
		case "aim":
			if (timer.startTimer(getRandValue(enemyScript.aimTime)))
			{
				enemyScript.findPlayerAsTarget();
			}
			else if (enemyScript.mTransform.rotation != Quaternion.LookRotation(enemyScript.getVectorToTarget()))
			{
				enemyScript.mTransform.rotation = Quaternion.Slerp(enemyScript.mTransform.rotation, Quaternion.LookRotation(enemyScript.getVectorToTarget()), Time.deltaTime * enemyScript.aimSpeed);
				if (timer.isTimeFinished())
				{
					changeState("walk");
				}
			}
			else if (timer.isTimeFinished())
			{
				if (enemyScript.checkIfTargetVisible())
				{
					fireCount++;
					// Float Random.Range gives a value between 3 and 5: with a roll of 3.7,
					// fireCount 3 fires again, while fireCount 4 runs.
					if (fireCount < Random.Range(maxFireCount.x, maxFireCount.y))
					{
						changeState("fire");
					}
					else
					{
						changeState("run");
					}
				}
				else
				{
					changeState("run");
				}
			}
			break;
		case "run":
			if (enemyScript.getTimer().startTimer(getRandValue(enemyScript.runTime)))
			{
				enemyScript.getMoveScript().setRandomDirection();
			}
			moveScript.run();
			if (enemyScript.getTimer().isTimeFinished() || moveScript.cantMove())
			{
				if (enemyScript.checkIfTargetVisible())
				{
					enemyScript.changeState("look");
				}
				else
				{
					enemyScript.changeState("walk");
				}
			}
			break;
		case "die":
			timer.startTimer(enemyScript.deadViewTime);
			if (timer.isTimeFinished())
			{
				enemyScript.remove();
			}
			break;
		// Any state not listed above, such as freeze, picks a random direction and heading and
		// starts walking.
		default:
			enemyScript.getMoveScript().setRandomDirection();
			enemyScript.mTransform.rotation = Quaternion.Euler(new Vector3(0f, Random.Range(0, 360), 0f));
			changeState("walk");
			break;
		}
	}

	public override void doBuddieDiedAction()
	{
		fireCount = 0;
		// This is the only place fireCount returns to zero; an enemy that is not dying or firing
		// is forced to aim and marked as having seen the player.
		if (state != "die" && state != "fire")
		{
			playerRevealed = true;
			enemyScript.changeState("aim");
		}
	}

	private int fireCount;

	private Vector2 maxFireCount = new Vector2(3f, 5f);
}
