using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from clean shared state, builds its scene as the example host does and drives it
/// with the host's typed commands; what the game prints is kept in Output.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameConstants.activeCharacter = GameConstants.activeLevel = 1;
        GameConstants.carDestructionCount = 0;
        GameConstants.tempEnemy = null;
        TsAdsManager.FirstTimeFlag = false;
        SceneManager.sceneBuilder = Scenes.Build;
        Console.SetOut(output);
    }

    protected string Output => output.ToString();

    /// <summary>Builds the scene; the setup runs before its scripts wake, as a scene file's values would.</summary>
    protected static void Load(string scene, Action setup = null)
    {
        Engine.Load(scene);
        setup?.Invoke();
        Engine.Frame();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    protected static GameObject Find(string name) => Engine.objects.First(g => g && g.name == name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static bool Active(string name) => Find(name).activeInHierarchy;
}
