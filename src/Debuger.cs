using UnityEngine;

public class Debuger : MonoBehaviour
{

    public bool guiMode = false;
    static string text = string.Empty;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }

    void OnGUI()
    {
        if (guiMode)
            GUI.Label(new Rect(10, 10, 100, 700), text);
    }

    public static void Log(string log)
    {
        // The log only grows; nothing clears it, and each entry starts on a new line.
        text = text + "\n" + log;
    }



}
