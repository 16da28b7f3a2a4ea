// NormalBehavior's rules on an enemy that stands: walk and run become look
public class WatcherBehavior : NormalBehavior
{
	public override void setEnemyScript(EnemyScript enemyScript)
	{
		base.setEnemyScript(enemyScript);
		enemyScript.standMode = true;
	}
}
