/*
 * Run the game on Android against GameHost and check the SDK calls it records, across a quit and a
 * second start on the same data path, and for reboots at start and after 2.5 seconds.
 */
using GameLogic;
using UnityEngine;
using Welrovo.Util;
using Xunit;

public class DriverTests
{
    const string Restart = "com.mellarel.restartgame.Restart.";

    [Fact]
    public void QuitTellsTheSdkClosesTheConnectionAndKeepsTheAccount()
    {
        string dataPath;
        using (GameHost host = new GameHost(RuntimePlatform.Android, "185"))
        {
            dataPath = host.DataPath;
            host.LogIn();
            Player.Quit();
            Assert.Contains("com.unity3d.player.UnityPlayer.SDKQuit()", AndroidJavaObject.Calls);
            host.StepUntil(() => host.Output.Contains("[game 9590] connection closed"));
        }
        // A second host on the same data path reads back the account the first session saved.
        using (GameHost host = new GameHost(RuntimePlatform.Android, "185", dataPath))
            Assert.Equal(GameServer.KnownAccount, SerializeManager.Instance.GetContent("Account"));
    }

    [Fact]
    public void RebootBeforeThePhaseTwoRestartsTheGame()
    {
        using (GameHost host = new GameHost(RuntimePlatform.Android, startSeconds: 0))
        {
            Player.Frame();
            Assert.Contains(Restart + "getInstance(Main)", AndroidJavaObject.Calls);
            EventDispatcher.TriggerEvent(Events.InitEvent.Reboot);
            Assert.Equal(Restart + "restart()", AndroidJavaObject.Calls[AndroidJavaObject.Calls.Count - 1]);
            host.Send("RestartGame", string.Empty);
            // The reboot event and the RestartGame message each record one restart() call, hence
            // two.
            Assert.Equal(2, AndroidJavaObject.Calls.FindAll(c => c == Restart + "restart()").Count);

            Player.Step(2.5f);
            EventDispatcher.TriggerEvent(Events.InitEvent.Reboot);
            // After 2.5 seconds of frames a reboot no longer restarts, so the count stays at two.
            Assert.Equal(2, AndroidJavaObject.Calls.FindAll(c => c == Restart + "restart()").Count);
        }
    }
}
