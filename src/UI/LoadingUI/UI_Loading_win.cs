/*
 * A loading screen driven through static methods. The first access to Inst registers the class,
 * loads the LoadingUI package and creates the single instance, and every access shows it again if
 * it is hidden. SetText fills the message field and SetProgress the percent field; at 100 or more,
 * a hide and onComplete are scheduled after delay seconds.
 */
using System;
using FairyGUI;
using FairyGUI.Utils;
using Welrovo.Util;

namespace UI.LoadingUI
{
	public class UI_Loading_win : WindowEx
	{
		public const string URL = "ui://l0ad1ngul0w00";

		public GImage m_n0;
		public GTextField m_n1;
		public GTextField m_n2;

		private static UI_Loading_win m_inst;

		public static UI_Loading_win CreateInstance()
		{
			return (UI_Loading_win)UIPackage.CreateObject("LoadingUI", "Loading_win");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GImage)GetChildAt(0);
			m_n1 = (GTextField)GetChildAt(1);
			m_n2 = (GTextField)GetChildAt(2);
		}

		//第一次使用时创建（此时 UIBinder 还没有执行）
		private static UI_Loading_win Inst
		{
			get
			{
				if (m_inst == null)
				{
					// Without this registration CreateObject would not build a UI_Loading_win, and
					// the cast in CreateInstance would fail.
					UIObjectFactory.SetPackageItemExtension(URL, typeof(UI_Loading_win));
					ResourceLoader.Instance.LoadRes("UI/LoadingUI/LoadingUI");
					m_inst = CreateInstance();
				}
				if (!m_inst.isShowing)
					m_inst.Show();
				return m_inst;
			}
		}

		public static void SetText(string text)
		{
			Inst.m_n2.text = text;
		}

		public static void SetProgress(int progress, Action onComplete = null, float delay = 0)
		{
			UI_Loading_win win = Inst;
			win.m_n1.text = progress + "%";
			if (progress >= 100)
			{
				// Delay is in seconds and becomes milliseconds, so 1.5 gives 1500. Values below
				// 100 never hide the window, and each call at 100 schedules its own timer.
				TimerHeap.AddTimer((uint)(delay * 1000), () =>
				{
					win.Hide();
					if (onComplete != null)
						onComplete();
				});
			}
		}
	}
}
