/*
 * Builds a server-pick window with a tab list that splits the server list into pages of ten and a
 * second list that shows the chosen page two servers per row. OnInit fills the tabs once, hooks
 * tab clicks and shows the first page. Each click empties the rows and rebuilds them from the
 * shared ServerDataManager list.
 */
using System.Collections.Generic;
using FairyGUI;
using Welrovo.Game;

namespace UI.dengluzhuce
{
	/// <summary>
	/// 选服界面：每 10 个服务器一个分页，每行两个服务器
	/// </summary>
	public class UI_dengluzhuce2 : WindowEx
	{
		public const string URL = "ui://i8bhc4ghk61zt";

		public GImage m_n0;
		public GList m_n1;
		public GList m_n2;

		public static UI_dengluzhuce2 CreateInstance()
		{
			return (UI_dengluzhuce2)UIPackage.CreateObject("dengluzhuce", "dengluzhuce2");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GImage)this.GetChildAt(0);
			m_n1 = (GList)this.GetChildAt(1);
			m_n2 = (GList)this.GetChildAt(2);
		}

		protected override void OnInit()
		{
			base.OnInit();
			List<ServerInfo> serverInfoList = ServerDataManager.instance.ServerInfo;
			for (int i = 0; i < serverInfoList.Count; i += 10)
			{
				UI_ZuJian2 tab = (UI_ZuJian2)m_n1.AddItemFromPool();
				tab.start = i;
				// End is inclusive. With 23 servers the last tab gets start 20 and end 22, and its
				// label reads 21-23.
				tab.end = System.Math.Min(i + 10, serverInfoList.Count) - 1;
				tab.m_n2.text = (tab.start + 1) + "-" + (tab.end + 1);
			}
			m_n1.onClickItem.Add(OnClickTab);
			// With an empty server list no tab exists, and the rows stay empty.
			if (m_n1.numChildren > 0)
			{
				ShowServers((UI_ZuJian2)m_n1.GetChildAt(0));
			}
		}

		private void OnClickTab(EventContext context)
		{
			ShowServers((UI_ZuJian2)context.data);
		}

		private void ShowServers(UI_ZuJian2 tab)
		{
			List<ServerInfo> serverInfoList = ServerDataManager.instance.ServerInfo;
			m_n2.RemoveChildrenToPool();
			for (int i = tab.start; i <= tab.end; i += 2)
			{
				UI_ZuJian1 row = (UI_ZuJian1)m_n2.AddItemFromPool();
				// An odd-sized page ends with a row whose second slot is null.
				row.Init(serverInfoList[i], i + 1 <= tab.end ? serverInfoList[i + 1] : null);
			}
		}
	}
}
