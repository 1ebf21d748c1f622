using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Threading;
using FairyGUI;
using UI;
using UI.dengluzhuce;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The server stand-ins, started once for the whole run, before any game starts.</summary>
public static class Servers
{
    public static GameServer Game1 = new GameServer(9590);
    public static GameServer Game2 = new GameServer(9591);
    public static WebServer Web = new WebServer(8090);

    static Servers()
    {
        Game1.Start();
        Game2.Start();
        Web.Start();
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8090");
    }

}

/// <summary>
/// Plays Unity's part for one start of the game: fresh statics, a GameObject "Main" with Initializer,
/// frames stepped on the stand-in's clock. Dispose quits the game and restores the resources it changed.
/// </summary>
public class GameHost : IDisposable
{
    static readonly string Res = Path.Combine(AppContext.BaseDirectory, "Resources", "data");
    readonly StringWriter _output = new StringWriter();
    readonly string[] _saved = { File.ReadAllText(Path.Combine(Res, "Setting.txt")), File.ReadAllText(Path.Combine(Res, "ServerList.xml")) };
    public readonly string DataPath;

    public GameHost(RuntimePlatform platform = RuntimePlatform.WindowsEditor, string identifier = "Test", string dataPath = null, string serverList = null, float startSeconds = 2.5f)
    {
        RuntimeHelpers.RunClassConstructor(typeof(Servers).TypeHandle);
        Reset();
        Console.SetOut(TextWriter.Synchronized(_output));
        DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Application.platform = platform;
        Application.persistentDataPath = DataPath;
        File.WriteAllText(Path.Combine(Res, "Setting.txt"), _saved[0].Replace("identifier=Test", "identifier=" + identifier));
        if (serverList != null) File.WriteAllText(Path.Combine(Res, "ServerList.xml"), serverList);
        new GameObject("Main").AddComponent<Initializer>();
        Player.Step(startSeconds);
    }

    public string Output { get { return _output.ToString(); } }
    public UI_dengluzhuce Login { get { return Window<UI_dengluzhuce>(); } }
    public GTextField Tip { get { return (GTextField)GRoot.inst.GetChild("tip"); } }
    public GObject Waitting { get { return GRoot.inst.GetChild("waitting"); } }

    public T Window<T>() where T : WindowEx
    {
        return (T)UIManager.Instance.GetWindow(typeof(T).Name);
    }

    public bool Showing<T>() where T : Window
    {
        for (int i = 0; i < GRoot.inst.numChildren; i++)
            if (GRoot.inst.GetChildAt(i) is T) return true;
        return false;
    }

    public void Click(GComponent window, string path) { window.GetChildByPath(path).FireClick(); }
    public void Send(string method, string arg) { GameObject.Find("Main").SendMessage(method, arg); }

    /// <summary>Runs frames until the condition holds, waiting in real time for the servers.</summary>
    public void StepUntil(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
            Player.Frame();
            Thread.Sleep(5);
        }
    }

    /// <summary>Runs frames for a while, for what should not happen.</summary>
    public void Settle()
    {
        for (int i = 0; i < 40; i++) { Player.Frame(); Thread.Sleep(5); }
    }

    /// <summary>Does what the player does, then waits until the server has received a T.</summary>
    public T Expect<T>(GameServer server, Action action) where T : class
    {
        int before;
        lock (server.Received) before = server.Received.Count;
        action();
        T received = null;
        StepUntil(() => { lock (server.Received) return (received = server.Received.Skip(before).OfType<T>().FirstOrDefault()) != null; });
        return received;
    }

    public void LogIn(string account = GameServer.KnownAccount)
    {
        Login.m_n8.text = account;
        Click(Login, "n35");
        StepUntil(() => GamePrecedure.CurrentStage == GamePrecedure.Stage.MainPage);
    }

    public void Dispose()
    {
        Player.Quit();
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        File.WriteAllText(Path.Combine(Res, "Setting.txt"), _saved[0]);
        File.WriteAllText(Path.Combine(Res, "ServerList.xml"), _saved[1]);
    }

    /// <summary>Each start is a new process for the game: every static of the game and the stand-ins anew.</summary>
    static void Reset()
    {
        foreach (Type type in new[] { typeof(Driver).Assembly, typeof(Player).Assembly }.SelectMany(a => a.GetTypes()))
        {
            FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (type.ContainsGenericParameters || fields.Any(f => f.IsInitOnly))
                continue;
            foreach (FieldInfo field in fields.Where(f => !f.IsLiteral))
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            if (type.TypeInitializer == null)
                continue;
            // reflection will not run a static constructor twice; a call in IL does
            DynamicMethod rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, type.Module, true);
            ILGenerator il = rerun.GetILGenerator();
            il.Emit(OpCodes.Call, type.TypeInitializer);
            il.Emit(OpCodes.Ret);
            rerun.Invoke(null, null);
        }
    }
}
