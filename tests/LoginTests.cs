/*
 * Covers the login screen, where m_n8 holds the account, m_n9 the server name and n35 is the login
 * button. The tests check the HPLogin the game server receives, the data its replies leave in the
 * managers, the checks made before any connection, and the choices kept when a second GameHost
 * starts on the same data path. Each GameHost resets the game's statics, so a second host in one
 * test behaves like a fresh start of the game.
 */
using DataCache;
using GameLogic;
using ProtoFiles;
using UI.CommonUI;
using UI.dengluzhuce;
using UnityEngine;
using Welrovo.Game;
using Xunit;

public class LoginTests
{
    [Fact]
    public void KnownAccountLogsInWithItsRoleAndEntersTheMainPage()
    {
        using (GameHost host = new GameHost())
        {
            host.Login.m_n8.text = GameServer.KnownAccount;
            // Expect returns as soon as the server holds the message, before its replies are
            // handled, so the stage is awaited separately.
            HPLogin login = host.Expect<HPLogin>(Servers.Game1, () => host.Click(host.Login, "n35"));
            host.StepUntil(() => GamePrecedure.CurrentStage == GamePrecedure.Stage.MainPage);

            // For a typed account, Passwd and Platform carry fixed values; only Puid comes from
            // the text field.
            Assert.Equal(new[] { "knight", "dsafwafwf", "1" }, new[] { login.Puid, login.Passwd, login.Platform });
            Assert.False(host.Showing<UI_dengluzhuce>());
            Assert.Equal(new object[] { "knight", 1, "龙腾一区" }, new object[] { ServerDataManager.UserAccount, ServerDataManager.ServerID, ServerDataManager.ServerName });
            Assert.Equal("龙骑士", ServerDataManager.instance.mUserRoleInfo.Name);
            Assert.Equal(20001, ServerDataManager.instance.mUserPlayerInfo.PlayerId);
            Assert.Equal(101, ServerDataManager.instance.getSkillInfoById(1).ItemId);
            Assert.Equal(7, ServerDataManager.instance.ShopItemList.Count);
            Assert.Equal(5, ItemManager.getUserItemByItemId(50001).Count);
            Assert.Equal("星辰军团", GuildDataManager.Instance.AllianceInfo.commonInfo.Name);
            Assert.True(GuildDataManager.Instance.MyAllianceInfo.HasAlliance);
        }
    }

    [Fact]
    public void NewAccountAsksForRoleCreationAndStaysOnTheLoginScreen()
    {
        using (GameHost host = new GameHost())
        {
            host.Login.m_n8.text = "newcomer";
            host.Expect<HPLogin>(Servers.Game1, () => host.Click(host.Login, "n35"));
            // UIManager logs that it has no UI_xuanzezhiye window; that log line is how the
            // attempt to open role creation shows here.
            host.StepUntil(() => host.Output.Contains("UIManager: no window UI_xuanzezhiye"));
            Assert.True(host.Showing<UI_dengluzhuce>());
            Assert.Equal(GamePrecedure.Stage.Login, GamePrecedure.CurrentStage);
        }
    }

    [Fact]
    public void LoginNeedsAnAccountAndAServerAndReportsAServerThatDoesNotAnswer()
    {
        // Three hosts are used because each case needs its own ServerList.xml, which GameHost
        // writes before starting and restores on Dispose.
        using (GameHost host = new GameHost())
        {
            // No frames are stepped, so the empty-account check and its tip happen inside the
            // click itself.
            host.Click(host.Login, "n35");
            Assert.Equal("账号不能为空", host.Tip.text);
        }
        // An empty server list leaves no server selected.
        using (GameHost host = new GameHost(serverList: "<ServerList/>"))
        {
            host.Login.m_n8.text = "knight";
            host.Click(host.Login, "n35");
            Assert.Equal("请先选择服务器", host.Tip.text);
        }
        // Port 9597 has no GameServer listening, since only 9590 and 9591 are started, so the
        // connection cannot succeed.
        using (GameHost host = new GameHost(serverList: "<ServerList><server id=\"7\" name=\"七区\" ip=\"127.0.0.1\" port=\"9597\" state=\"\" chargeAddress=\"127.0.0.1\" chargePort=\"8090\"/></ServerList>"))
        {
            Assert.Equal("七区", host.Login.m_n9.text);
            host.Login.m_n8.text = "knight";
            host.Click(host.Login, "n35");
            // The failure shows in a confirm window without stepping frames, and the proxy is left
            // disconnected.
            Assert.Equal("无法连接服务器，请稍后再试", host.Window<UI_Confirm_win>().m_n2.text);
            Assert.False(ServerProxy.Instance.Connected);
        }
    }

    [Fact]
    public void ChosenServerTypedAccountAndSeenNoticeAreKeptForTheNextStart()
    {
        // Kept so that the second host reuses the same persistent data path, as a restart of the
        // same install would.
        string dataPath;
        using (GameHost host = new GameHost())
        {
            dataPath = host.DataPath;
            Assert.True(host.Showing<UI_Confirm_win>());
            host.Click(host.Login, "n31");
            UI_dengluzhuce2 servers = host.Window<UI_dengluzhuce2>();
            Assert.Equal("1-2", ((UI_ZuJian2)servers.m_n1.GetChildAt(0)).m_n2.text);
            Assert.Equal("凤舞二区（火爆）", ((UI_ZuJian1)servers.m_n2.GetChildAt(0)).m_n9.text);
            // The path selects child n8 of item 0 in list n2, which the line above shows to be the
            // second-area server.
            host.Click(servers, "n2.0.n8");

            Assert.False(host.Showing<UI_dengluzhuce2>());
            Assert.Equal("凤舞二区（火爆）", host.Login.m_n9.text);
            Assert.Equal(2, PlayerPrefs.GetInt("RecentlyID"));
            host.Login.m_n8.text = "wanderer";
            // The login goes to Game2 on port 9591, so the chosen server's address is the one
            // actually used.
            Assert.Equal("wanderer", host.Expect<HPLogin>(Servers.Game2, () => host.Click(host.Login, "n35")).Puid);
        }
        using (GameHost host = new GameHost(dataPath: dataPath))
        {
            Assert.Equal("凤舞二区（火爆）", host.Login.m_n9.text);
            Assert.Equal("wanderer", host.Login.m_n8.text);
            Assert.False(host.Showing<UI_Confirm_win>());
        }
    }
}
