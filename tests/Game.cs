// Shared by the tests: the engine's state is static, so the tests run one at a time, each on a clean
// engine and clean PlayerPrefs kept in a file of their own.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.json"));
        Scenes.Install();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
    }
}
