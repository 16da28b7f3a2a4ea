/*
 * Training mode only shows a hint at start and ignores shot events.
 */
using UnityEngine;

public class TrainingType : AbstractType
{
    public TrainingType()
        : base()
    {

    }

    public override void gameStart()
    {
        GameManager.showHint("Training");
   }

    public override void shotEvent(string info)
    { }
}
