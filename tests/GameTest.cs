using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts fresh, with PlayerPrefs emptied and the first scene of example/ loaded.
/// </summary>
public abstract class GameTest
{
    static GameTest()
    {
        Scenes.Register();
    }

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Engine.Start();
    }

    protected static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }
    protected static T[] FindAll<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>(); }
    protected static Transform Truck() { return Find<RCC_CarControllerV3>().transform; }
    protected static bool[] Unlocked(LevelLockManager select) { return select.buttons.Select(b => b.GetComponent<Button>().interactable).ToArray(); }

    protected static void Open(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    /// <summary>Through level select and loading, as a level button does; the objective shows.</summary>
    protected static GameManager PlayLevel(int level)
    {
        Open("levelSelect");
        Find<LevelLockManager>().startLevel(level);
        Engine.Run(1);
        return GameManager.instance;
    }

    /// <summary>The objective closed and the truck on its spawn point.</summary>
    protected static GameManager ReadyLevel()
    {
        GameManager game = PlayLevel(0);
        game.readForGame();
        Engine.Run(0.3f);
        return game;
    }

    /// <summary>An object with a unit box collider, put in the running scene.</summary>
    protected static GameObject Place(Vector3 at, string tag = "Untagged", bool trigger = true)
    {
        var go = new GameObject(tag);
        go.tag = tag;
        go.transform.position = at;
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go;
    }

    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        action();
        Console.SetOut(console);
        return printed.ToString();
    }
}
