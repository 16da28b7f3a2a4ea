using UnityEngine;

// goal type of surivival level
public class SurviveType : AbstractType {

	public SurviveType() {

    }

    // change message in the middle of the screen
    public override void gameStart() {
        GameManager.showHint("You need to survive");
    }

    /// <summary>
    /// Lasting until the timer ends is the only way to win; shots are ignored.
    /// </summary>
    public override void timerFinished()
    {
        GameManager.instance.doWinAction();
    }

    public override void shotEvent(string info)
    {
    }
}
