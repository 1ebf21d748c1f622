/*
 * Drives the guild announcement editor after a real login: it opens the window through UIManager,
 * types into m_n9, clicks n12, n10 or n3, then checks what Servers.Game1 received and whether the
 * window is still a child of GRoot. A send is awaited through Expect. A non-send is proved by
 * comparing the server's received count before and after Settle has run frames.
 */
using ProtoFiles;
using UI;
using UI.juntuan;
using Xunit;

public class GuildTests
{
    /// <summary>
    /// Opens the window by name, then fetches it by its type name, so the caller gets the instance
    /// UIManager now holds.
    /// </summary>
    static UI_BianJiGongGao_win Open(GameHost host)
    {
        UIManager.Instance.OpenWindow("UI_BianJiGongGao_win");
        return host.Window<UI_BianJiGongGao_win>();
    }

    [Fact]
    public void ConfirmedAnnouncementReachesTheServerAndClosesTheEditor()
    {
        using (GameHost host = new GameHost())
        {
            host.LogIn();
            UI_BianJiGongGao_win win = Open(host);
            Assert.Equal(new[] { "编辑公告", "公告不能超过20个字", "请输入新的军团公告", "取  消", "确  定", string.Empty },
                new[] { win.m_n4.text, win.m_n8.text, win.m_n9.promptText, win.m_n11.text, win.m_n13.text, win.m_n9.text });
            // Exactly twenty characters, the longest text that still passes the length check.
            win.m_n9.text = "今晚八点军团战全员到齐一起冲击排行榜首位";
            HPAllianceAnnouncement sent = host.Expect<HPAllianceAnnouncement>(Servers.Game1, () => host.Click(win, "n12"));
            Assert.Equal("今晚八点军团战全员到齐一起冲击排行榜首位", sent.Announcement);
            Assert.False(host.Showing<UI_BianJiGongGao_win>());
        }
    }

    [Fact]
    public void TooLongCancelAndCloseSendNothing()
    {
        using (GameHost host = new GameHost())
        {
            host.LogIn();
            int received;
            // Taken under the lock because the server adds to Received from its own thread.
            lock (Servers.Game1.Received) received = Servers.Game1.Received.Count;
            UI_BianJiGongGao_win win = Open(host);
            // Twenty-one characters, one over the limit, so the click only shows the tip and
            // leaves the window open.
            win.m_n9.text = "一二三四五六七八九十一二三四五六七八九十一";
            host.Click(win, "n12");
            Assert.Equal("公告不能超过20个字", host.Tip.text);
            Assert.True(host.Showing<UI_BianJiGongGao_win>());
            host.Click(win, "n10");
            Assert.False(host.Showing<UI_BianJiGongGao_win>());

            win = Open(host);
            // A reopened editor starts empty and does not keep the rejected text.
            Assert.Equal(string.Empty, win.m_n9.text);
            win.m_n9.text = "不发了";
            host.Click(win, "n3");
            Assert.False(host.Showing<UI_BianJiGongGao_win>());
            host.Settle();
            Assert.Equal(received, Servers.Game1.Received.Count);
        }
    }
}
