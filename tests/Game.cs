// Shared by the tests: the engine's state is static, so the tests run one at a time, each on a clean
// engine and clean PlayerPrefs kept in a file of their own, with no settings file, and with the code's
// fixed addresses led to a closed local port (no connection) unless a test starts a server.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    static readonly int closedPort = ClosedPort();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.json"));
        Quiet();
        Scenes.Install();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
    }
    public void Dispose() { Quiet(); }
    static void Quiet()
    {
        Environment.SetEnvironmentVariable("GAME_SETTINGS_URL", null);
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + closedPort);
    }
    static int ClosedPort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
