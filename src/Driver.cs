/*
 * Boots the game's managers in two phases and forwards native SDK results into the game. Awake
 * loads language and version data and subscribes to the phase-two event. Init2 only raises a flag,
 * so the heavy InitPhase2 runs on the next Update. InitPhase2 initializes UI and audio, loads UI
 * packages and starts a repeating Tick that drives timers and network processing. Public
 * one-string methods clear waiting indicators and pass login, error and recharge results to
 * EventDispatcher or the UI. On quit, the connection is closed, state is saved, and downloads and
 * logging are released.
 */
using Welrovo.Game;
using Welrovo.GameData;
using Welrovo.Util;
using UnityEngine;
using System;
using System.Text;
using ProtoBuf;
using GameLogic;
using UI;

public class Driver : MonoBehaviour {

	#region 重启游戏实现

	/// <summary>
	/// Static Java helper, created once by Initialize on Android. Both RestartGame overloads call
	/// through it, so Initialize must run first on that platform.
	/// </summary>
	private static AndroidJavaObject restartjo;
	/// <summary>
	/// Java method name that both RestartGame overloads invoke, with or without the delay argument.
	/// </summary>
	private static string _restart = "restart";
	public void Initialize()
	{
		// The field is static, so this null check makes repeat calls no-ops, even from another
		// Driver instance.
		if (Application.platform == RuntimePlatform.Android && restartjo == null)
		{
			AndroidJavaClass restartai = new AndroidJavaClass("com.mellarel.restartgame.Restart");
			// The helper is given this GameObject's name.
			restartjo = restartai.CallStatic<AndroidJavaObject>("getInstance", gameObject.name);
		}
	}

