/*
 * Shop tile that shows one ShopItem and starts its purchase when clicked. Init sets the title,
 * bonus text, price and icon from the item's ProductId, PresentGold, ProductType and Ratio, and
 * registers onShopItemClick. The click handler picks a ChargeMgr entry point by platform and the
 * identifier setting. For tallazo, it subscribes OnTallaZoPay to the order reply before sending
 * the order request. OnTallaZoPay then passes the server's order serial and the player data to the
 * SDK and unsubscribes itself.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using ProtoFiles;
using UnityEngine;

namespace UI.jingcaihuodong
{
	public class UI_xiaokuang : GComponent
	{
		public const string URL = "ui://6x0g54g0nczyc";

		public GImage m_n17;
		public GImage m_n12;
		public GImage m_n11;
		public GImage m_n0;
		public GComponent m_n1;
		public GTextField m_n3;
		public GImage m_n7;
		public GTextField m_n13;
		public GLoader m_n16;
		public GComponent m_n15;
		public GTextField m_n18;
		/// <summary>
		/// Item from the last Init; the click handler charges it.
		/// </summary>
		private ShopItem itemData;

		private int times;

		public UI_xiaokuang()
		{
		}

		public static UI_xiaokuang CreateInstance()
		{
			return (UI_xiaokuang)UIPackage.CreateObject("jingcaihuodong", "xiaokuang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n17 = (GImage)GetChildAt(0);
			m_n12 = (GImage)GetChildAt(1);
			m_n11 = (GImage)GetChildAt(2);
			m_n0 = (GImage)GetChildAt(3);
			m_n1 = (GComponent)GetChildAt(4);
			m_n3 = (GTextField)GetChildAt(5);
			m_n7 = (GImage)GetChildAt(6);
			m_n13 = (GTextField)GetChildAt(7);
			m_n16 = (GLoader)GetChildAt(8);
			m_n15 = (GComponent)GetChildAt(9);
			m_n18 = (GTextField)GetChildAt(10);
		}

		public void Init(ShopItem shopItem)
		{
			itemData = shopItem;
			// Contains is a substring test, checked in order, so an id such as "2021" matches "20"
			// first and shows the week1 text.
			if (shopItem.ProductId.Contains("20"))
			{
				m_n3.text = common.getLanguageString("@week1");
			}
			else if (shopItem.ProductId.Contains("21"))
			{
				m_n3.text = common.getLanguageString("@week2");
			}
			else
			{
				m_n3.text = shopItem.ProductName;
			}
			// The bonus line appears only for positive PresentGold; for example, 50 shows the
			// zengsong text followed by 50.
			if (shopItem.PresentGold > 0)
			{
				m_n18.text = common.getLanguageString("@zengsong") + shopItem.PresentGold;
				m_n18.visible = true;
			}
			else
			{
				m_n18.visible = false;
			}
			m_n13.text = common.getLanguageString("@RMB2", shopItem.ProductPrice);
			(m_n1 as UI.CommonUI.UI_TuBiaoKuang1).m_n5.visible = false;
			// For ProductType 1, ids containing "30" get icon "5". Every other type-1 item is
			// retitled with the mylifeCard text, which overrides the title set above.
			if (shopItem.ProductType == 1)
			{
				if (shopItem.ProductId.Contains("30"))
				{
					m_n15.visible = false;
					m_n16.url = UIManager.GetEquipOrItemURL("5");
				}
				else
				{
					m_n3.text = common.getLanguageString("@mylifeCard");
					m_n15.visible = false;
					m_n16.url = UIManager.GetEquipOrItemURL("nnnnn");
				}
			}
			else if (shopItem.ProductType == 0)
			{
				m_n15.visible = true;
				if (shopItem.Ratio == 3)
				{
					(m_n15.GetChildAt(1) as GTextField).text = common.getLanguageString("@Rechage3Times");

				}
				else if (shopItem.Ratio == 2)
				{
					(m_n15.GetChildAt(1) as GTextField).text = common.getLanguageString("@Rechage2Times");

				}
				else
				{
					m_n15.visible = false;
				}
				m_n16.url = UIManager.GetEquipOrItemURL("2");
			}

			this.onClick.Add(onShopItemClick);
		}

		public override void Dispose()
		{
			base.Dispose();
			// Removing the listener here keeps an order reply that arrives after this tile is
			// destroyed from reaching it.
			Welrovo.Util.EventDispatcher.RemoveEventListener<RechargeOrderRet>(Welrovo.Util.Events.RechargeEvents.GetOrderId, OnTallaZoPay);

		}

		private void onShopItemClick()
		{
			// On Android, each identifier maps to one ChargeMgr method: tencent to
			// charge(ShopItem), tellario to New185charge, and ralmenix, eltanix, alsalio and
			// tallazo to their own methods. Every other case, including non-Android platforms,
			// uses charge(price, productId).
			if (Application.platform == RuntimePlatform.Android && Welrovo.GameData.SettingData.GetContent("identifier") .CompareTo ("tencent") == 0 )
			{
				ChargeMgr.charge(itemData);
				
			}
			else
				if (Application.platform == RuntimePlatform.Android && Welrovo.GameData.SettingData.GetContent("identifier").CompareTo("ralmenix") == 0)
			{

				ChargeMgr.ralmenixcharge(itemData);

			}
			else
				if (Application.platform == RuntimePlatform.Android && Welrovo.GameData.SettingData.GetContent("identifier").CompareTo("eltanix") == 0)
				{
					ChargeMgr.eltanixcharge(itemData);
				}
				else
					if (Application.platform == RuntimePlatform.Android && Welrovo.GameData.SettingData.GetContent("identifier").CompareTo("tellario") == 0)
					{
						ChargeMgr.New185charge(itemData);
					}
					else
						if (Application.platform == RuntimePlatform.Android && Welrovo.GameData.SettingData.GetContent("identifier").CompareTo("alsalio") == 0)
						{
							ChargeMgr.alsaliocharge(itemData);
						}
						else
							if (Application.platform == RuntimePlatform.Android && Welrovo.GameData.SettingData.GetContent("identifier").CompareTo("tallazo") == 0)
							{
								// Subscribes before the order request is sent, so the reply finds
								// the handler already registered.
								Welrovo.Util.EventDispatcher.AddEventListener<RechargeOrderRet>(Welrovo.Util.Events.RechargeEvents.GetOrderId, OnTallaZoPay);
								ChargeMgr.tallazoCharge(itemData);

								Welrovo.Game.ServerDataManager.instance.ExtraData("4");

							}
							else
							{
								ChargeMgr.charge(itemData.ProductPrice, itemData.ProductId);
							}
		}

		private void OnTallaZoPay(RechargeOrderRet msg)
		{
			ChargeMgr.Num++;
			Welrovo.Util.LoggerHelper.Error("tallazo Recharge begin" + ChargeMgr.Num.ToString());
			// The reply is matched against ChargeMgr._currentItem, the item of the latest
			// tallazoCharge, not against this tile's itemData; a mismatch only logs.
			if (ChargeMgr._currentItem.ProductId == msg.GoodsId)
			{
				// For example, price 6 gives 600.
				float amount = ChargeMgr._currentItem.ProductPrice * 100;
				string guildName = String.Empty;
				string chargeAddress = "http://" + Welrovo.Game.ServerDataManager.ChargeInfomation[Welrovo.Game.ServerDataManager.ServerID].ChargeAddress;



				string moneyName = "元宝";
				Welrovo.Util.LoggerHelper.Error("moneyName: " + moneyName);

				byte[] defaultBytes = System.Text.Encoding.Default.GetBytes(moneyName);
				byte[] utf8Bytes = System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.UTF8, defaultBytes);
				// testString is only logged; moneyName itself is what reaches the SDK.
				string testString = System.Text.Encoding.Default.GetString(utf8Bytes);
				Welrovo.Util.LoggerHelper.Error("testString" + testString);

				// Guild name comes from AllianceInfo only when MyAllianceInfo exists and reports
				// HasAlliance.
				if (GuildDataManager.Instance.MyAllianceInfo != null && GuildDataManager.Instance.MyAllianceInfo.HasAlliance)
				{
					guildName = GuildDataManager.Instance.AllianceInfo.commonInfo.Name;
				}
				else
				{
					guildName = string.Empty;
				}

				// Logs the SDK argument values joined by #, in the same order as the call below.
				Welrovo.Util.LoggerHelper.Error(msg.OrderSerial + "#"
				+ ChargeMgr._currentItem.ProductName + "#"
				+ ChargeMgr._currentItem.ProductId.ToString() + "#"
				+ amount.ToString() + "#"
				+ Welrovo.Game.ServerDataManager.ServerID.ToString() + "#"
				+ Welrovo.Game.ServerDataManager.ServerName + "#"
				+ Welrovo.Game.ServerDataManager.instance.mUserPlayerInfo.PlayerId.ToString() + "#"
				+ Welrovo.Game.ServerDataManager.instance.mUserRoleInfo.Name + "#"
				+ Welrovo.Game.ServerDataManager.instance.mUserRoleInfo.Level.ToString() + "#"
				+ Welrovo.Game.ServerDataManager.instance.mUserPlayerInfo.Gold.ToString() + "#"
				+ Welrovo.Game.ServerDataManager.instance.mUserPlayerInfo.VipLevel.ToString() + "#"
				+ guildName + "#"
				+ Welrovo.Game.ServerDataManager.UserAccount + "#"
				+ chargeAddress
				);

				// Fifteen positional arguments; amount is passed as a float, not as a string as in
				// the other channels.
				SDKHandler.inst.Recharge(
				new System.Object[]
		                {
		                   msg.OrderSerial, 
		                   ChargeMgr._currentItem.ProductName,
		                   ChargeMgr._currentItem.ProductId,
		                    amount,//金额_单位分
		                    Welrovo.Game.ServerDataManager.ServerID.ToString(),  //区服id
		                    Welrovo.Game.ServerDataManager.ServerName, //区服名字
		                    Welrovo.Game.ServerDataManager.instance.mUserPlayerInfo.PlayerId.ToString(), //角色id
		                    Welrovo.Game.ServerDataManager.instance.mUserRoleInfo.Name, //角色名
		                    Welrovo.Game.ServerDataManager.instance.mUserRoleInfo.Level.ToString(), //角色级别
                            Welrovo.Game.ServerDataManager.instance.mUserPlayerInfo.Gold.ToString(), //角色货币数量
                            Welrovo.Game.ServerDataManager.instance.mUserPlayerInfo.VipLevel.ToString(), //角色vip等级
		                    guildName,//公会名称
		                    Welrovo.Game.ServerDataManager.UserAccount,
		                    chargeAddress,
                            moneyName //元宝的名字
		                }
				
		        );
			}
			else
			{
				Welrovo.Util.LoggerHelper.Error("Tallazo GoodsId error");
			}

			// Runs after both a match and a mismatch, so later replies reach this handler only if
			// another tallazo click adds it again.
			Welrovo.Util.EventDispatcher.RemoveEventListener<RechargeOrderRet>(Welrovo.Util.Events.RechargeEvents.GetOrderId, OnTallaZoPay);
		}

	}
}
