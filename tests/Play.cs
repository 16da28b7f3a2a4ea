using System;
using System.IO;
using UnityEngine;
using Xunit;

// GameManager, Levels and PlayerModel are process-wide singletons
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// scenes built and run as the example does, on a fresh save, keeping what they print
public static class Play
{
    public static string capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    // a fresh save and time running, as in a new run of the example
    private static void fresh()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
    }

    public static string start(params string[] scene)
    {
        fresh();
        return capture(() => Assert.True(Example.start(scene)));
    }

    // a level that no table holds, set as a menu would
    public static string start(Level level)
    {
        fresh();
        return capture(() =>
        {
            Engine.UnloadScene();
            GameManager.instance.setCurrentLevel(level);
            Example.buildLevel();
            Engine.RunFrame(1f / 30f);
        });
    }

    public static string run(params string[] commands)
    {
        return capture(() => Array.ForEach(commands, Example.command));
    }

    // shoots, waiting between shots for enemies to come, until the text is printed
    public static string shootUntil(string shot, string expected)
    {
        string output = "";
        for (int i = 0; i < 40 && !output.Contains(expected); i++)
        {
            output += run("wait 1", shot);
        }
        return output;
    }

    public static T find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static int count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }
}
