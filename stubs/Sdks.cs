// Stand-ins for the native SDKs: BuglyAgent (crash reporting) and iosSDKmanager (the iOS sign-in and
// billing bridge). They record and print what they are given; nothing signs in and nothing is paid.
using System;
using System.Collections.Generic;

/// <summary>
/// Store what the game passes to the crash reporter in static fields and each bridge call as text
/// in Calls, printing logs and calls instead of sending anything.
/// </summary>
public enum LogSeverity { LogInfo }

public static class BuglyAgent
{
    public static bool debugMode;
    public static bool exceptionHandler;
    public static string channel, version, user, appId;
    public static long delay;

    public static void ConfigDebugMode(bool enable) { debugMode = enable; }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        BuglyAgent.channel = channel;
        BuglyAgent.version = version;
        BuglyAgent.user = user;
        BuglyAgent.delay = delay;
    }

    public static void InitWithAppId(string appId) { BuglyAgent.appId = appId; }
    public static void EnableExceptionHandler() { exceptionHandler = true; }

    public static void PrintLog(LogSeverity level, string format, params object[] args)
    {
        Console.WriteLine("[bugly] " + level + " " + string.Format(format, args));
    }
}

public static class iosSDKmanager
{
    public static List<string> Calls = new List<string>();

    public static void Onlogin() { Record("Onlogin"); }
    public static void InitIos185SDK() { Record("InitIos185SDK"); }

    public static void Charge(string account, string serverId, string price, string roleName, string playerId, string productId, string a7, string a8, string a9)
    {
        Record("Charge", account, serverId, price, roleName, playerId, productId, a7, a8, a9);
    }

    static void Record(string method, params string[] args)
    {
        string call = method + "(" + string.Join(", ", args) + ")";
        Calls.Add(call);
        Console.WriteLine("[ios] " + call);
    }
}
