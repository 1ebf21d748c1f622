/*
 * Wraps the native mobile SDK: each public method sends a named command, with optional arguments,
 * through SDKManager to the Android activity. The login and init methods first register the shared
 * instance as SDKManager's Handler, so replies dispatched by SDKManager.OnGetMessage can reach
 * this class's private methods by name. A login reply arrives at login_success, which stores the
 * user id and token and then checks them with a blocking HTTP GET. Depending on the returned code,
 * it then raises the login event or shows an error.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using UI;
using Welrovo.Game;
using MiniJSON;
using Welrovo.Util;
using Welrovo.GameData;
public class SDKHandler
{
    /// <summary>
    /// Holds the raw JSON of the most recent login reply, overwritten on each call to
    /// login_success.
    /// </summary>
    public string info = "得到的返回消息";
    /// <summary>
    /// The one instance that the login and init methods register as SDKManager.Handler, so SDK
    /// replies are invoked on it.
    /// </summary>
    public static SDKHandler inst = new SDKHandler();


    //打开登陆界面
    public void sendLogin()
    {
        // The handler is registered before sending so that the SDK's reply can be dispatched here;
        // commands that skip this step rely on an earlier registration.
        SDKManager.inst.Handler = inst;
        SendMsg("loginUnity");
    }

    public void sendQQLogin()
    {
        SDKManager.inst.Handler = inst;
        SendMsg("QQLogin");
    }

    //打开登陆界面
    public void sendSDKLogin()
    {
        SDKManager.inst.Handler = inst;
        SendMsg("SDKLogin");
    }
    //退出游戏
    public void sendQuit()
    {
        SendMsg("SDKQuit");
    }
    //通知SDK角色创建
    public void CreateRole()
    {
        SendMsg("CreateRole");
    }

    //退出游戏
    public void exitGame()
    {
        SendMsg("ExitGame");
    }

    //进入游戏
    public void EnterGame(params object[] args)
    {
        LoggerHelper.Error("enter", true);
        SendMsg("EnterGame", args);
    }

    //退出游戏
    public void ExitGame(params object[] args)
    {
        LoggerHelper.Error("exit", true);
        SendMsg("ExitGame", args);
    }

    //初始化SDK
    public void InitSDK(params object[] args)
    {
        SDKManager.inst.Handler = inst;
        SendMsg("InitSDK", args);
    }

    //打开登陆界面
    public void sendWXLogin()
    {
        SDKManager.inst.Handler = inst;
        SendMsg("WXLogin");
    }

    //发送退出的消息
    public void sendLougout()
    {
        SendMsg("letUserLogout");
    }

    //发送退出的消息
    public void sdkLoginOut()
    {
        SendMsg("loginoutUnity");
    }

    //调用退出接口
    public void qlLogout()
    {

        SendMsg("logOut");
    }

    public void extraData(params object[] args)
    {
        SendMsg("Data", args);
    }

    //打开用户中心
    public void UserCenter()
    {
        SendMsg("showAccountCenter");
    }

    //打开充值界面
    public void Recharge(params object[] args)
    {
        SendMsg("callRecharge", args);
    }

    //进行充值
    public void Pay(U8PayParams data)
    {
        // The pay parameters are sent as one JSON string argument rather than as separate values.
        string arg = encodePayParams(data);
        LoggerHelper.Error(arg, true);
        SendMsg("pay", arg);
    }

    //购买商品
    public void buyGoods(params object[] args)
    {
        SendMsg("buyUnity", args);
    }

    public void SendMsg(string msg, params object[] args)
    {
        // SDKManager.inst is only set in SDKManager.Awake; before that, this line throws outside
        // SDKManager's try block.
        SDKManager.inst.SendMsg(msg, args);
       
    }


    /// <summary>
    /// Copies each pay field under a fixed key, then serializes the dictionary with MiniJSON, so
    /// every key appears even when its value is null.
    /// </summary>
    private string encodePayParams(U8PayParams data)
    {
        Dictionary<string, object> info = new Dictionary<string, object>();
        info.Add("productId", data.productId);
        info.Add("productName", data.productName);
        info.Add("productDesc", data.productDesc);
        info.Add("price", data.price);
        info.Add("buyNum", data.buyNum);
        info.Add("coinNum", data.coinNum);
        info.Add("serverId", data.serverId);
        info.Add("serverName", data.serverName);
        info.Add("roleId", data.roleId);
        info.Add("roleName", data.roleName);
        info.Add("roleLevel", data.roleLevel);
        info.Add("payNotifyUrl", data.payNotifyUrl);
        info.Add("vip", data.vip);
        info.Add("extension", data.extension);
        return Json.Encode(info);
    }
    /// <summary>
    /// Called by name through reflection when a reply's head is "login_success"; args is the reply
    /// body and must be a JSON object with "userid" and "token".
    /// </summary>
    private void login_success(string args)
    {
        info = args;
        Dictionary<string, object> result = Json.Decode(args) as Dictionary<string, object>;
        string userID = result["userid"].ToString();
        string token = result["token"].ToString();  
        // The credentials are stored before the token check, so they stay set even when the check
        // fails.
        ServerDataManager.UserName = userID;
        ServerDataManager.Token = token;
        checkToken(userID,token);
    }

    private void checkToken(string username,string token){
        string url = "http://sdkapi.platform.example/index.php?c=sdk&a=checkToken";
        // Both values are URL-escaped and appended as extra query parameters to a URL that already
        // has a query string.
        string param = "&username="+System.Uri.EscapeDataString(username)+"&token="+System.Uri.EscapeDataString(token);
        string result = HttpGet(url, param);
        Dictionary<string, object> info = Json.Decode(result) as Dictionary<string, object>;
        string code = info["code"].ToString();
        // Only a code of "0" counts as success, e.g. {"code":0} becomes "0" through ToString; any
        // other code shows the localized login error.
        if(code == "0"){
            EventDispatcher.TriggerEvent<string>(Events.UIEvents.LoginSuccess185,username);
        }else{
              UIManager.Instance.ShowFixText(common.getLanguageString("@LoginError"));
        }

    }

    //Get请求
    private string HttpGet(string Url, string postDataStr)
    {
        // The request runs synchronously, so the caller waits for the response; GetResponse throws
        // on error statuses.
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + postDataStr);
        request.Method = "GET";
        request.ContentType = "text/html;charset=UTF-8";
        using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
        Stream myResponseStream = response.GetResponseStream();
        StreamReader myStreamReader = new StreamReader(myResponseStream, System.Text.Encoding.UTF8);
        string retString = myStreamReader.ReadToEnd();
        // The reader and stream are closed here, while the response itself is disposed by the
        // using declaration.
        myStreamReader.Close();
        myResponseStream.Close();

        return retString;
    }
}
