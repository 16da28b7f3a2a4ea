// Stand-ins for the UFPS kit (not the kit itself): the player's event handler with its HUD message,
// an enemy's gun and the mobile UI's win and death menus.
using UnityEngine;

public class vp_FPPlayerEventHandler : MonoBehaviour
{
    public vp_Message HUDText = new vp_Message("HUD");
}

// sends a text to where the message shows it (printed)
public class vp_Message
{
    private string messageName;

    public vp_Message(string messageName)
    {
        this.messageName = messageName;
    }

    public void Send(string text)
    {
        Debug.Log(messageName + ": " + text);
    }
}

public class vp_Shooter : MonoBehaviour
{
    public float fireDelay = 0.5f;
    public int shotCount;
    public Vector3 weaponPositionFix;
    private float lastShotTime = float.MinValue;

    // fires when the fire delay has passed since the last shot
    public bool TryFire()
    {
        if (Time.time < lastShotTime + fireDelay)
        {
            return false;
        }
        lastShotTime = Time.time;
        shotCount++;
        return true;
    }

    public void setWeaponPostionFix(Vector3 fix)
    {
        weaponPositionFix = fix;
    }
}

// The object named "RootUI": its menus pause play until TimerUtil.release().
public class vp_UFPSMobileDemo : MonoBehaviour
{
    public void openWinMenu()
    {
        Debug.Log("Win menu");
        Time.timeScale = 0f;
    }

    public void openDeathMenu(GameManager.MissionFailReason reason)
    {
        Debug.Log("Death menu: " + reason);
        Time.timeScale = 0f;
    }
}
