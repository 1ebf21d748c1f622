/*
 * Logs in with the known account, opens UI_daechongzhi_win once the shop items have arrived, and
 * clicks the fifth list item (goods 1050, price 6). It then checks where the payment goes. The
 * Test channel opens a URL in Application.lastURL. Other Android channels call Java through
 * AndroidJavaObject.Calls, iOS calls iosSDKmanager, and a success callback posts to the WebServer.
 * The tallazo channel first sends a RechargeOrder to the game server and only pays once the
 * matching order answer has been handled.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using FairyGUI;
using ProtoFiles;
using UI;
using UI.CommonUI;
using UI.jingcaihuodong;
using UnityEngine;
using Welrovo.Game;
using Welrovo.Util;
using Xunit;

public class RechargeTests
{
    /// <summary>
    /// Prefix of the Java calls most channels make here; meltavik uses a different class.
    /// </summary>
    const string Activity = "com.unity3d.player.UnityPlayer.";

    // logs in with the typed account and opens the window once the shop items have come
    static UI_daechongzhi_win Open(GameHost host)
    {
        host.Login.m_n8.text = GameServer.KnownAccount;
        host.Click(host.Login, "n35");
        // Waits for the shop list rather than the main page, because the window builds its items
        // from that list.
        host.StepUntil(() => ServerDataManager.instance.ShopItemList.Count > 0);
        UIManager.Instance.OpenWindow("UI_daechongzhi_win");
        return host.Window<UI_daechongzhi_win>();
    }

    [Fact]
    public void ClickingAShopItemOpensThePayPageWithItsValues()
    {
        using (GameHost host = new GameHost())
        {
            UI_daechongzhi_win win = Open(host);
            // Child 4 of list n18 is the 600元宝 item priced at 6, which gives fee=6 and goods 1050
            // in the URL.
            host.Click(win, "n18.4");
            Assert.Equal("http://pay-portal.example/wap/?m=jinzhu01&username=&fee=6&jinzhua=1&jinzhub=20001&jinzhuc=1050", Application.lastURL);
        }
    }

    [Fact]
    public void ShopItemsShowTheirNameGiftPriceIconAndRebate()
    {
        using (GameHost host = new GameHost())
        {
            UI_daechongzhi_win win = Open(host);
            // Reads every item in list order, so the expected rows follow the order of the shop
            // list.
            UI_xiaokuang[] items = Enumerable.Range(0, win.m_n18.numChildren).Select(i => (UI_xiaokuang)win.m_n18.GetChildAt(i)).ToArray();
            // Each row joins the name, the gift text or "-" when hidden, the price, the icon URL
            // or "-" when null, and the rebate label (second child of m_n15) or "-".
            Assert.Equal(new[]
            {
                "周卡|-|30元|-|",
                "双周卡|-|68元|-|",
                "月卡|赠送300|25元|ui://Item/5|-",
                "终身卡|-|98元|ui://Item/nnnnn|-",
                "600元宝|赠送60|6元|ui://Item/2|三倍返利",
                "3000元宝|-|30元|ui://Item/2|双倍返利",
                "6480元宝|-|648元|ui://Item/2|-",
            }, items.Select(item => string.Join("|", item.m_n3.text, item.m_n18.visible ? item.m_n18.text : "-", item.m_n13.text,
                item.m_n16.url ?? "-", item.m_n15.visible ? ((GTextField)item.m_n15.GetChildAt(1)).text : "-")));
            Assert.All(items, item => Assert.False(((UI_TuBiaoKuang1)item.m_n1).m_n5.visible));
        }
    }

    [Theory]
    [InlineData("tencent", Activity + "callRecharge(1, 600)")]
    [InlineData("ralmenix", Activity + "callRecharge(, , 6, 1, 1050AAAAA20001AAAAA127.0.0.1_8090)")]
    [InlineData("eltanix", Activity + "callRecharge(10001, 6, 1, 600元宝, 600元宝, 600元宝)")]
    [InlineData("tellario", Activity + "pay({\"productId\":\"1050\",\"productName\":\"600元宝\",\"productDesc\":\"600元宝\",\"price\":6,\"buyNum\":1,"
        + "\"coinNum\":5000,\"serverId\":\"1\",\"serverName\":\"龙腾一区\",\"roleId\":\"10001\",\"roleName\":\"龙骑士\",\"roleLevel\":30,"
        + "\"payNotifyUrl\":\"127.0.0.1\",\"vip\":\"3\",\"extension\":\"20001\"})")]
    [InlineData("alsalio", Activity + "callRecharge(10001, 龙骑士, 1, 龙腾一区, GUID, 600元宝, 6, 127.0.0.1_8090_20001_1050)")]
    [InlineData("meltavik", "com.elvivio.ElviVioUtil.openWebView(http://pay-portal.example/wap/?m=&username=knight&fee=6&jinzhua=1&jinzhub=20001&jinzhuc=1050)")]
    [InlineData("Test", "OpenURL http://pay-web.example/web/?m=&username=knight&fee=6&jinzhua=1&jinzhub=20001&jinzhuc=1050&qqyc=1&nameyc=1&zhidu=1")]
    public void AndroidChannelsPayThroughTheirOwnPath(string identifier, string expected)
    {
        // GameHost writes the identifier into Setting.txt before the game starts, and that value
        // selects the channel.
        using (GameHost host = new GameHost(RuntimePlatform.Android, identifier))
        {
            host.Click(Open(host), "n18.4");
            // Only the Test case expects a URL, marked by its "OpenURL" prefix. Any GUID in the
            // call is new on each run, so a GUID-shaped substring is replaced with "GUID" before
            // comparing.
            string actual = expected.StartsWith("OpenURL") ? "OpenURL " + Application.lastURL : AndroidJavaObject.Calls.Last();
            Assert.Equal(expected, Regex.Replace(actual, "[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12}", "GUID"));
        }
    }

    [Fact]
    public void TallazoOrdersFirstAndPaysWithTheOrderOfTheSameGoods()
    {
        using (GameHost host = new GameHost(RuntimePlatform.Android, "tallazo"))
        {
            UI_daechongzhi_win win = Open(host);
            // The checks inside the action run right after the click, before any frame runs. This
            // shows that the waiting indicator and the Data(4, …) call come from the click itself.
            RechargeOrder order = host.Expect<RechargeOrder>(Servers.Game1, () =>
            {
                host.Click(win, "n18.4");
                Assert.True(host.Waitting.visible);
                Assert.Equal(Activity + "Data(4, 10001, 龙骑士, 30, 1, 龙腾一区)", AndroidJavaObject.Calls.Last());
            });
            Assert.Equal("1050", order.GoodsId);
            // The pay call appears only after frames have run, once the order answer is handled,
            // and by then the waiting indicator is hidden.
            host.StepUntil(() => AndroidJavaObject.Calls.Last().StartsWith(Activity + "callRecharge"));
            Assert.False(host.Waitting.visible);
            // The order serial is matched by pattern because its digits vary; the rest of the call
            // must match exactly from start to end.
            Assert.Matches("^" + Regex.Escape(Activity + "callRecharge(ORD9590-") + "\\d+"
                + Regex.Escape(", 600元宝, 1050, 600, 1, 龙腾一区, 20001, 龙骑士, 30, 5000, 3, 星辰军团, knight, http://127.0.0.1, 元宝)") + "$",
                AndroidJavaObject.Calls.Last());

            // Counted before a second purchase so that the calls it causes can be measured.
            int calls = AndroidJavaObject.Calls.Count;
            host.Click(win, "n18.0");
            // An order answer for goods 9999 matches neither clicked item. It is raised directly
            // through the event dispatcher.
            EventDispatcher.TriggerEvent(Events.RechargeEvents.GetOrderId, new RechargeOrderRet { GoodsId = "9999", OrderSerial = "X" });
            host.Settle();
            Assert.Contains("Tallazo GoodsId error", host.Output);
            // The count rises by only one, so the mismatched answer adds no pay call of its own.
            Assert.Equal(calls + 1, AndroidJavaObject.Calls.Count);
        }
    }

    [Fact]
    public void IosChargesThroughItsSdk()
    {
        using (GameHost host = new GameHost(RuntimePlatform.IPhonePlayer))
        {
            host.Click(Open(host), "n18.4");
            // The trailing empty arguments are part of the expected call.
            Assert.Equal("Charge(knight, 1, 6, 龙骑士, 20001, 1050, , , )", iosSDKmanager.Calls.Last());
        }
    }

    [Fact]
    public void RechargeSuccessNotifiesTheChargeServerOfThePlatformsPayment()
    {
        using (GameHost host = new GameHost(RuntimePlatform.Android, "ralmenix"))
        {
            host.Click(Open(host), "n18.4");
            // The query every accepted notice must carry; requests are unescaped before comparing
            // because the role name is URL-encoded.
            string notice = "?username=龙骑士&playerid=20001&product_id=1050&rmb=6&amount=1&serverid=1";
            host.Send("RechargeSuccess", "platform1");
            // The first two argument values each pick their own path on the charge server.
            Assert.Equal("POST http://127.0.0.1:8090/qqpay" + notice, Uri.UnescapeDataString(Servers.Web.Requests.Last()));
            host.Send("RechargeSuccess", "platform2");
            Assert.Equal("POST http://127.0.0.1:8090/wechatpay" + notice, Uri.UnescapeDataString(Servers.Web.Requests.Last()));
            int requests = Servers.Web.Requests.Count;
            host.Send("RechargeSuccess", "platform");
            // Any other argument, such as "platform", sends no request at all.
            Assert.Equal(requests, Servers.Web.Requests.Count);
        }
    }
}
