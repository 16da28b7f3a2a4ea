/*
 * Base for goal-type handlers. It holds the kill, headshot, wave and time counters they share, and
 * empty virtual hooks that GameManager forwards game events to; each subclass overrides only the
 * events its goal uses.
 */
using UnityEngine;

// abstract level counter
public abstract class AbstractType {
    public int killsNeededCount;
    public int headshotsNeededCount;
    public int currentKillsCount;
    public int currentHeadshotsCount;
    public int currentWave;
    public float surviveTime;

    public virtual void gameStart()
    {
    }

    public virtual void checkWin()
    {
    }

    public virtual void addKill()
    {
    }

    public virtual void incrementKillsNeededCount(int count)
    {
    }

    public virtual void timerFinished()
    {
    }

    public virtual void enterPositionEvent()
    {

    }

    public virtual void shotEvent(string info)
    {
    }
}
