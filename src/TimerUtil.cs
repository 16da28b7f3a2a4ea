using UnityEngine;

// timer counted in game time
public class TimerUtil
{
    private bool running;
    private float finishTime;

    // starts the timer and returns true, unless it is already running
    public bool startTimer(float seconds)
    {
        if (running)
        {
            return false;
        }
        running = true;
        finishTime = Time.time + seconds;
        return true;
    }

    // true once the started time has passed; the timer then stops, so startTimer starts it again
    public bool isTimeFinished()
    {
        if (running && Time.time >= finishTime)
        {
            running = false;
            return true;
        }
        return false;
    }

    public void reset()
    {
        running = false;
    }

    // lets game time run again after a menu paused it
    public static void release()
    {
        Time.timeScale = 1f;
    }

    // minutes and two-digit seconds, floored: "1:05" for 65.9
    public static string timeToString(float seconds)
    {
        if (seconds <= 0)
        {
            return "0:00";
        }
        int wholeSeconds = (int)seconds;
        return wholeSeconds / 60 + ":" + (wholeSeconds % 60).ToString("00");
    }
}
