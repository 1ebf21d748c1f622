/*
 * Starts a GameHost, checks the login window's texts, the hidden loading window, the confirm
 * window's text and the Login stage, then disposes the host and reads serialize.json and log.txt
 * from its data path.
 */
using System.IO;
using GameLogic;
using UI;
using UI.CommonUI;
using UI.LoadingUI;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheLoginScreenAndQuitWritesTheStores()
    {
        string dataPath;
        using (GameHost host = new GameHost())
        {
            // The path is copied out because both files are read only after the using block
            // disposes the host.
            dataPath = host.DataPath;
            Assert.Equal("版本号：1.0.3", host.Login.m_n38.text);
            Assert.Equal("龙腾一区（新服）", host.Login.m_n9.text);
            Assert.Equal(string.Empty, host.Login.m_n8.text);
            Assert.Equal("请输入账号", host.Login.m_n8.promptText);
            Assert.Equal("点击选服", host.Login.m_n13.text);
            Assert.Equal("开始游戏", ((UI.dengluzhuce.UI_KaiShiYouXi)host.Login.m_n35).m_n6.text);
            Assert.False(host.Showing<UI_Loading_win>());
            Assert.Equal("亲爱的玩家：本周末全服双倍经验，祝您游戏愉快！", host.Window<UI_Confirm_win>().m_n2.text);
            Assert.Equal(GamePrecedure.Stage.Login, GamePrecedure.CurrentStage);
        }
        Assert.Contains("noticeNumStr", File.ReadAllText(Path.Combine(dataPath, "serialize.json")));
        Assert.Contains("Disconnected Finished", File.ReadAllText(Path.Combine(dataPath, "log.txt")));
    }
}
