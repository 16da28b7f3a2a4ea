/*
 * Counts down a lock timer shown in a UILabel on the same object, then reports to the business
 * menu when the time runs out.
 */
using UnityEngine;

public class BusinessMenuTimerScript : MonoBehaviour
{
    public float remainingTime;
    private UILabel label;

    public BusinessMenuScript businessMenu;

    private void Start()
    {
        label = gameObject.GetComponent<UILabel>();
    }

    private void Update()
    {
        if (remainingTime > 0)
        {
            label.text = TimerUtil.timeToString(remainingTime);
            remainingTime -= Time.deltaTime;
        }
        else
        {
            // While remainingTime stays at or below zero, this call repeats on every frame.
            businessMenu.lockTimerFinished();
        }
    }
}
