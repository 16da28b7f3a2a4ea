// NormalBehavior's rules on an enemy that hunts the player: every look checks whether it sees the player
public class AttackerBehavior : NormalBehavior
{
	public override void setEnemyScript(EnemyScript enemyScript)
	{
		base.setEnemyScript(enemyScript);
		enemyScript.beAgressiveCommand();
	}
}
