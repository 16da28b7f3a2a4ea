using UnityEngine;

// the business menu's component
public class BusinessMenuScript : MonoBehaviour
{
    public GameObject lockTimer;
    public GameObject startButton;

    // the job's lock is over: the timer hides and the job can be started
    public void lockTimerFinished()
    {
        lockTimer.SetActive(false);
        startButton.SetActive(true);
    }
}
