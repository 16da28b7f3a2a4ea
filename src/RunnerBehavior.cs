// runs for the nearest target position; a buddy's death does not stop it
public class RunnerBehavior : AbstractBehavior
{
	public override void doUpdateAction()
	{
		switch (state)
		{
		case "run":
			moveScript.run();
			if (moveScript.cantMove())
			{
				runForTarget();
			}
			break;
		case "die":
			timer.startTimer(enemyScript.deadViewTime);
			if (timer.isTimeFinished())
			{
				enemyScript.remove();
			}
			break;
		default:
			runForTarget();
			break;
		}
	}

	private void runForTarget()
	{
		enemyScript.findAttackTarget();
		enemyScript.runCommand(enemyScript.getVectorToTarget());
	}

	public override void doBuddieDiedAction()
	{
	}
}
