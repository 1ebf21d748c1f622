/*
 * Window that lists every ShopItem in ServerDataManager as a purchasable tile. ConstructFromXML
 * binds the fields to children by position. OnInit then fills list m_n18 with one pooled
 * UI_xiaokuang per item, and each tile's own click handler starts the purchase.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace UI.jingcaihuodong
{
	public class UI_daechongzhi_win : WindowEx
	{
		public const string URL = "ui://6x0g54g0eifye";

		public GImage m_n3;
		public GImage m_n0;
		public GImage m_n21;
		public GComponent m_n2;
		public GImage m_n4;
		public GTextField m_n5;
		public GImage m_n6;
		public GComponent m_n8;
		public GComponent m_n9;
		public GComponent m_n10;
		public GComponent m_n11;
		public GComponent m_n12;
		public GComponent m_n13;
		public GTextField m_n14;
		public GTextField m_n15;
		public GTextField m_n16;
		public GTextField m_n17;
		public GList m_n18;

		public UI_daechongzhi_win()
		{
		}

		public static UI_daechongzhi_win CreateInstance()
		{
			// The cast succeeds only if the jingcaihuodong package maps daechongzhi_win to this
			// class.
			return (UI_daechongzhi_win)UIPackage.CreateObject("jingcaihuodong", "daechongzhi_win");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indices follow the child order in the package layout; moving a child there breaks
			// these casts.
			m_n3 = (GImage)GetChildAt(0);
			m_n0 = (GImage)GetChildAt(1);
			m_n21 = (GImage)GetChildAt(2);
			m_n2 = (GComponent)GetChildAt(3);
			m_n4 = (GImage)GetChildAt(4);
			m_n5 = (GTextField)GetChildAt(5);
			m_n6 = (GImage)GetChildAt(6);
			m_n8 = (GComponent)GetChildAt(7);
			m_n9 = (GComponent)GetChildAt(8);
			m_n10 = (GComponent)GetChildAt(9);
			m_n11 = (GComponent)GetChildAt(10);
			m_n12 = (GComponent)GetChildAt(11);
			m_n13 = (GComponent)GetChildAt(12);
			m_n14 = (GTextField)GetChildAt(13);
			m_n15 = (GTextField)GetChildAt(14);
			m_n16 = (GTextField)GetChildAt(15);
			m_n17 = (GTextField)GetChildAt(16);
			m_n18 = (GList)GetChildAt(17);
		}

		protected override void OnInit()
		{
			base.OnInit();
			// The list is filled here in OnInit, so this code does not reflect later changes to
			// ShopItemList.
			foreach (ProtoFiles.ShopItem item in Welrovo.Game.ServerDataManager.instance.ShopItemList)
			{
				((UI_xiaokuang)m_n18.AddItemFromPool()).Init(item);
			}
		}
	}
}