	public void RestartGame()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			restartjo.Call(_restart);
		}
	}

	public void RestartGame(int delay)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			restartjo.Call(_restart, delay);
		}
	}
	#endregion

	public static Driver Instance;

	/// <summary>
	/// Set by Init2 and consumed by Update, which defers InitPhase2 to the next frame.
	/// </summary>
	private bool _beingInit2;

    //锦州渠道
    public void setJinzhuChannel(string channel) {
        ServerDataManager.Channel = channel;
    }

	void Awake()
	{
		// On every platform except the Windows editor, only error, exception and critical logs are
		// kept.
		if (Application.platform != RuntimePlatform.WindowsEditor) {
			//如果不是PC端，关闭Debug级别以下的日志
			LoggerHelper.CurrentLogLevels = LogLevel.ERROR | LogLevel.EXCEPT | LogLevel.CRITICAL;
		}
		Application.targetFrameRate = 30;
		FairyGUI.UIConfig.defaultFont = "方正粗圆简体";
		ServerDataManager.instance.Init();
		GameLogic.SerializeManager.Instance.Init();
		Language.setCurrentLangSuffix();
		FreeTypeData.fileName = "xml2/FreeTypeFont" + Language.Lang_suffix;
		FightLogData.fileName = "xml2/FightLogConfig" + Language.Lang_suffix;
		Language.instance.init("data/Lang/initialchinese" + Language.Lang_suffix, true);
		// The key is read from the initial language file loaded on the line above.
		UI.LoadingUI.UI_Loading_win.SetText(common.getInitLanguageString("@CheckUpdate"));

		GamePrecedure.Init();
		VersionManager.Instance.Init();
		DontDestroyOnLoad (gameObject);

		// Init2 removes this listener, so phase two can be triggered only once.
		EventDispatcher.AddEventListener(Events.InitEvent.BeginPhase2, Init2);
		//安卓平台需要监听当前动态存储的次数，处理下载后重启游戏的问题
		if(Application.platform == RuntimePlatform.Android&&Application.platform != RuntimePlatform.WindowsPlayer)
		{
			Initialize();
			// Reboot is handled only during phase one, because InitPhase2 unsubscribes it.
			EventDispatcher.AddEventListener(Events.InitEvent.Reboot, RestartGame);
		}
	}

	void Init2()
	{
		_beingInit2 = true;
		// Removing the listener here keeps later BeginPhase2 events from scheduling phase two
		// again.
		EventDispatcher.RemoveEventListener(Events.InitEvent.BeginPhase2, Init2);
	}

	//平台渠道需要在主界面按ESC显示退出游戏
	void Update()
	{
		if (_beingInit2)
		{
			// The flag is cleared before the call, so one event produces exactly one InitPhase2.
			_beingInit2 = false;
			InitPhase2();
		}

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			// On the "hongyan" identifier, Escape calls ExitGame with the role id, role name,
			// server id and server name.
			if(SettingData.GetContent("identifier") .CompareTo("hongyan") == 0 )
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					SDKHandler.inst.ExitGame(ServerDataManager.instance.mUserRoleInfo.RoleId.ToString(),ServerDataManager.instance.mUserRoleInfo.Name,ServerDataManager.ServerID.ToString(),ServerDataManager.ServerName);
				}
			}
		}

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			if(SettingData.GetContent("identifier") .CompareTo("qinglong") == 0 )
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					// On the "qinglong" identifier, ExtraData("5") is sent before the SDK exit.
					ServerDataManager.instance.ExtraData("5");             
					SDKHandler.inst.exitGame();
				}
			}
		}
	}

	void InitPhase2()
	{
		UI.LoadingUI.UI_Loading_win.SetText(common.getInitLanguageString("@PlzStandBy"));
		if(Application.platform == RuntimePlatform.Android&&Application.platform != RuntimePlatform.WindowsPlayer)
		{
			EventDispatcher.RemoveEventListener(Events.InitEvent.Reboot, RestartGame);
		}
		UIManager.Instance.Init();
		AudioManager.Instance.Init();
		EffectAudioPlayer.Instance.Init();
		// The five binder parts run in this fixed order.
		UIBinder.BindAllPart1();

		UIBinder.BindAllPart2();

		UIBinder.BindAllPart3();

		UIBinder.BindAllPart4();

		UIBinder.BindAllPart5();

		// Tick first fires after one second and then every 0.02 s. Tick passes the same 0.02 to
		// WaittingManager, so the two values must change together.
		InvokeRepeating("Tick", 1, 0.02f);

			// Loads the full language table, which follows the initial table loaded in Awake.
			Language.instance.init("data/Lang/chinese" + Language.Lang_suffix, false);
		
		WaittingManager.instance.init();
		TipManager.Instance.init();
		ViewManager.Instance.init();

		ResourceLoader.Instance.LoadRes("UI/emoji/emoji");
		ResourceLoader.Instance.LoadRes("UI/背景框/背景框");
		ResourceLoader.Instance.LoadRes("UI/按钮/按钮");
		ResourceLoader.Instance.LoadRes("UI/CommonUI/CommonUI");

		ResourceLoader.Instance.LoadRes("UI/其它/其它");

		ResourceLoader.Instance.LoadRes("UI/菜单栏/菜单栏");

		ResourceLoader.Instance.LoadRes("UI/背景图片/背景图片");

		ResourceLoader.Instance.LoadRes("UI/背景图片1/背景图片1");
		ResourceLoader.Instance.LoadRes("UI/图标框/图标框");


		ResourceLoader.Instance.LoadRes("UI/Item/Item");
		ResourceLoader.Instance.LoadRes("UI/Equipments1/Equipments1");
		ResourceLoader.Instance.LoadRes("UI/Equipments2/Equipments2");
		ResourceLoader.Instance.LoadRes("UI/Equipments3/Equipments3");
		ResourceLoader.Instance.LoadRes("UI/Equipments4/Equipments4");
		ResourceLoader.Instance.LoadRes("UI/taozhuangsuipian/taozhuangsuipian");
		ResourceLoader.Instance.LoadRes("UI/Monster/Monster");
		ResourceLoader.Instance.LoadRes("UI/SkillIcon/SkillIcon");
		// Only this last load has a callback. When it completes, progress goes to 100, and the
		// SetProgress callback then opens UI_dengluzhuce.
		ResourceLoader.Instance.LoadRes("UI/角色图片/角色图片",()=>{
			UI.LoadingUI.UI_Loading_win.SetProgress(100,()=>{
				UIManager.Instance.OpenWindow("UI_dengluzhuce");
			},0.5f);
		});

		ActivityModule.instance.Init();

		// SDK initialization happens only on Android with the "hongyan" identifier.
		if (Application.platform == RuntimePlatform.Android && SettingData.GetContent("identifier") .CompareTo("hongyan") == 0)
		{
			SDKHandler.inst.InitSDK("1912056");
		}
	}

    void Tick()
	{
		// On every tick, timers advance first, then network messages are processed and updated,
		// then waiting indicators advance by the fixed 0.02.
		TimerHeap.Tick();
		FrameTimerHeap.Tick();
		ServerProxy.Instance.Process();
		ServerProxy.Instance.Update();
        WaittingManager.instance.update(0.02f);
	}

	void OnApplicationQuit()
	{   
		if (Application.platform == RuntimePlatform.Android )
		{
			// Only the "zq07073" and "185" identifiers on Android send the SDK quit notice.
			if(SettingData.GetContent("identifier") .CompareTo("zq07073") == 0 || SettingData.GetContent("identifier") .CompareTo("185") == 0)
			{
				SDKHandler.inst.sendQuit();
			}
		}
		LoggerHelper.Debug("Disconnected!!!", true);
		// The connection is closed and released before state is saved and logging is shut down, so
		// the disconnect messages above can still be logged.
		ServerProxy.Instance.Disconnect();
		ServerProxy.Instance.Release();

		LoggerHelper.Debug("Disconnected Finished", true);

        GameLogic.SerializeManager.Instance.Save();

		DownloadManager.Instance.Dispose ();
        
		LoggerHelper.Release();
	}

	void Quit()
	{
		// Processes pending server traffic once.
		ServerProxy.Instance.Process();
	}

	private float prePause;
	private float prePay;
	private float preTick;
	void OnApplicationPause(bool pause)
	{
		LoggerHelper.Debug("pause  " + pause, true);
		if (pause)
		{
			// Stores the real time at which the app was paused.
			prePause = Time.realtimeSinceStartup;
		}
		else
		{
			float nowTime = Time.realtimeSinceStartup;
			float lostTime = nowTime - prePause;
		}
	}

	void OnApplicationFocus(bool focus)
	{
		LoggerHelper.Debug("focus   " + focus, true);
	}

	public void OnInitSuc()
    {
		LoggerHelper.Error("Init success", true);
    }

    public void LoginCallBack(string username)
    {
        WaittingManager.instance.EndAllWaitting();
		// Clears waits, then raises LoginSuccess185 with the username.
		EventDispatcher.TriggerEvent<string>(Events.UIEvents.LoginSuccess185, username);
    }

    public void TencentCallBack(string username)
    {
		// Platform is the text after the last '#'. For example, "name#7" gives "7". With no '#',
		// LastIndexOf returns -1 and the whole string is used.
		ServerDataManager.instance.Platform = username.Substring(username.LastIndexOf("#") + 1);
        LoggerHelper.Error("username:" + username,true);
        WaittingManager.instance.EndAllWaitting();
        _isLoginTencent = true;
        EventDispatcher.TriggerEvent<string>(Events.UIEvents.LoginSuccesTencent, username);
    }

    private bool _isLoginTencent = false;



    public void SDKCallBack(string msg)
    {	
        WaittingManager.instance.EndAllWaitting();
        // Clears waits and passes the raw SDK message on as LoginSuccessSDK.
        EventDispatcher.TriggerEvent<string>(Events.UIEvents.LoginSuccessSDK, msg);
    }

    public void SDKErrorMsg(string msg)
    {
        WaittingManager.instance.EndAllWaitting();
        UIManager.Instance.ShowFixText(msg);
    }


    public void TencentLoginout(string msg)
    {
        // A logout from the platform triggers a fresh login through ServerDataManager.
        ServerDataManager.instance.ReLogin();
    }

    public void RechargeSuccess(string msg)
    {
        // The word "platform" is stripped before parsing. For example, "platform1" parses to 1 and
        // selects the first payment path. Any other number selects the second path, and text that
        // does not parse sends nothing.
        msg = msg.Replace("platform", string.Empty);
        LoggerHelper.Error("Platform:" + msg, true);
        int platform;
        if (Int32.TryParse(msg, out platform))
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("http://");
            // Address and port come from the ChargeInfomation entry for the current ServerID.
            builder.Append(ServerDataManager.ChargeInfomation[ServerDataManager.ServerID].ChargeAddress);
            builder.Append(":");
            builder.Append(ServerDataManager.ChargeInfomation[ServerDataManager.ServerID].ChargePort);
            builder.Append("/");
            if (platform == 1)
            {
                builder.Append("qqpay?");
            }
            else
            {
                builder.Append("wechatpay?");
            }
            builder.Append("username=");
            // The role name is percent-escaped because it can contain any characters.
            builder.Append(Uri.EscapeDataString(ServerDataManager.instance.mUserRoleInfo.Name));
            builder.Append("&playerid=");
            builder.Append(ServerDataManager.instance.mUserPlayerInfo.PlayerId.ToString());
            builder.Append("&product_id=");
            builder.Append(ChargeMgr.CurrentItem.ProductId);
            builder.Append("&rmb=");
            builder.Append(ChargeMgr.CurrentItem.ProductPrice);
            builder.Append("&amount=1&serverid=");
            builder.Append(UI.dengluzhuce.UI_dengluzhuce.currentSelectID);
            LoggerHelper.Error("msg:" + builder.ToString(),true);
            // Posts synchronously with an empty body, and the returned string is not used.
            HttpPost(builder.ToString(), string.Empty);
        }
    }

    public void TencentLoginFail(string msg)
    {
        WaittingManager.instance.EndAllWaitting();
        UIManager.Instance.ShowFixText( msg );
    }

    /// <summary>
    /// Blocks until the server responds. It writes postDataStr as ASCII, then reads the whole
    /// response in the encoding named by ContentEncoding.
    /// </summary>
    public static string HttpPost(string Url, string postDataStr)
    {
        LoggerHelper.Error("url:" + Url + "  data:" + postDataStr, true);
        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
        request.Method = "POST";
        request.ContentType = "application/x-www-form-urlencoded";  
        request.ContentLength = postDataStr.Length;  
        System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream(), Encoding.ASCII);  
        writer.Write(postDataStr);  
        writer.Flush();
        writer.Close();
        using System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
        string encoding = response.ContentEncoding;
        // When the response names no encoding, UTF-8 is used.
        if (encoding == null || encoding.Length < 1)
        {
            encoding = "UTF-8"; //默认编码  
        }
        System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding(encoding));
        string retString = reader.ReadToEnd();
        return retString;
    }

    /// <summary>
    /// A '?' is added only for a non-empty query. For example, Url "u" with "x=1" requests "u?x=1",
    /// while an empty string requests "u" unchanged. The body is read as UTF-8.
    /// </summary>
    public static string HttpGet(string Url, string postDataStr)
    {
        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)
        System.Net.WebRequest.Create(Url + (postDataStr == string.Empty ? string.Empty : "?") + postDataStr);
        request.Method = "GET";
        request.ContentType = "text/html;charset=UTF-8";

        using System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
        System.IO.Stream myResponseStream = response.GetResponseStream();
        System.IO.StreamReader myStreamReader = new System.IO.StreamReader(myResponseStream, Encoding.UTF8);
        string retString = myStreamReader.ReadToEnd();
        myStreamReader.Close();
        myResponseStream.Close();

        return retString;
    }
}
