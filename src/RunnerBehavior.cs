// runs for the nearest target position, aiming again when its way is blocked; it dies as
// NormalBehavior's enemies do, and a buddy's death does not stop it
public class RunnerBehavior : NormalBehavior
{
	public override void doUpdateAction()
	{
		if (state == "die")
		{
			base.doUpdateAction();
		}
		else if (state == "run" && !moveScript.cantMove())
		{
			moveScript.run();
		}
		else
		{
			enemyScript.findAttackTarget();
			enemyScript.runCommand(enemyScript.getVectorToTarget());
		}
	}

	public override void doBuddieDiedAction()
	{
	}
}
