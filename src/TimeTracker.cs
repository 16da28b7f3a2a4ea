using UnityEngine;

public class TimeTracker : MonoBehaviour
{
    private float time;
    private TextMesh text;

    private bool hintSent = false;


    // Use this for initialization
    private void Awake()
    {
        if (!GameManager.instance.isTimeTrackerNeeded())
        {
            gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        text = GetComponent<TextMesh> ();
        // One extra second is added so the display starts at the full duration after the first
        // frame's decrement.
        time = GameManager.instance.getCurrentLevel().gameDuration + 1f;
    }
	
    // Update is called once per frame
    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;
            // hintSent keeps the ten-second warning to a single call.
            if (time < 10 && !hintSent)
            {
                GameManager.showHint("10 seconds remaining");
                hintSent = true;
            }
        }

        text.text = TimerUtil.timeToString(time);
        // Once time reaches zero, timerFinished is called only while the game is not finished.
        if (time <= 0 && !GameManager.instance.isGameFinished)
        {
            GameManager.instance.timerFinished();
        }
    }
}
