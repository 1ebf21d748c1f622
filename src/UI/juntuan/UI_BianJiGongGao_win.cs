/*
 * Dialog for editing the guild announcement. OnInit wires the two cancel controls and the confirm
 * button and fills the localized labels, and OnShown clears the input each time the dialog opens.
 * Confirm rejects text longer than 20 characters with a notice. Otherwise it raises
 * ReqSetAnnouncement with the text and closes the window by name. Dispose removes the click
 * handlers.
 */
using FairyGUI;
using FairyGUI.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace UI.juntuan
{
	public class UI_BianJiGongGao_win : WindowEx
	{
		public const string URL = "ui://upo8phdpgl3d9";

		public GImage m_n0;
		public GImage m_n1;
		public GImage m_n2;
		public GComponent m_n3;
		public GTextField m_n4;
		public GImage m_n5;
		public GImage m_n6;
		public GImage m_n7;
		public GTextField m_n8;
		public GTextInput m_n9;
		public GComponent m_n10;
		public GTextField m_n11;
		public GComponent m_n12;
		public GTextField m_n13;

		public UI_BianJiGongGao_win()
		{
		}

		public static UI_BianJiGongGao_win CreateInstance()
		{
			return (UI_BianJiGongGao_win)UIPackage.CreateObject("juntuan", "编辑公告_win");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GImage)GetChildAt(0);
			m_n1 = (GImage)GetChildAt(1);
			m_n2 = (GImage)GetChildAt(2);
			m_n3 = (GComponent)GetChildAt(3);
			m_n4 = (GTextField)GetChildAt(4);
			m_n5 = (GImage)GetChildAt(5);
			m_n6 = (GImage)GetChildAt(6);
			m_n7 = (GImage)GetChildAt(7);
			m_n8 = (GTextField)GetChildAt(8);
			m_n9 = (GTextInput)GetChildAt(9);
			m_n10 = (GComponent)GetChildAt(10);
			m_n11 = (GTextField)GetChildAt(11);
			m_n12 = (GComponent)GetChildAt(12);
			m_n13 = (GTextField)GetChildAt(13);
		}

		protected override void OnInit()
		{
			base.OnInit();
			m_n3.onClick.Add(OnClickCancel);
			m_n10.onClick.Add(OnClickCancel);
			m_n12.onClick.Add(OnClickConfirm);
			m_n9.text = string.Empty;
			m_n9.promptText = common.getLanguageString("@GuildNewAnnouncement");
			m_n8.text = common.getLanguageString("@GuildAnnoucementLimit");
			m_n4.text = common.getLanguageString("@EditAnnouncement");
			m_n11.text = common.getLanguageString("@CancelWithBlank");
			m_n13.text = common.getLanguageString("@ConfirmWithBlank");
		}

		public override void Dispose()
		{
			base.Dispose();
			// Removes the same handlers OnInit added, so the children hold no references back to
			// this window.
			m_n3.onClick.Remove(OnClickCancel);
			m_n10.onClick.Remove(OnClickCancel);
			m_n12.onClick.Remove(OnClickConfirm);
		}

		protected override void OnShown()
		{
			base.OnShown();
			// Clearing on every show stops a reopened dialog from keeping the previous draft.
			m_n9.text = string.Empty;
		}

		void OnClickCancel()
		{
			// Closes by string name, which must match the name this window is registered under in
			// UIManager.
			UIManager.Instance.CloseWindow("UI_BianJiGongGao_win");
		}

		void OnClickConfirm()
		{
			// Length counts UTF-16 characters, so exactly 20 passes; 21 shows the limit notice and
			// the dialog stays open.
			if (m_n9.text.Length > 20)
			{
				UIManager.Instance.ShowFixText(common.getLanguageString("@GuildAnnoucementLimit"));
				return;
			}
			// The text is sent as typed, without trimming, and may be empty.
			Welrovo.Util.EventDispatcher.TriggerEvent(Welrovo.Util.Events.GuildEvents.ReqSetAnnouncement, m_n9.text);
			OnClickCancel();
		}
	}
}
