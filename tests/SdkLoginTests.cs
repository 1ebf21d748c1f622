/*
 * Drives the Android, iOS and Windows login channels by calling the game's SDK callbacks on "Main"
 * with SendMessage. It reads the SDK calls the game made from AndroidJavaObject.Calls or
 * iosSDKmanager.Calls, and the HTTP requests from Servers.Web. Because Servers routes the default
 * web proxy to the local WebServer, token checks sent to outside hosts land there too. Each test
 * follows the answer into the account text field, the saved content and the HPLogin fields the
 * game server receives.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using GameLogic;
using ProtoFiles;
using UI;
using UI.dengluzhuce;
using UnityEngine;
using Welrovo.Game;
using Xunit;

public class SdkLoginTests
{
    const string Activity = "com.unity3d.player.UnityPlayer.";

    /// <summary>
    /// The three HPLogin fields these tests compare, in a fixed order.
    /// </summary>
    static string[] Fields(HPLogin login) { return new[] { login.Puid, login.Passwd, login.Platform }; }

    [Fact]
    public void SdkAnswerBecomesTheAccountTheServerReceives()
    {
        using (GameHost host = new GameHost(RuntimePlatform.Android, "new185"))
        {
            Assert.Contains(Activity + "loginUnity()", AndroidJavaObject.Calls);
            // The userID from the JSON becomes the account text and is also saved under "Account";
            // the raw JSON is later sent as Passwd.
            host.Send("LoginCallBack", "{\"userID\":\"u1\"}");
            Assert.Equal("u1", host.Login.m_n8.text);
            Assert.Equal("u1", SerializeManager.Instance.GetContent("Account"));
            HPLogin login = host.Expect<HPLogin>(Servers.Game1, () => host.Click(host.Login, "n35"));
            Assert.Equal(new[] { "u1", "{\"userID\":\"u1\"}", "new185" }, Fields(login));
        }
    }

    [Fact]
    public void SdkJsonMessageChecksTheTokenThenTakesTheGuid()
    {
        using (GameHost host = new GameHost(RuntimePlatform.Android, "qinglong"))
        {
            // The body is a JSON string escaped inside the outer JSON, so the game parses twice to
            // reach userid and token.
            host.Send("OnGetMessage", "{\"head\":\"login_success\",\"body\":\"{\\\"userid\\\":\\\"u2\\\",\\\"token\\\":\\\"t2\\\"}\"}");
            Assert.Equal(new[] { "u2", "t2" }, new[] { ServerDataManager.UserName, ServerDataManager.Token });
            Assert.Contains("GET http://sdkapi.platform.example/index.php?c=sdk&a=checkToken&username=u2&token=t2", Servers.Web.Requests);
            // WebServer.Guid gives the value the web server answers for that user id, and that
            // value becomes the account.
            Assert.Equal(WebServer.Guid("u2"), host.Login.m_n8.text);
            Assert.Equal(WebServer.Guid("u2"), SerializeManager.Instance.GetContent("Account"));

            // An empty token fails the check, shows the tip and keeps the earlier account.
            host.Send("OnGetMessage", "{\"head\":\"login_success\",\"body\":\"{\\\"userid\\\":\\\"u3\\\",\\\"token\\\":\\\"\\\"}\"}");
            Assert.Equal("登录验证失败，请重新登录", host.Tip.text);
            Assert.Equal(WebServer.Guid("u2"), host.Login.m_n8.text);
        }
    }

    /// <summary>
    /// Each row gives the channel, the Java method asked for at start, the account shown after the
    /// answer "a#b#c", and the HPLogin fields joined by "|".
    /// </summary>
    [Theory]
    [InlineData("weidu35", "SDKLogin", "a", "a|dsafwafwf|1")]
    [InlineData("zq07073", "SDKLogin", "c", "c|a#b#c|zq07073")]
    [InlineData("hongyan", "loginUnity", "b", "b|dsafwafwf|1")]
    public void SdkCallBackShowsTheChannelsFieldAndLogsInWithIt(string identifier, string asked, string shown, string sent)
    {
        using (GameHost host = new GameHost(RuntimePlatform.Android, identifier))
        {
            Assert.Contains(Activity + asked + "()", AndroidJavaObject.Calls);
            // Only the channels asking SDKLogin show the waiting indicator while they wait for the
            // answer.
            Assert.Equal(asked == "SDKLogin", host.Waitting.visible);
            host.Send("SDKCallBack", "a#b#c");
            Assert.False(host.Waitting.visible);
            // weidu35 shows the first part of the answer, hongyan the second and zq07073 the
            // third. zq07073 also sends the whole answer as Passwd and its own identifier as
            // Platform.
            Assert.Equal(shown, host.Login.m_n8.text);
            HPLogin login = host.Expect<HPLogin>(Servers.Game1, () => host.Click(host.Login, "n35"));
            Assert.Equal(sent, string.Join("|", Fields(login)));
        }
    }

    [Fact]
    public void QinglongTokenGivesTheGuidAnEmptyOneLogsOutAndEscapeExits()
    {
        using (GameHost host = new GameHost(RuntimePlatform.Android, "qinglong"))
        {
            string guid = WebServer.Guid("tok9");
            // The sign is the lowercase hex MD5 of the UTF-8 key string followed by the token.
            string sign = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("YOUR_SIGN_KEY" + "tok9"))).ToLowerInvariant();
            host.Send("SDKCallBack", "tok9");
            Assert.Contains("GET http://fsdk.sdkhost.example:8888/fsdk/android/user/get?token=tok9&sign=" + sign, Servers.Web.Requests);
            Assert.Equal(guid, host.Login.m_n8.text);
            HPLogin login = host.Expect<HPLogin>(Servers.Game1, () => host.Click(host.Login, "n35"));
            // The guid is sent as both Puid and Passwd.
            Assert.Equal(new[] { guid, guid, "qinglong" }, Fields(login));

            host.Login.m_n8.text = "typed";
            // An empty answer logs out through loginoutUnity. It keeps the login screen and puts
            // the guid back over the typed text.
            host.Send("SDKCallBack", string.Empty);
            Assert.Equal(Activity + "loginoutUnity()", AndroidJavaObject.Calls.Last());
            Assert.True(host.Showing<UI_dengluzhuce>());
            Assert.Equal(guid, host.Login.m_n8.text);

            // One frame is enough for the Escape key to be handled. The last two Java calls are
            // the Data(5, …) report and then ExitGame.
            Input.Press(KeyCode.Escape);
            Player.Frame();
            Assert.StartsWith(Activity + "Data(5, ", AndroidJavaObject.Calls[AndroidJavaObject.Calls.Count - 2]);
            Assert.Equal(Activity + "ExitGame()", AndroidJavaObject.Calls.Last());
        }
    }

    [Fact]
    public void TencentChoosesQQOrWeChatLogsInWithTheSdkMessageAndLogsOut()
    {
        using (GameHost host = new GameHost(RuntimePlatform.Android, "tencent"))
        {
            // Kept as this instance so that it can be compared with the window fetched again after
            // closing.
            UI_dengluzhuce login = host.Login;
            Assert.True(login.m_n40.visible);
            // Button n15 inside panel n40; picking it hides the panel and shows the waiting
            // indicator until the SDK answers.
            host.Click(login, "n40.n15");
            Assert.Equal(Activity + "WXLogin()", AndroidJavaObject.Calls.Last());
            Assert.False(login.m_n40.visible);
            Assert.True(host.Waitting.visible);

            // The answer is split on '#': the second part becomes the account and the fourth the
            // platform, while the whole string is sent as Puid.
            host.Send("TencentCallBack", "x#acc#y#2");
            Assert.Equal("2", ServerDataManager.instance.Platform);
            Assert.Equal("acc", login.m_n8.text);
            Assert.True(login.m_n44.visible);
            Assert.False(host.Waitting.visible);
            Assert.Equal("x#acc#y#2", host.Expect<HPLogin>(Servers.Game1, () => host.Click(login, "n35")).Puid);

            // The n44 logout button brings back the choice panel n40 and hides itself.
            host.Click(login, "n44");
            Assert.Equal(Activity + "letUserLogout()", AndroidJavaObject.Calls.Last());
            Assert.True(login.m_n40.visible);
            Assert.False(login.m_n44.visible);
            host.Click(login, "n40.n14");
            Assert.Equal(Activity + "QQLogin()", AndroidJavaObject.Calls.Last());
            // Failure and error texts from the SDK are shown as the tip, and the waiting indicator
            // is cleared.
            host.Send("TencentLoginFail", "授权取消");
            Assert.Equal("授权取消", host.Tip.text);
            Assert.False(host.Waitting.visible);
            host.Send("SDKErrorMsg", "网络异常");
            Assert.Equal("网络异常", host.Tip.text);
            host.Send("TencentLoginout", string.Empty);
            Assert.Equal(Activity + "loginoutUnity()", AndroidJavaObject.Calls.Last());

            // A closed login screen no longer takes the SDK's answers; the one brought back does.
            UIManager.Instance.CloseWindow("UI_dengluzhuce");
            host.Send("TencentLoginout", string.Empty);
            host.Send("TencentCallBack", "x#other#y#1");
            Assert.Equal(string.Empty, login.m_n8.text);
            // host.Login asks UIManager for the window again, while login is still the instance
            // captured above.
            Assert.Equal("other", host.Login.m_n8.text);
        }
    }

    [Fact]
    public void HongyanInitsItsSdkAndEscapeExitsWithTheRole()
    {
        using (GameHost host = new GameHost(RuntimePlatform.Android, "hongyan"))
        {
            Assert.Contains(Activity + "InitSDK(1912056)", AndroidJavaObject.Calls);
            host.Send("SDKCallBack", "a#knight#c");
            // LogIn types the known account itself, so the login reaches the main page with a role
            // that the exit call can report.
            host.LogIn();
            Input.Press(KeyCode.Escape);
            Player.Frame();
            // The exit call carries the role id, role name, server id and server name held after
            // login.
            Assert.Equal(Activity + "ExitGame(10001, 龙骑士, 1, 龙腾一区)", AndroidJavaObject.Calls.Last());
        }
    }

    [Fact]
    public void IosAsksItsSdkToLogInOnShowAndOnTheAccountButton()
    {
        using (GameHost host = new GameHost(RuntimePlatform.IPhonePlayer))
        {
            // At start, iOS makes exactly these two calls in this order; the n36 account button
            // repeats only Onlogin.
            Assert.Equal(new[] { "InitIos185SDK()", "Onlogin()" }, iosSDKmanager.Calls);
            host.Click(host.Login, "n36");
            Assert.Equal(new[] { "InitIos185SDK()", "Onlogin()", "Onlogin()" }, iosSDKmanager.Calls);
        }
    }

    [Fact]
    public void WindowsPlayerLogsInThroughItsOwnAccountWindow()
    {
        // On the Windows player this channel opens its own UI_Login_win and disables the account
        // field of the main login screen.
        using (GameHost host = new GameHost(RuntimePlatform.WindowsPlayer, "qinglong"))
        {
            UI_Login_win win = host.Window<UI_Login_win>();
            Assert.False(host.Login.m_n8.enabled);
            host.Click(win, "n3");
            // An empty account is rejected with the tip, and the window stays open.
            Assert.Equal("账号不能为空", host.Tip.text);
            Assert.True(host.Showing<UI_Login_win>());

            win.m_n1.text = "pc01";
            win.m_n2.text = "secret";
            host.Click(win, "n3");
            Assert.False(host.Showing<UI_Login_win>());
            // The typed account is replaced by its guid; the password is saved under "Pass".
            Assert.Equal(WebServer.Guid("pc01"), host.Login.m_n8.text);
            Assert.Equal("secret", SerializeManager.Instance.GetContent("Pass"));
            host.Click(host.Login, "n36");
            Assert.True(host.Showing<UI_Login_win>());
        }
    }
}
