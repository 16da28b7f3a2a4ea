using UnityEngine;

// base of a menu's component; instance is the menu of the loaded scene
public class MenuController<T> : MonoBehaviour where T : MenuController<T>
{
    public static T instance;

    private void Awake()
    {
        instance = (T)this;
    }
}
