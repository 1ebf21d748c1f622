/*
 * Builds and sends in-app purchase requests for a ShopItem, with one static entry point for each
 * distribution channel. The caller picks the entry point from the platform and the "identifier"
 * setting; UI_xiaokuang's click handler is one such caller. Each method reads account, server and
 * role data from ServerDataManager and the login server selector. It packs that data, in the order
 * that channel expects, into an argument array or pay-params object and hands it to SDKHandler.
 * The tallazo path has two phases: tallazoCharge stores the item in _currentItem and asks the game
 * server for an order, and UI_xiaokuang.OnTallaZoPay later reads _currentItem back, so
 * tallazoCharge must run first. The charge(int, string) overload instead opens a web payment page
 * or calls the iOS SDK, depending on the running platform.
 */
using Welrovo.Game;
using UnityEngine;
using UI.dengluzhuce;
using ProtoFiles;
using Welrovo.Util;
using GameLogic;

public class ChargeMgr
{
    public static int Num1 = 0;
    public static int Num2 = 0;

    /// <summary>
    /// Last item passed to ralmenixcharge or charge(ShopItem).
    /// </summary>
    public static ShopItem CurrentItem;
    /// <summary>
    /// Set by OnTallaZoPay2.
    /// </summary>
    public static string orderId;
    public static RechargeOrderRet msg;
    /// <summary>
    /// Item of the pending tallazo order. tallazoCharge writes it, and UI_xiaokuang.OnTallaZoPay
    /// reads it to match the server's GoodsId and to build the SDK arguments.
    /// </summary>
    public static ShopItem _currentItem;

    /// <summary>
    /// Incremented and logged by each OnTallaZoPay call; being static, the count spans every tile
    /// for the life of the process.
    /// </summary>
    public static int Num = 0;

    #region 07073

    /// <summary>
    /// Passes five strings to Recharge: user name, token, price, selected server id and an
    /// extra-info string.
    /// </summary>
    public static void ralmenixcharge(ShopItem item)
    {
        CurrentItem = item;

        // Extra info is product id, player id, charge address and port for the current server; for
        // example, product p1, player 42, host h and port 80 give p1AAAAA42AAAAAh_80.
        string extraInfo = item.ProductId + "AAAAA";
        extraInfo = extraInfo + ServerDataManager.instance.mUserPlayerInfo.PlayerId + "AAAAA";
        extraInfo = extraInfo + ServerDataManager.ChargeInfomation[ServerDataManager.ServerID].ChargeAddress;
        extraInfo = extraInfo + "_" + ServerDataManager.ChargeInfomation[ServerDataManager.ServerID].ChargePort;

        SDKHandler.inst.Recharge(
                new System.Object[]
                {   ServerDataManager.UserName,
                    ServerDataManager.Token,
                    item.ProductPrice.ToString(),
                    UI_dengluzhuce.currentSelectID.ToString(),
                    extraInfo
                }
        );
 
    }
    #endregion

    #region tallazo
    /// <summary>
    /// First phase of the tallazo flow. It sends a RechargeOrder for the item's ProductId to the
    /// game server with code 10006. No SDK call happens here; that waits for the RechargeOrderRet
    /// reply.
    /// </summary>
    public static void tallazoCharge(ShopItem item)
    {
        _currentItem = item;
        RechargeOrder recharge = new RechargeOrder();
        recharge.GoodsId = item.ProductId;
        ServerProxy.Instance.SendPakcet(recharge, true, 10006);
    }

    /// <summary>
    /// Ignores item; sets orderId to a fixed literal and calls Recharge with an empty argument
    /// array.
    /// </summary>
    public static void OnTallaZoPay2(ShopItem item)
    {
        orderId = "xxxxxxxx";
        SDKHandler.inst.Recharge(new System.Object[0]);
    }

    #endregion

    /// <summary>
    /// Role id, price and selected server id, then ProductName in each of the last three slots.
    /// </summary>
    public static void eltanixcharge(ShopItem item)
    {
        SDKHandler.inst.Recharge(
                new System.Object[]
                {    ServerDataManager.instance.mUserRoleInfo.RoleId.ToString(),  //角色id
                    item.ProductPrice.ToString(), //充值金额
                    UI_dengluzhuce.currentSelectID.ToString(),  //区服id
                    item.ProductName, //物品名
                    item.ProductName, //物品描述
                    item.ProductName //额外信息
                }
                );
    }

    #region alsalio

    /// <summary>
    /// Unlike the other channels, the server id here comes from ServerDataManager.ServerID, not
    /// from the login selector.
    /// </summary>
    public static void alsaliocharge(ShopItem item)
    {
        // Joins address, port, player id and product id with underscores, for example h_80_42_p1,
        // and logs the result at error level.
        string extraInfo = ServerDataManager.ChargeInfomation[ServerDataManager.ServerID].ChargeAddress;
        extraInfo = extraInfo + "_" + ServerDataManager.ChargeInfomation[ServerDataManager.ServerID].ChargePort.ToString();
        extraInfo = extraInfo + "_" + ServerDataManager.instance.mUserPlayerInfo.PlayerId.ToString();
        extraInfo = extraInfo + "_" + item.ProductId.ToString();

        Welrovo.Util.LoggerHelper.Error(extraInfo);

        SDKHandler.inst.Recharge(
                new System.Object[]
                {    ServerDataManager.instance.mUserRoleInfo.RoleId.ToString(),  //角色id
                    ServerDataManager.instance.mUserRoleInfo.Name, //角色名
                    ServerDataManager.ServerID.ToString(),  //区服id
                    ServerDataManager.ServerName, //区服名
                    System.Guid.NewGuid().ToString(),
                    item.ProductName, //物品名
                    item.ProductPrice.ToString(),
                    extraInfo
                    
                }
        );

    }
    #endregion

