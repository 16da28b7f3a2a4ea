// Stand-in for the native analytics plugin (not the plugin itself): an event is printed.
using UnityEngine;

public class NativeController
{
    public static void trackEvent(string name)
    {
        Debug.Log("Event: " + name);
    }
}
