/*
 * The login window. OnInit binds the children, sets up Bugly and picks the server through
 * SetIpAndPort, then restores the saved account and subscribes to login events. On device players
 * it turns off typing in the account field. OnShown starts the login for the platform and channel.
 * SDK callbacks then fill the account field and the static loginMsg, which OnClickLoginBtn sends
 * after connecting to currentSelectIP and currentSelectPort. OnLoginRet opens role selection or
 * the main page. The static selection fields are shared with UI_ZuJian1, which changes them after
 * a server is picked in "UI_dengluzhuce2".
 */
using System;
using System.Collections.Generic;
using Welrovo.Game;
using Welrovo.GameData;
using Welrovo.Util;
using GameLogic;
using ProtoFiles;
using LitJson;
using UnityEngine;
using UI.CommonUI;
using FairyGUI;

namespace UI.dengluzhuce
{
	public class UI_dengluzhuce : WindowEx
	{
		public const string URL = "ui://i8bhc4ghjh1j0";
		public GLoader m_n1;
		public UI_XuanQu m_n36;
		public GTextInput m_n8;
		public UI_XuanQu m_n31;
		public GTextField m_n9;
		public GTextField m_n13;
		public GComponent m_n35;
		public GTextField m_n38;
		public GImage m_n39;
		public GComponent m_n44;
		public GTextField m_n45;
		public GGraph m_n41;
		public UI_TXLogin m_n40;

		private GTextInput _userName;
		/// <summary>
		/// Set to true by checkNoticeRed when it pops up the notice window.
		/// </summary>
		public static bool isPopNotice = false;
		public static int currentSelectID;
		/// <summary>
		/// Default endpoint, kept only while SetIpAndPort finds no usable server list.
		/// </summary>
		public static string currentSelectIP = "203.0.113.10";
		public static int currentSelectPort = 9590;
		/// <summary>
		/// An empty RecentlyName means no server has been resolved, and OnClickLoginBtn refuses to
		/// log in while it stays empty.
		/// </summary>
		public static string currentSelectName = string.Empty;
		public static string RecentlyName = string.Empty;
		/// <summary>
		/// Static aliases of m_n9 and m_n8, set in OnInit so that static code and UI_ZuJian1 can
		/// update the labels; both are null before that.
		/// </summary>
		public static GTextField M_n9;
		public static GTextField M_n8;
		/// <summary>
		/// Login payload from the SDK callbacks, sent by OnClickLoginBtn on the Android channel
		/// paths.
		/// </summary>
		public static string loginMsg;
		public static string token;
		public static UI_dengluzhuce CreateInstance()
		{
			return (UI_dengluzhuce)UIPackage.CreateObject("dengluzhuce", "dengluzhuce");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are bound by position 0–11; this order must match the package layout.
			m_n1 = (GLoader)this.GetChildAt(0);
			m_n36 = (UI_XuanQu)this.GetChildAt(1);
			m_n8 = (GTextInput)this.GetChildAt(2);
			m_n31 = (UI_XuanQu)this.GetChildAt(3);
			m_n9 = (GTextField)this.GetChildAt(4);
			m_n13 = (GTextField)this.GetChildAt(5);
			m_n35 = (GComponent)this.GetChildAt(6);
			m_n38 = (GTextField)this.GetChildAt(7);
			m_n44 = (GComponent)this.GetChildAt(8);
			m_n45 = (GTextField)this.GetChildAt(9);
			m_n41 = (GGraph)this.GetChildAt(10);
			m_n40 = (UI_TXLogin)this.GetChildAt(11);
		}
		private const string BuglyAppIDForiOS = "iso appid";
		private const string BuglyAppIDForAndroid = "YOUR_BUGLY_APP_ID";

