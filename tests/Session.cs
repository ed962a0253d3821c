using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Stubs;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the game, as the example does it: its own save folder, the proxy at the web
/// stand-in (or at a closed local port when offline), the scene built, commands typed.
/// </summary>
public sealed class Session : IDisposable
{
    private static readonly WebPage s_web = new WebPage();

    public readonly string folder;
    public readonly string startOutput;

    /// <summary>profile: the saved profile's JSON to start from.</summary>
    public Session(bool online = true, string folder = null, string profile = null)
    {
        this.folder = folder ?? Directory.CreateTempSubdirectory().FullName;
        if (profile != null)
            File.WriteAllText(Path.Combine(this.folder, "playerData.json"), profile);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", this.folder);
        HttpClient.DefaultProxy = new WebProxy(online ? s_web.address : ClosedPort());
        startOutput = Capture(Host.Start);
    }

    public static PlayerData Data => GameManager.Instance.playerProfile.playerData;

    public PlayerData Saved
    {
        get
        {
            PlayerData saved = new PlayerData();
            JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(folder, "playerData.json")), saved);
            return saved;
        }
    }

    /// <summary>The line that show printed for the object.</summary>
    public string Shown(string name) => Array.Find(Do("show").Split('\n'), line => line.StartsWith(name + ": ")) ?? "";

    /// <summary>An object of the scene by name, active or not.</summary>
    public static Transform Find(string name, Transform from = null)
    {
        from ??= GameManager.Instance.transform.parent;
        if (from.name == name)
            return from;
        return Enumerable.Range(0, from.childCount).Select(i => Find(name, from.GetChild(i))).FirstOrDefault(found => found != null);
    }

    public static string[] ActiveChildren(Component parent) =>
        Enumerable.Range(0, parent.transform.childCount).Select(parent.transform.GetChild).Where(child => child.gameObject.activeSelf).Select(child => child.name).ToArray();

    /// <summary>Waits for the splash, then starts playing.</summary>
    public string Play() => Do("wait 3", "tap PlayButton", "wait 1");

    /// <summary>Types the commands; returns what was printed meanwhile.</summary>
    public string Do(params string[] commands) => Capture(() =>
    {
        foreach (string command in commands)
            Host.Run(command);
    });

    /// <summary>Stops this start and starts the game again on the same save folder.</summary>
    public Session Restart(bool online = true)
    {
        Dispose();
        return new Session(online, folder);
    }

    private static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    private static Uri ClosedPort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return new Uri("http://127.0.0.1:" + port);
    }

    public void Dispose() => EngineHost.UnloadAll();
}
