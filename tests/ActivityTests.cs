/*
 * Drive the activity window through a logged-in GameHost: each test opens it, has the game server
 * push its open activities, steps frames until the list fills, then checks entries, repeated
 * pushes, closing and clicks.
 */
using System.Linq;
using FairyGUI;
using UI;
using UI.jingcaihuodong;
using Xunit;

public class ActivityTests
{
    static UI_jingcaihuodong_win OpenWithPush(GameHost host)
    {
        host.LogIn();
        UIManager.Instance.OpenWindow("UI_jingcaihuodong_win");
        UI_jingcaihuodong_win win = host.Window<UI_jingcaihuodong_win>();
        Assert.Equal(0, win.m_n8.numChildren);
        Servers.Game1.PushActivities();
        host.StepUntil(() => win.m_n8.numChildren > 0);
        return win;
    }

    [Fact]
    public void PushedActivitiesAreListedAndTheBigRechargeEntryOpensItsWindow()
    {
        using (GameHost host = new GameHost())
        {
            UI_jingcaihuodong_win win = OpenWithPush(host);
            void AssertListed()
            {
                UI_VIPxiaokuang[] entries = Enumerable.Range(0, win.m_n8.numChildren).Select(i => (UI_VIPxiaokuang)win.m_n8.GetChildAt(i)).ToArray();
                // Five ids are pushed (5, 5, 99, 19, 3) and five entries are expected, the last
                // two with m_n2 hidden.
                Assert.Equal(new[] { "累计登录", "大额充值", "成长之路", "敬请期待", "敬请期待" }, entries.Select(e => e.m_n1.text));
                Assert.Equal(new[] { true, true, true, false, false }, entries.Select(e => e.m_n2.visible));
            }
            AssertListed();

            // A second push lists each activity once, as the first did.
            GObject first = win.m_n8.GetChildAt(0);
            Servers.Game1.PushActivities();
            // Waits until the list changes: a count other than 5 means the push appended, a new
            // first child means the list was rebuilt; AssertListed then accepts only the rebuilt
            // five.
            host.StepUntil(() => win.m_n8.numChildren != 5 || win.m_n8.GetChildAt(0) != first);
            AssertListed();

            host.Click(win, "n8.1");
            // The second entry opens UI_daechongzhi_win, which shows one child per shop item;
            // GameServer's login sends seven.
            Assert.Equal(7, host.Window<UI_daechongzhi_win>().m_n18.numChildren);
        }
    }

    [Fact]
    public void AClosedWindowTakesNoMorePushes()
    {
        using (GameHost host = new GameHost())
        {
            UI_jingcaihuodong_win closed = OpenWithPush(host);
            UIManager.Instance.CloseWindow("UI_jingcaihuodong_win");
            UIManager.Instance.OpenWindow("UI_jingcaihuodong_win");
            Servers.Game1.PushActivities();
            host.StepUntil(() => host.Window<UI_jingcaihuodong_win>().m_n8.numChildren > 0);
            // The push filled only the reopened instance; the closed one kept its zero children.
            Assert.Equal(0, closed.m_n8.numChildren);
        }
    }

    [Fact]
    public void ClosedEntriesOpenNothingAndWindowsOfTheLargerProgramAreLogged()
    {
        using (GameHost host = new GameHost())
        {
            UI_jingcaihuodong_win win = OpenWithPush(host);
            int shown = GRoot.inst.numChildren;
            host.Click(win, "n8.4");
            // The fifth entry, whose m_n2 is hidden, adds nothing to GRoot and asks UIManager for
            // no window.
            Assert.Equal(shown, GRoot.inst.numChildren);
            Assert.DoesNotContain("UIManager: no window", host.Output);
            host.Click(win, "n8.0");
            Assert.Contains("UIManager: no window UI_leijidenglu_win", host.Output);
        }
    }
}