		protected override void OnInit()
		{
			m_n1.url = "UI/Background/LoginBG";
			m_n38.text = common.getInitLanguageString("@LocalGameVersion", GameLogic.VersionManager.Instance.LocalVersion);
			base.OnInit();
			InitBuglySDK();
			_userName = m_n8.asTextInput;
            M_n9 = m_n9;
            M_n8 = m_n8;
            // Must run before SetRecentlyName, which only copies the RecentlyName computed here.
            SetIpAndPort();//给currentSelectIP赋值
            SetRecentlyName();
            string accountName = SerializeManager.Instance.GetContent("Account");
            // Restores the last saved account; with none saved, the field is blank and shows the
            // localized prompt.
            if (!string.IsNullOrEmpty(accountName))
            {
                m_n8.text = accountName;
            }
            else
            {
                m_n8.text = string.Empty;
                m_n8.promptText = common.getLanguageString("@inputZhangHao");
            }
            // Covers Android, iPhone and Windows players only, so the Windows editor and any other
            // platform keep the account field editable.
            if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsPlayer)
				&& Application.platform != RuntimePlatform.WindowsEditor)
            {
                m_n8.text = string.Empty;
                m_n8.enabled = false;
                string channel = SettingData.GetContent("identifier");
                // Only for this channel identifier are the alternative login panel (m_n41 and
                // m_n40) and the logout handler wired up.
                if (channel.CompareTo("tencent") == 0)
                {
                    m_n41.visible = true;
                    m_n40.visible = true;
                    m_n40.m_n14.onClick.Add(QQLogin);
                    m_n40.m_n15.onClick.Add(WXLogin);
                    m_n44.onClick.Add(TencentLogout);
                }
                else
                {
                    m_n41.visible = false;
                    m_n40.visible = false;
                }
            }
            m_n36.onClick.Add(OnClickAccountBtn);
            m_n35.onClick.Add(OnClickLoginBtn);
            m_n31.onClick.Add(OnClickSelectServer);
            EventDispatcher.AddEventListener<HPLoginRet>(Events.UIEvents.LoginRet, OnLoginRet);
            EventDispatcher.AddEventListener<string>(Events.UIEvents.LoginSuccess185, onLoginSuccess185);
            EventDispatcher.AddEventListener<string>(Events.UIEvents.LoginSuccesTencent, LoginSuccesTencent);
            EventDispatcher.AddEventListener<string>(Events.UIEvents.LoginSuccessSDK, LoginSuccessSDK);
            m_n13.text = common.getLanguageString("@click2select");
            (m_n35 as UI_KaiShiYouXi).m_n6.text = common.getLanguageString("@kaishiyouxi");

        }

		/// <summary>
		/// Runs the login for the platform again on click. For the channel compared with "Test"
		/// nothing happens, and on platforms not listed the click does nothing.
		/// </summary>
		private void OnClickAccountBtn()
		{
			if (Application.platform == RuntimePlatform.Android && Application.platform != RuntimePlatform.WindowsEditor)
			{
				string channel = SettingData.GetContent("identifier");
				if (channel.CompareTo("tencent") == 0)
				{
					tencentLogin();
				}
				else if (channel.CompareTo("weidu35") == 0 || channel.CompareTo("zq07073") == 0 || channel.CompareTo("qinglong") == 0)
				{
					SDKLogin();
				}
				else if (channel.CompareTo("Test") == 0)
				{

				}
				else
				{
	                callLogin();
				}
            }
            else if(Application.platform == RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.OSXEditor)
            {
                iosSDKmanager.Onlogin();
            }
			else if (Application.platform == RuntimePlatform.WindowsPlayer)
			{
				UIManager.Instance.OpenWindow("UI_Login_win", false, true);
			}
		}

        /// <summary>
        /// Starts the login automatically each time the window is shown, using the same channel
        /// branching as OnClickAccountBtn.
        /// </summary>
        protected override void OnShown()
        {
            base.OnShown();
            if (Application.platform == RuntimePlatform.Android && Application.platform != RuntimePlatform.WindowsEditor)
            {
                string channel = SettingData.GetContent("identifier");
                if (channel.CompareTo("tencent") == 0)
                {
                    tencentLogin();
                }
                else if (channel.CompareTo("weidu35") == 0 || channel.CompareTo("zq07073") == 0 || channel.CompareTo("qinglong") == 0)
                {
                    SDKLogin();
                }
                else
                {
                    callLogin();
                }
            }
            else if(Application.platform == RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.OSXEditor)
            {
                iosSDKmanager.InitIos185SDK();
                iosSDKmanager.Onlogin();
            }
			else if (Application.platform == RuntimePlatform.WindowsPlayer)
			{
				m_n8.enabled = false;
				UIManager.Instance.OpenWindow("UI_Login_win", false, true);
				// Removing the listener before adding it keeps one subscription when the window is
				// shown more than once.
				EventDispatcher.RemoveEventListener(Events.WinLoginEvents.LOGIN_SUCCESS, onWinLoginSuccess);
				EventDispatcher.AddEventListener(Events.WinLoginEvents.LOGIN_SUCCESS, onWinLoginSuccess);
			}
            checkNoticeRed();
        }

        /// <summary>
        /// Decides whether to pop up the notice window by comparing the length of the first notice
        /// string with the number saved under "noticeNumStr". For example, a length of 120 against
        /// a saved "118" pops it up, while a saved "120" does not. With nothing saved, the saved
        /// value is 0, so any non-empty first notice pops up. Stored text that is not a number
        /// makes Int32.Parse throw FormatException.
        /// </summary>
        private void checkNoticeRed()
        {
            List<string> list = ServerDataManager.instance.NoticeInfoList;
            string localContent = SerializeManager.Instance.GetContent("noticeNumStr");
            if (list != null)
            {
                int localInt = 0;
                if (!string.IsNullOrEmpty(localContent))
                {
                    localInt = Int32.Parse(localContent);
                }
                if (list != null && list.Count > 0 && (list[0].Length != localInt))
                {
                    PageManager.ShowHelpWindow(ServerDataManager.instance.NoticeInfoList, true);
                    isPopNotice = true;
                }
            }
        }

		protected override void AddSpecialRelation()
		{
			m_n1.AddRelation(this, RelationType.Size);
		}

		/// <summary>
		/// Runs base.Dispose first, then detaches the click handlers and the event listeners.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			m_n35.onClick.Remove(OnClickLoginBtn);
			m_n31.onClick.Remove(OnClickSelectServer);
			m_n36.onClick.Remove(OnClickAccountBtn);
			m_n40.m_n14.onClick.Remove(QQLogin);
			m_n40.m_n15.onClick.Remove(WXLogin);
			EventDispatcher.RemoveEventListener<string>(Events.UIEvents.LoginSuccess185, onLoginSuccess185);
			EventDispatcher.RemoveEventListener<HPLoginRet>(Events.UIEvents.LoginRet, OnLoginRet);
			EventDispatcher.RemoveEventListener<string>(Events.UIEvents.LoginSuccesTencent, LoginSuccesTencent);
			EventDispatcher.RemoveEventListener(Events.WinLoginEvents.LOGIN_SUCCESS, onWinLoginSuccess);
        }

		/// <summary>
		/// Two checks come first: a server must be resolved (RecentlyName not empty) and the
		/// account field must not be empty. Any existing connection is dropped, then Connect is
		/// called with the static endpoint. When Connect returns true, the login request is sent in
		/// the form required by the platform and channel.
		/// </summary>
		private void OnClickLoginBtn()
		{
			
			if (RecentlyName.Equals(string.Empty))
			{
				UIManager.Instance.ShowFixText(common.getLanguageString("@selectfuwuqi"));
				return;
			}

			BuglyAgent.EnableExceptionHandler();
			if (string.IsNullOrEmpty(_userName.text))
			{
				UIManager.Instance.ShowFixText(common.getLanguageString("@userNameNull"));
				return;
			}
			// Disconnects first so that a repeated click always opens a new connection to the
			// endpoint selected now.
			if (ServerProxy.Instance.Connected)
				ServerProxy.Instance.Disconnect();
			if (ServerProxy.Instance.Connect(currentSelectIP, currentSelectPort))
			{
				LoggerHelper.Debug("服务器 连接成功");
				if (Application.platform == RuntimePlatform.Android &&
					SettingData.GetContent("identifier").CompareTo("tencent") == 0)
				{
					ServerProxy.Instance.Login(new String[] { loginMsg });
				}
				else if (Application.platform == RuntimePlatform.Android &&
						 SettingData.GetContent("identifier").CompareTo("zq07073") == 0)
				{
					ServerProxy.Instance.zq07073Login(loginMsg);
				}
				else if (Application.platform == RuntimePlatform.Android &&
						 SettingData.GetContent("identifier").CompareTo("new185") == 0)
				{
					ServerProxy.Instance.new185Login(loginMsg);
				}
				else if (Application.platform == RuntimePlatform.Android &&
						 SettingData.GetContent("identifier").CompareTo("qinglong") == 0)
				{
					ServerProxy.Instance.qinglongLogin(loginMsg);
				}
				else
				{
					// Any other platform or channel sends the typed account with fixed second and
					// third arguments.
					ServerProxy.Instance.Login(_userName.text, "dsafwafwf", "1");
				}
			}
			else
			{
				UIManager.Instance.ShowConfirmWin(common.getLanguageString("@CannotConnectServer"));
            }
            // The account is saved even when the connection failed.
            SerializeManager.Instance.SetContent("Account", m_n8.text);
        }

		/// <summary>
		/// Picks the server in one of three ways. Suppose the list holds IDs 3 and 7. A saved
		/// RecentlyID of 7 selects entry 7. A saved 9, which is not in the list, selects the first
		/// entry (ID 3) and saves 3. With no saved key, the first entry is used but not saved. A
		/// null list, or an empty list with a key saved, changes nothing.
		/// </summary>
		public static void SetIpAndPort()
		{
			List<ServerInfo> serverInfoList = ServerDataManager.instance.ServerInfo;
			if (PlayerPrefs.HasKey("RecentlyID"))
			{
				int recentId = PlayerPrefs.GetInt("RecentlyID");
				if (serverInfoList != null)
				{
					bool isFind = false;
					for (int i = 0; i < serverInfoList.Count; i++)
					{
						if (recentId == serverInfoList[i].ID)
						{
							isFind = true;
							currentSelectIP = serverInfoList[i].IP;
							currentSelectPort = serverInfoList[i].Port;
							currentSelectID = serverInfoList[i].ID;
							currentSelectName = serverInfoList[i].Name;
							// The shown name gets a localized suffix for "new" or "hot"; any other
							// state shows the bare name.
							if (serverInfoList[i].State.Equals("new"))
							{
								RecentlyName = serverInfoList[i].Name + common.getLanguageString("@newservers");
							}
							else if (serverInfoList[i].State.Equals("hot"))
							{
								RecentlyName = serverInfoList[i].Name + common.getLanguageString("@hotservers");
							}
							else
							{
								RecentlyName = serverInfoList[i].Name;
							}
							break;
						}
					}
					if (!isFind && serverInfoList.Count > 0)
					{
						currentSelectIP = serverInfoList[0].IP;
						currentSelectPort = serverInfoList[0].Port;
						currentSelectID = serverInfoList[0].ID;
						currentSelectName = serverInfoList[0].Name;
						if (serverInfoList[0].State.Equals("new"))
						{
							RecentlyName = serverInfoList[0].Name + common.getLanguageString("@newservers");
						}
						else if (serverInfoList[0].State.Equals("hot"))
						{
							RecentlyName = serverInfoList[0].Name + common.getLanguageString("@hotservers");
						}
						else
						{
							RecentlyName = serverInfoList[0].Name;
						}
						// Saves the fallback so that the next call finds it directly.
						PlayerPrefs.SetInt("RecentlyID", currentSelectID);
					}
				}
				else
				{
					LoggerHelper.Debug("________________________serverList is null");
				}

			}
			else
			{
				// With no saved ID, the first entry is used and nothing is written to PlayerPrefs.
				if (serverInfoList != null && serverInfoList.Count > 0)
				{
					currentSelectIP = serverInfoList[0].IP;
					currentSelectPort = serverInfoList[0].Port;
					currentSelectID = serverInfoList[0].ID;
					currentSelectName = serverInfoList[0].Name;
					if (serverInfoList[0].State.Equals("new"))
					{
						RecentlyName = serverInfoList[0].Name + common.getLanguageString("@newservers");
					}
					else if (serverInfoList[0].State.Equals("hot"))
					{
						RecentlyName = serverInfoList[0].Name + common.getLanguageString("@hotservers");
					}
					else
					{
						RecentlyName = serverInfoList[0].Name;
					}
				}
				else
				{
					LoggerHelper.Error("__________________serverList is null");
				}
			}
		}

		private void SetRecentlyName()
		{
			m_n9.text = RecentlyName;
		}

		/// <summary>
		/// Opens the server list; a slot click in UI_ZuJian1 closes it again.
		/// </summary>
		private void OnClickSelectServer()
		{
			UIManager.Instance.OpenWindow("UI_dengluzhuce2", false, true);
		}

		/// <summary>
		/// Stores the account, server ID and server name into ServerDataManager. A RoleItemId of 0
		/// opens role selection and leaves this window open. Any other value closes this window and
		/// enters the main page.
		/// </summary>
		private void OnLoginRet(HPLoginRet msg)
		{
			ServerDataManager.UserAccount = _userName.text;
			ServerDataManager.ServerID = currentSelectID;
			ServerDataManager.ServerName = currentSelectName;
			if (msg.RoleItemId == 0)
				UIManager.Instance.OpenWindow("UI_xuanzezhiye");
			else
			{
				UIManager.Instance.CloseWindow("UI_dengluzhuce");
				GamePrecedure.Instance.BeginEnterMainPage();
			}
		}

		/// <summary>
		/// For the channel compared with "qinglong", the argument is a token that is exchanged over
		/// HTTP for a guid. A "0" code makes that guid the account and loginMsg. For other
		/// channels, the argument is parsed as JSON and its "userID" field becomes the shown
		/// account.
		/// </summary>
		private void onLoginSuccess185(string username)
		{
			token = username;
			if (SettingData.GetContent("identifier").CompareTo("qinglong") == 0)
			{
				// The token is URL-escaped (for example "a b" becomes "a%20b"), while GetSign
				// hashes the unescaped value.
				string uidondata = "token=" + Uri.EscapeDataString(token) + "&sign=" + GetSign(username);
				string json = Driver.HttpGet("http://fsdk.sdkhost.example:8888/fsdk/android/user/get", uidondata);
				JsonData ret = LitJson.JsonMapper.ToObject(json);
				if (ret["code"].ToString() == "0")
				{
					JsonData retData = ret["data"];
					ServerDataManager.UserAccount = retData["guid"].ToString();
					loginMsg = ServerDataManager.UserAccount;
					LoggerHelper.Error("Account:" + loginMsg);
					m_n8.text = ServerDataManager.UserAccount;
					SerializeManager.Instance.SetContent("Account", ServerDataManager.UserAccount);
					return;
				}
				else
				{
					LoggerHelper.Error("get guid false，code=" + ret["code"].ToString());
				}
			}
			else
			{
				JsonData jd = LitJson.JsonMapper.ToObject(username);
				loginMsg = username;
				m_n8.text = jd["userID"].ToString();
				SerializeManager.Instance.SetContent("Account", jd["userID"].ToString());
			}
        }

        /// <summary>
        /// Splits the payload on '#' and shows the second field as the account. For example,
        /// "a#b#c" shows "b", and the whole string is kept for OnClickLoginBtn. A payload without
        /// '#' makes info[1] throw IndexOutOfRangeException.
        /// </summary>
        private void LoginSuccesTencent(string username)
        {
            string[] info = username.Split('#');
            m_n8.text = info[1];
            loginMsg = username;
            SerializeManager.Instance.SetContent("Account", info[1]);
            ShowLogoutBtn(true);
        }

        /// <summary>
        /// Which '#'-separated field becomes the account depends on the channel identifier: the
        /// third, first or second field for the first three matches. The last match does an HTTP
        /// guid lookup instead.
        /// </summary>
        private void LoginSuccessSDK(string msg)
        {
            LoggerHelper.Error("LoginSuccessSDK");
            string[] info = msg.Split('#');
			if (SettingData.GetContent("identifier").CompareTo("zq07073") == 0)
			{
				m_n8.text = info[2];
			}
			else if (SettingData.GetContent("identifier").CompareTo("weidu35") == 0)
			{
				m_n8.text = info[0];
			}
			else if (SettingData.GetContent("identifier").CompareTo("hongyan") == 0)
			{
				m_n8.text = info[1];
			}
			else if (SettingData.GetContent("identifier").CompareTo("qinglong") == 0)
			{
				token = msg;
				// An empty payload triggers ReLogin and restores the saved account, if there is
				// one.
				if (msg == string.Empty)
				{
					ServerDataManager.instance.ReLogin();
					if (SerializeManager.Instance.GetContent("Account") != null)
					{
						m_n8.text = SerializeManager.Instance.GetContent("Account");
					}
					else
					{
						m_n8.text = string.Empty;
					}
				}
				else
				{
                    // A non-empty payload triggers ReLoginWithoutSDK and then the same guid lookup
                    // as onLoginSuccess185.
                    ServerDataManager.instance.ReLoginWithoutSDK();

                    string uidondata = "token=" + Uri.EscapeDataString(token) + "&sign=" + GetSign(msg);
					string json = Driver.HttpGet("http://fsdk.sdkhost.example:8888/fsdk/android/user/get", uidondata);
					JsonData ret = LitJson.JsonMapper.ToObject(json);
					if (ret["code"].ToString() == "0")
					{
						JsonData retData = ret["data"];
						ServerDataManager.UserAccount = retData["guid"].ToString();
						loginMsg = ServerDataManager.UserAccount;
						m_n8.text = ServerDataManager.UserAccount;
						SerializeManager.Instance.SetContent("Account", ServerDataManager.UserAccount);
						return;
					}
					else
					{
						LoggerHelper.Error("获取guid失败，code=" + ret["code"].ToString());
					}
				}

			}
			// Reached by every path except a successful guid lookup; a non-empty payload becomes
			// loginMsg, and the shown account is saved.
			if (msg != null && msg != string.Empty)
			{
				loginMsg = msg;
			}
            SerializeManager.Instance.SetContent("Account", m_n8.text);
        }

        private void ShowLogoutBtn(bool isShow)
        {
            m_n44.visible = isShow;
            m_n45.visible = isShow;
        }

        void callLogin()
        {
            SDKHandler.inst.sendLogin();
        }

        void tencentLogin()
        {
            setTencentLoginVisible(true);
        }

        /// <summary>
        /// Clears the account, hides the logout controls, shows the login panel again and notifies
        /// the SDK.
        /// </summary>
        void TencentLogout()
        {
            m_n8.text = string.Empty;
            ShowLogoutBtn(false);
            setTencentLoginVisible(true);
            SDKHandler.inst.sendLougout();
        }

        void SDKLogin()
        {
            SDKHandler.inst.sendSDKLogin();
            WaittingManager.instance.startWaitting();
        }

        /// <summary>
        /// Hides the login panel while the SDK request is pending, so it cannot be tapped again;
        /// WXLogin does the same.
        /// </summary>
        void QQLogin()
        {
            SDKHandler.inst.sendQQLogin();
            setTencentLoginVisible(false);
            WaittingManager.instance.startWaitting();
        }

        void WXLogin()
        {
            SDKHandler.inst.sendWXLogin();
            setTencentLoginVisible(false);
            WaittingManager.instance.startWaitting();
        }

        void Recharge()
        {
        }

        void setTencentLoginVisible(bool show)
        {
            m_n41.visible = show;
            m_n40.visible = show;
        }

        /// <summary>
        /// Turns on Bugly debug logging and applies the default configuration. The app ID is set
        /// only on Android; then the exception handler is enabled and a log line is printed.
        /// </summary>
        private void InitBuglySDK()
        {
            BuglyAgent.ConfigDebugMode(true);
            // 输出 Bugly SDK 的 Log
            BuglyAgent.ConfigDefault("Bugly", null, "tester", 0);
            if (Application.platform == RuntimePlatform.Android)
            {
                BuglyAgent.InitWithAppId(BuglyAppIDForAndroid);
            }
            BuglyAgent.EnableExceptionHandler();

            BuglyAgent.PrintLog(LogSeverity.LogInfo, "Init the bugly sdk");
        }

		/// <summary>
		/// Passes the Windows account to onLoginSuccess185 and saves the password under "Pass".
		/// </summary>
		private void onWinLoginSuccess()
		{
			onLoginSuccess185(WinUserModel.Instance.account);
			SerializeManager.Instance.SetContent("Pass", WinUserModel.Instance.pwd);
		}

		/// <summary>
		/// Returns the MD5 hash, as lowercase hex, of the UTF-8 bytes of a fixed prefix followed by
		/// the token. "x2" writes two digits per byte (a byte of 10 becomes "0a"), so the result is
		/// always 32 characters long.
		/// </summary>
		private string GetSign(string token)
		{			
			string src = "YOUR_SIGN_KEY" + token;
			string returnStr = String.Empty;
			System.Security.Cryptography.MD5CryptoServiceProvider MD5CSP = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] returnbytes = MD5CSP.ComputeHash(System.Text.Encoding.UTF8.GetBytes(src));
			for(int i=0;i<returnbytes.Length;i++)
			{
				returnStr += returnbytes[i].ToString("x2");
			}
			return returnStr;
		}
    }
}
