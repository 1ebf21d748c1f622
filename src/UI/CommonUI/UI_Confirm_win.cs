/*
 * A confirm dialog with a title field, a content field and two buttons. ConstructFromXML binds
 * children by index 0 to 4, so the component's child order must match. OnInit sets the button
 * labels and click handlers; SetContent, which UIManager.ShowConfirmWin calls after opening,
 * stores the callbacks and hides the second button unless the type is ConfirmAndCancel. Either
 * click closes the window through UIManager first and then runs its callback.
 */
using System;
using FairyGUI;
using FairyGUI.Utils;

namespace UI.CommonUI
{
	public class UI_Confirm_win : WindowEx
	{
		public const string URL = "ui://c0mm0nuicfm01";

		public GImage m_n0;
		public GTextField m_n1;
		public GTextField m_n2;
		public GButton m_n3;
		public GButton m_n4;

		private Action m_onConfirm;
		private Action m_onCancel;

		public static UI_Confirm_win CreateInstance()
		{
			return (UI_Confirm_win)UIPackage.CreateObject("CommonUI", "Confirm_win");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GImage)GetChildAt(0);
			m_n1 = (GTextField)GetChildAt(1);
			m_n2 = (GTextField)GetChildAt(2);
			m_n3 = (GButton)GetChildAt(3);
			m_n4 = (GButton)GetChildAt(4);
		}

		protected override void OnInit()
		{
			base.OnInit();
			m_n3.text = common.getLanguageString("@ConfirmWithBlank");
			m_n4.text = common.getLanguageString("@CancelWithBlank");
			m_n3.onClick.Add(OnClickConfirm);
			m_n4.onClick.Add(OnClickCancel);
		}

		public void SetContent(ConfirmType type, string title, string content, Action onConfirm, Action onCancel)
		{
			m_n1.text = title;
			m_n2.text = content;
			// With ConfirmType.Confirm only m_n3 shows; a null callback just closes the window.
			m_n4.visible = type == ConfirmType.ConfirmAndCancel;
			m_onConfirm = onConfirm;
			m_onCancel = onCancel;
		}

		private void OnClickConfirm()
		{
			Close(m_onConfirm);
		}

		private void OnClickCancel()
		{
			Close(m_onCancel);
		}

		private void Close(Action action)
		{
			// The window is closed and disposed before the callback runs, so a callback that opens
			// another confirm box gets a new instance.
			UIManager.Instance.CloseWindow("UI_Confirm_win");
			if (action != null)
				action();
		}
	}
}
