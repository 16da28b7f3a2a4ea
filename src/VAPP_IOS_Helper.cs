/*
 * Provides a static OpenUrl method whose body performs no action.
 */
using UnityEngine;

public class VAPP_IOS_Helper
{
    public static void OpenUrl(string url)
    {
    }
}
