/*
 * An account login window. OnInit sets the account field's prompt and the login click handler. A
 * click with an empty account shows a tip and stops; otherwise the account and password go into
 * WinUserModel, the window closes through UIManager, and WinLoginEvents.LOGIN_SUCCESS fires.
 */
using FairyGUI;
using Welrovo.Util;

namespace UI.dengluzhuce
{
	/// <summary>
	/// PC 版的账号密码登录
	/// </summary>
	public class UI_Login_win : WindowEx
	{
		public const string URL = "ui://i8bhc4ghm2lw0";

		public GImage m_n0;
		public GTextInput m_n1;
		public GTextInput m_n2;
		public GButton m_n3;

		public static UI_Login_win CreateInstance()
		{
			return (UI_Login_win)UIPackage.CreateObject("dengluzhuce", "Login_win");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GImage)this.GetChildAt(0);
			m_n1 = (GTextInput)this.GetChildAt(1);
			m_n2 = (GTextInput)this.GetChildAt(2);
			m_n3 = (GButton)this.GetChildAt(3);
		}

		protected override void OnInit()
		{
			base.OnInit();
			m_n1.promptText = common.getLanguageString("@inputZhangHao");
			m_n3.onClick.Add(OnClickLogin);
		}

		private void OnClickLogin()
		{
			// Only the account is checked, so an empty password passes.
			if (string.IsNullOrEmpty(m_n1.text))
			{
				UIManager.Instance.ShowFixText(common.getLanguageString("@userNameNull"));
				return;
			}
			// Both texts are read before CloseWindow, which disposes the input fields.
			WinUserModel.Instance.account = m_n1.text;
			WinUserModel.Instance.pwd = m_n2.text;
			UIManager.Instance.CloseWindow("UI_Login_win");
			EventDispatcher.TriggerEvent(Events.WinLoginEvents.LOGIN_SUCCESS);
		}
	}

	/// <summary>
	/// A static holder for the credentials last entered in the login window.
	/// </summary>
	public class WinUserModel
	{
		public static WinUserModel Instance = new WinUserModel();

		public string account;
		public string pwd;
	}
}
