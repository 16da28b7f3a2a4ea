/*
 * Drives one enemy in a Unity scene. On Awake it caches its components, registers itself with
 * GameManager under its instance ID, and creates a behavior object that Update then runs every
 * frame. The behavior acts on the enemy through changeState, the timer, the move and shooter
 * accessors and the targeting methods, while this class keeps the state string, animator and gun
 * pose in step. A hit kills the enemy once and alerts registered enemies within buddyFeelRadius;
 * remove later unregisters and destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
	private void Awake()
	{
		mTransform = transform;
		timer = new TimerUtil();
		animator = GetComponent<Animator>();
		moveScript = GetComponent<MoveScript>();
		gunRenderHelper = GetComponent<EnemyGunRenderHelper>();
		vp_Shooter = GetComponent<vp_Shooter>();
		GameManager.instance.registeredEnemies.Add(GetInstanceID(), this);
		setBehaviorScript();
	}

	public void setBehaviorScript()
	{
		// NORMAL and any unlisted value fall to the default case, so every enemy gets a behavior
		// object before setEnemyScript links it back.
		switch (behavior)
		{
		default:
			behaviorScript = new NormalBehavior();
			break;
		case Behavior.RUNNER:
			behaviorScript = new RunnerBehavior();
			break;
		case Behavior.WATCHER:
			behaviorScript = new WatcherBehavior();
			break;
		case Behavior.ATTACKER:
			behaviorScript = new AttackerBehavior();
			break;
		}
		behaviorScript.setEnemyScript(this);
	}

	private void Update()
	{
		behaviorScript.doUpdateAction();
	}

	/// <summary>
	/// Only the first hit sets the die state, counts a kill and retags the object; later hits still
	/// record a shot and alert neighbours.
	/// </summary>
	public void hitMessage(string info)
	{
		if (!isDead)
		{
			mTransform.rotation = Quaternion.Euler(new Vector3(0f, mTransform.eulerAngles.y, 0f));
			changeState("die");
			GameManager.instance.addKill();
			isDead = true;
			gameObject.tag = "IgnorePlayerBullets";
		}
		GameManager.instance.addShot(info);
		// This enemy is also in the registry at distance zero, so with a positive radius it sends
		// the event to itself too.
		findNearBuddiesAndSendMessage();
	}

	protected void findNearBuddiesAndSendMessage()
	{
		foreach (KeyValuePair<int, EnemyScript> keyValuePair in GameManager.instance.registeredEnemies)
		{
			if (keyValuePair.Value != null && keyValuePair.Value.transform != null && Vector3.Distance(keyValuePair.Value.transform.position, transform.position) < buddyFeelRadius)
			{
				keyValuePair.Value.buddieDiedEvent();
			}
		}
	}

	public void findPlayerAsTarget()
	{
		GameObject player = PlayerScript.instance.gameObject;
		targetTransform = player.transform;
		// Points from this enemy's collider centre to a spot 1.2 units above the player's collider
		// centre, normalised so only the direction is kept.
		vectorToTarget = (player.GetComponent<Collider>().bounds.center + new Vector3(0f, 1.2f, 0f) - mTransform.GetComponent<Collider>().bounds.center).normalized;
	}

	public void findAttackTarget()
	{
		targetTransform = EnemyTargetPosition.getNearTargetPosition(mTransform.position);
		vectorToTarget = (targetTransform.position - mTransform.GetComponent<Collider>().bounds.center).normalized;
	}

	public Vector3 getVectorToTarget()
	{
		return vectorToTarget;
	}

	public bool checkIfTargetVisible()
	{
		if (mTransform == null || targetTransform == null)
		{
			return false;
		}
		Vector3 start = mTransform.position + new Vector3(0f, 1.5f, 0f);
		Vector3 end = targetTransform.position + new Vector3(0f, 1.33f, 0f);
		// The range test measures from the raised eye point to the target's base position, not to
		// end.
		if (Vector3.Distance(start, targetTransform.position) <= seeTargetRange)
		{
			Collider targetCollider = targetTransform.GetComponent<Collider>();
			Vector3 correction = (start - end).normalized;
			RaycastHit hit;
			// Because correction points from end back toward start, subtracting it moves the
			// line's start 1.2 units toward the target.
			Physics.Linecast(start - correction * 1.2f, end, out hit);
			// Sight is blocked only when the line hits something whose tag differs from the
			// target's and whose name is not Trigger; no hit at all counts as visible.
			if (hit.collider != null && hit.collider.tag != targetCollider.tag && hit.collider.name != "Trigger")
			{
				Debug.Log(hit.collider.name);
				Debug.DrawLine(start - correction * 1.2f, end, Color.blue, 5f);
				return false;
			}
			Debug.DrawLine(start - correction * 1.2f, end, Color.red, 5f);
			return true;
		}
		return false;
	}

	public void changeState(string newState)
	{
		// Every transition first resets movement, and the timer reset at the end makes the new
		// state time itself from this call.
		moveScript.reset();
		switch (newState)
		{
		case "walk":
			// In standMode, walk and run are redirected to look, so a standing enemy never enters
			// either moving state.
			if (standMode)
			{
				changeState("look");
			}
			else
			{
				state = "walk";
				animator.SetInteger("state", 0);
				gunRenderHelper.setToWalkPosition();
			}
			break;
		case "look":
			state = "look";
			animator.SetInteger("state", 2);
			gunRenderHelper.setToWalkPosition();
			break;
		case "fire":
			state = "fire";
			animator.SetInteger("state", 1);
			gunRenderHelper.setToFirePosition();
			break;
		case "die":
			state = "die";
			animator.SetInteger("state", 3);
			break;
		case "aim":
			state = "aim";
			animator.SetInteger("state", 5);
			gunRenderHelper.setToAimPosition();
			break;
		case "run":
			if (standMode)
			{
				changeState("look");
			}
			else
			{
				state = "run";
				animator.SetInteger("state", 6);
				gunRenderHelper.setToAimPosition();
			}
			break;
		default:
			state = "freeze";
			animator.SetInteger("state", -1);
			break;
		}
		timer.reset();
	}

	public void setBornPosition(BornScript position)
	{
		bornPosition = position;
	}

	public void runCommand(Vector3 direction)
	{
		moveScript.setDirection(direction);
		changeState("run");
	}

	public void beAgressiveCommand()
	{
		agressiveMode = true;
	}

	/// <summary>
	/// A born parameter overrides the inspector value only when it is positive; for example,
	/// walkTime 0 keeps the prefab's walkTime.
	/// </summary>
	public void installBornParams(BornScript.EnemyParams enemyParams)
	{
		if (enemyParams.buddyFeelRadius > 0)
		{
			buddyFeelRadius = enemyParams.buddyFeelRadius;
		}
		if (enemyParams.aimSpeed > 0f)
		{
			aimSpeed = enemyParams.aimSpeed;
		}
		if (enemyParams.seeTargetRange > 0f)
		{
			seeTargetRange = enemyParams.seeTargetRange;
		}
		if (enemyParams.walkTime > 0f)
		{
			walkTime = enemyParams.walkTime;
		}
		if (enemyParams.runTime > 0f)
		{
			runTime = enemyParams.runTime;
		}
		if (enemyParams.lookArroundTime > 0f)
		{
			lookArroundTime = enemyParams.lookArroundTime;
		}
		if (enemyParams.fireTime > 0f)
		{
			fireTime = enemyParams.fireTime;
		}
		if (enemyParams.aimTime > 0f)
		{
			aimTime = enemyParams.aimTime;
		}
		if (enemyParams.deadViewTime > 0f)
		{
			deadViewTime = enemyParams.deadViewTime;
		}
	}

	public void buddieDiedEvent()
	{
		behaviorScript.doBuddieDiedAction();
	}

	/// <summary>
	/// The spawn point is told first, and the registry entry is removed only if present, so an
	/// enemy that is already unregistered is still destroyed.
	/// </summary>
	public void remove()
	{
		if (bornPosition != null)
		{
			bornPosition.enemyRemovedEvent();
		}
		if (GameManager.instance.registeredEnemies.ContainsKey(GetInstanceID()))
		{
			GameManager.instance.registeredEnemies.Remove(GetInstanceID());
		}
		Destroy(gameObject);
	}

	public string getState()
	{
		return state;
	}

	public MoveScript getMoveScript()
	{
		return moveScript;
	}

	public vp_Shooter getShooterScript()
	{
		return vp_Shooter;
	}

	public TimerUtil getTimer()
	{
		return timer;
	}

	protected string state;

	protected Transform targetTransform;

	protected Vector3 vectorToTarget;

	public int buddyFeelRadius;

	public float aimSpeed;

	public float seeTargetRange;

	public float walkTime;

	public float runTime;

	public float lookArroundTime;

	public float fireTime;

	public float aimTime;

	public float deadViewTime;

	protected TimerUtil timer;

	protected Animator animator;

	protected MoveScript moveScript;

	protected EnemyGunRenderHelper gunRenderHelper;

	protected vp_Shooter vp_Shooter;

	[HideInInspector]
	public BornScript bornPosition;

	public bool agressiveMode;

	public bool standMode;

	private bool isDead;

	public Behavior behavior;

	protected AbstractBehavior behaviorScript;

	[HideInInspector]
	public Transform mTransform;

	public enum Behavior
	{
		NORMAL,
		RUNNER,
		WATCHER,
		ATTACKER
	}
}
