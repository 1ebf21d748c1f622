/*
 * Activity-list window built from HPOpenActivitySyncS messages. OnInit creates the list and
 * subscribes to the sync event, and Dispose unsubscribes. Each sync drops padding entries, adds
 * activities that are configured and not yet listed, and sorts by id. It then rebuilds list m_n8
 * through InitUi, which pads with CLOSED entries up to the MinActivity count and adds one
 * UI_VIPxiaokuang per entry.
 */
using FairyGUI;
using FairyGUI.Utils;
using ProtoFiles;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI.jingcaihuodong
{
	public class UI_jingcaihuodong_win : WindowEx
	{
		public const string URL = "ui://6x0g54g0gbtd0";

		public GImage m_n9;
		public GImage m_n10;
		public GImage m_n1;
		public GList m_n8;
		public GImage m_n2;
		public GImage m_n4;
		public GTextField m_n6;
		List<ActivityInfo> mActivityInfos;
		/// <summary>
		/// hasNew is set when a sync adds any activity other than id 19; newCount keeps rising
		/// across syncs.
		/// </summary>
		bool hasNew = false;
		int newCount = 0;

		public UI_jingcaihuodong_win()
		{
		}

		public static UI_jingcaihuodong_win CreateInstance()
		{
			return (UI_jingcaihuodong_win)UIPackage.CreateObject("jingcaihuodong", "jingcaihuodong_win");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n9 = (GImage)GetChildAt(0);
			m_n10 = (GImage)GetChildAt(1);
			m_n1 = (GImage)GetChildAt(2);
			m_n8 = (GList)GetChildAt(3);
			m_n2 = (GImage)GetChildAt(4);
			m_n4 = (GImage)GetChildAt(5);
			m_n6 = (GTextField)GetChildAt(6);
		}

		protected override void OnInit()
		{
			base.OnInit();
			mActivityInfos = new List<ActivityInfo>();
			Welrovo.Util.EventDispatcher.AddEventListener<HPOpenActivitySyncS>(Welrovo.Util.Events.ActivityEvents.OpenActivitySyncS, OnOpenActivitySyncS);
		}

		/// <summary>
		/// Linear scan that stops a repeated sync from adding a second entry for the same id.
		/// </summary>
		bool HasSameActivity(int id)
		{
			foreach (ActivityInfo item in mActivityInfos)
			{
				if (item.id == id) return true;
			}
			return false;
		}

		private void OnOpenActivitySyncS(HPOpenActivitySyncS obj)
		{
			// Drops the CLOSED padding that InitUi added on the previous sync, so padding is
			// recomputed after the merge.
			mActivityInfos.RemoveAll(a => a.id == ActivityConfig.CLOSED);
			foreach (OpenActivity item in obj.Activity)
			{
				if (HasSameActivity(item.ActivityId))
					continue;
				if (!ActivityConfig.instance.HasActivityForId(item.ActivityId))
					continue;
				int oldVersion = 0;
				// oldVersion is 0 and newVersion is at least 1, so isNew is always true; for
				// example, StageId 0 gives newVersion 1.
				int newVersion = Mathf.Max(item.StageId, 1);
				if (oldVersion < newVersion && item.ActivityId != 19)
				{
					hasNew = true;
					newCount += 1;
				}
				ActivityInfo info = new ActivityInfo();
				info.oldVersion = oldVersion;
				info.newVersion = newVersion;
				info.id = item.ActivityId;
				// This DataMap lookup depends on the HasActivityForId check above having found the
				// id.
				info.order = ActivityConfig.instance.DataMap[item.ActivityId].order;
				info.isNew = oldVersion < newVersion;
				mActivityInfos.Add(info);
			}
			// Sorts ascending by id; the order field is filled but not used for sorting.
			mActivityInfos.Sort((ActivityInfo a1, ActivityInfo a2) =>
				{
					if (a1.id == a2.id) return 0;
					return a1.id > a2.id ? 1 : -1;
				});
			InitUi();
		}

		void InitUi()
		{
			// Returns the previous tiles to the pool before refilling.
			m_n8.RemoveChildrenToPool();
			// For example, MinActivity 6 with 4 entries adds 2 CLOSED placeholders; 6 or more
			// entries add none.
			int less = Assets.Scripts.GameLogic.GameConfig.Count["MinActivity"] - mActivityInfos.Count;
			if (less > 0)
			{
				for (int i = 0; i < less; i++)
				{
					ActivityInfo a = new ActivityInfo();
					a.id = ActivityConfig.CLOSED;
					mActivityInfos.Add(a);
				}
			}
			foreach (var item in mActivityInfos)
			{
				UI_VIPxiaokuang component = (UI_VIPxiaokuang)m_n8.AddItemFromPool();
				component.InitUi(item);
			}
			m_n8.onClickItem.Add(OnVIPItemClick);
		}

		void OnVIPItemClick(EventContext context)
		{
			((UI_VIPxiaokuang)context.data).OnItemClick();
		}

		public override void Dispose()
		{
			base.Dispose();
			Welrovo.Util.EventDispatcher.RemoveEventListener<HPOpenActivitySyncS>(Welrovo.Util.Events.ActivityEvents.OpenActivitySyncS, OnOpenActivitySyncS);
		}

		protected override void OnShown()
		{
			base.OnShown();
		}
	}

	public class ActivityInfo
	{
		public int id;
		public int oldVersion;
		public int newVersion;
		public bool isNew;
		/// <summary>
		/// Padding entries keep this CLOSED default.
		/// </summary>
		public int order = ActivityConfig.CLOSED;
	}
}
