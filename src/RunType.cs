/*
 * Run goal handler: reaching the guarded position fails the level with the Defence reason, timer
 * expiry wins, shots are ignored, and start shows the level description.
 */
using UnityEngine;

public class RunType : AbstractType {

	public RunType()
	{
        // nothing to initialize
    }

    public override void gameStart ()
    {
        GameManager.showHint(GameManager.instance.getCurrentLevel().description);
    }

    public override void enterPositionEvent ()
    {
        GameManager.instance.doDeathAction(GameManager.MissionFailReason.Defence);
    }

    // when time is up = win
    public override void timerFinished ()
    {
        GameManager.instance.doWinAction();
    }
  
    public override void shotEvent (string info)
    {
    }
    
}
