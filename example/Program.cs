// Unity's part, nothing more: builds the scene Unity would load - one GameObject "Main" with
// Initializer - and runs its frames in real time, taking a player's commands from standard input:
// show | click <Window> <path> | type <Window> <path> <text> | key Escape | send <GameObject> <method> [<arg>]
// | open <Window> | wait <seconds> | quit. A path joins child names or list item indexes with dots.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using FairyGUI;
using UI;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Real-time second before which no command is taken; "wait" sets it, and it starts at 0 so
    /// commands run from the first frame.
    /// </summary>
    static float waitUntil;

    static void Main(string[] args)
    {
        // The argument after --platform is parsed as a RuntimePlatform member name, so the flag
        // needs a value that follows it.
        int p = Array.IndexOf(args, "--platform");
        if (p >= 0) Application.platform = Enum.Parse<RuntimePlatform>(args[p + 1]);
        // Commands pass through a blocking queue filled by a background thread, so reading the
        // console never stalls frames; CompleteAdding at end of input is what lets the loop stop.
        BlockingCollection<string> commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.CompleteAdding();
        }) { IsBackground = true }.Start();

        // The scene exists before the first Player.Frame, as if Unity had loaded it.
        new GameObject("Main").AddComponent<Initializer>();
        Stopwatch clock = Stopwatch.StartNew();
        for (bool running = true; running; )
        {
            string command;
            // A command is taken only after any wait has run out, and at most one per frame, so
            // each command's effects get a frame before the next; TryTake never blocks the loop.
            if (Time.realtimeSinceStartup >= waitUntil && commands.TryTake(out command)) running = Run(command);
            else if (commands.IsCompleted && Time.realtimeSinceStartup >= waitUntil) running = false;
            Player.Frame();
            // Game time is kept from running ahead of the wall clock: with realtimeSinceStartup at
            // 2.050 s and the stopwatch at 2030 ms, ahead is 20 and the thread sleeps 20 ms.
            int ahead = (int)(Time.realtimeSinceStartup * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0) Thread.Sleep(ahead);
        }
        Player.Quit();
    }

    static bool Run(string line)
    {
        // Splitting into at most four parts keeps spaces in the last argument: "type W a.b hello
        // world" gives w[3] = "hello world".
        string[] w = line.Trim().Split(' ', 4);
        // Any failure, such as a missing argument, an unknown window or a bad number, is printed
        // and the loop goes on.
        try
        {
            switch (w[0])
            {
                case "show": Show(); break;
                case "click": Find(w[1], w[2]).FireClick(); break;
                case "type": Find(w[1], w[2]).text = w.Length > 3 ? w[3] : string.Empty; break;
                case "key": Input.Press(Enum.Parse<KeyCode>(w[1])); break;
                case "send": GameObject.Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : string.Empty); break;
                case "open": UIManager.Instance.OpenWindow(w[1]); break;
                // Seconds are added to the current real time; the invariant culture makes "0.5"
                // parse the same on every machine.
                case "wait": waitUntil = Time.realtimeSinceStartup + float.Parse(w[1], CultureInfo.InvariantCulture); break;
                case "quit": return false;
                case "": break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("command failed: " + line + ": " + e.GetBaseException().Message);
        }
        return true;
    }

    /// <summary>
    /// Takes the first root child whose runtime class name matches, such as UI_Login_win, and
    /// resolves the dotted path inside it.
    /// </summary>
    static GObject Find(string window, string path)
    {
        for (int i = 0; i < GRoot.inst.numChildren; i++)
        {
            GObject shown = GRoot.inst.GetChildAt(i);
            if (shown.GetType().Name == window) return ((GComponent)shown).GetChildByPath(path);
        }
        throw new ArgumentException("no window " + window + " is shown");
    }

    /// <summary>
    /// A Window prints a header and then only its children, one indent deeper; any other root child
    /// prints its own line at index i.
    /// </summary>
    static void Show()
    {
        for (int i = 0; i < GRoot.inst.numChildren; i++)
        {
            GObject shown = GRoot.inst.GetChildAt(i);
            if (shown is Window) Console.WriteLine("[window] " + shown.GetType().Name);
            Print(shown, i, shown is Window ? "  " : string.Empty, shown is Window);
        }
    }

    /// <summary>
    /// Each line holds index, name, type, and the text, hidden, disabled, prompt and url parts only
    /// when they apply; children then follow, two spaces deeper.
    /// </summary>
    static void Print(GObject obj, int index, string indent, bool childrenOnly = false)
    {
        if (!childrenOnly)
        {
            Console.WriteLine(indent + index + " " + obj.name + " " + obj.GetType().Name
                + (obj.text != null ? " \"" + obj.text + "\"" : string.Empty)
                + (obj.visible ? string.Empty : " hidden") + (obj.enabled ? string.Empty : " disabled")
                + (obj is GTextInput && ((GTextInput)obj).promptText != null ? " prompt=\"" + ((GTextInput)obj).promptText + "\"" : string.Empty)
                + (obj is GLoader && ((GLoader)obj).url != null ? " url=" + ((GLoader)obj).url : string.Empty));
            indent += "  ";
        }
        GComponent com = obj as GComponent;
        for (int i = 0; com != null && i < com.numChildren; i++) Print(com.GetChildAt(i), i, indent);
    }
}