    #region Tellario

    /// <summary>
    /// Uses SDKHandler.Pay with a U8PayParams object instead of an object array. The arguments are
    /// positional and must match that constructor: product id, name twice, price, the literal 1,
    /// gold, selected server id and name, role id, role name, role level, charge address, VIP level
    /// and player id.
    /// </summary>
    public static void New185charge(ShopItem item)
    {
        SDKHandler.inst.Pay(
            new U8PayParams(
            item.ProductId,
            item.ProductName,
            item.ProductName,
            item.ProductPrice,
            1,
            ServerDataManager.instance.mUserPlayerInfo.Gold,
            UI_dengluzhuce.currentSelectID.ToString(),
            UI_dengluzhuce.currentSelectName,
            ServerDataManager.instance.mUserRoleInfo.RoleId.ToString(),
            ServerDataManager.instance.mUserRoleInfo.Name,
            ServerDataManager.instance.mUserRoleInfo.Level,
            ServerDataManager.ChargeInfomation[ServerDataManager.ServerID].ChargeAddress,
            ServerDataManager.instance.mUserPlayerInfo.VipLevel.ToString(),
            ServerDataManager.instance.mUserPlayerInfo.PlayerId.ToString()
            )
            );
    }
    #endregion

    /// <summary>
    /// Used for the tencent identifier. The price is scaled by 100 before sending; for example,
    /// ProductPrice 6 becomes "600".
    /// </summary>
    public static void charge(ShopItem item)
	{
        CurrentItem = item;

		SDKHandler.inst.Recharge(
            new System.Object[]
            {   
                UI_dengluzhuce.currentSelectID.ToString(),  //区服id
                (item.ProductPrice * 100).ToString() //充值金额
            }
        );
		
	}
	
	/// <summary>
	/// Fallback when no channel identifier matched; it branches on the running platform, and any
	/// platform not listed does nothing.
	/// </summary>
	public static void charge(int price, string productId)
	{		
		if (Application.platform == RuntimePlatform.Android)
		{
			
			
			// On Android, the identifier meltavik opens the payment page in an in-app web view;
			// any other identifier opens the browser with three extra query flags.
			string identifier =  Welrovo.GameData.SettingData.GetContent("identifier");
			if (identifier.CompareTo ("meltavik")==0)
			{
				// Only the account is URL-escaped; the channel, price, server id, player id and
				// product id are inserted as they format.
				string info = string.Format("http://pay-portal.example/wap/?m={0}&username={1}&fee={2}&jinzhua={3}&jinzhub={4}&jinzhuc={5}", 
			                            ServerDataManager.Channel, System.Uri.EscapeDataString(ServerDataManager.UserAccount), price.ToString(),
			                            ServerDataManager.ServerID, ServerDataManager.instance.mUserPlayerInfo.PlayerId, productId);
				 
				// The using block disposes the Java class handle once the static openWebView call
				// returns.
				using (AndroidJavaClass cls = new AndroidJavaClass("com.elvivio.ElviVioUtil"))
				{
					cls.CallStatic("openWebView", new object[]{info});
				}
			
			}else
			{
				string info = string.Format("http://pay-web.example/web/?m={0}&username={1}&fee={2}&jinzhua={3}&jinzhub={4}&jinzhuc={5}&qqyc=1&nameyc=1&zhidu=1", 
			                            ServerDataManager.Channel, System.Uri.EscapeDataString(ServerDataManager.UserAccount), price.ToString(),
			                            ServerDataManager.ServerID, ServerDataManager.instance.mUserPlayerInfo.PlayerId, productId);
				Application.OpenURL(info);
			
			}
			
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Account comes from SerializeManager rather than ServerDataManager; empty strings
			// fill the last three parameters.
			iosSDKmanager.Charge(
                   GameLogic.SerializeManager.Instance.GetContent("Account"),
                   UI_dengluzhuce.currentSelectID.ToString(),  //区服id
                   price.ToString(), //充值金额
                   ServerDataManager.instance.mUserRoleInfo.Name,
                   ServerDataManager.instance.mUserPlayerInfo.PlayerId.ToString(),
                   productId,
                   string.Empty,
                   string.Empty,
                   string.Empty
			);

		}else if (Application.platform == RuntimePlatform.WindowsEditor|| Application.platform == RuntimePlatform.WindowsPlayer)
		{
			// On Windows, the channel is read from the settings and the account from WinUserModel.
			string info = string.Format("http://pay-portal.example/wap/?m={0}&username={1}&fee={2}&jinzhua={3}&jinzhub={4}&jinzhuc={5}", 
			                            Welrovo.GameData.SettingData.GetContent("channel"), WinUserModel.Instance.account, price.ToString(),
			                            ServerDataManager.ServerID, ServerDataManager.instance.mUserPlayerInfo.PlayerId, productId);
			Application.OpenURL(info);
			
		}
	}	
}
