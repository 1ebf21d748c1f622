/*
 * Holds the client's session data in one shared instance, with the chosen server and account kept
 * in static fields. Init reads the bundled server list XML into ServerInfo, the charge table and
 * the notices, and the server-pick window reads ServerInfo from here. OnLoginRet replaces the
 * role, player, shop and skill data from a login reply and rebuilds the skill map.
 * ReLoginWithoutSDK feeds it an empty reply to clear that data after dropping the connection.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ProtoFiles;
using UI;
using UnityEngine;

namespace Welrovo.Game
{
    public class ServerInfo
    {
        public int ID;
        public string Name;
        public string IP;
        public int Port;
        public string State;
    }

    public class ChargeInfo
    {
        public string ChargeAddress;
        public int ChargePort;
    }

    /// <summary>
    /// 服务器列表、当前账号和登录返回的角色数据
    /// </summary>
    public class ServerDataManager
    {
        public static ServerDataManager instance = new ServerDataManager();

        public static string Channel;
        public static int ServerID;
        public static string ServerName;
        public static string UserAccount;
        public static string UserName;
        public static string Token;
        public static Dictionary<int, ChargeInfo> ChargeInfomation = new Dictionary<int, ChargeInfo>();

        public string Platform;
        public List<ServerInfo> ServerInfo = new List<ServerInfo>();
        public List<string> NoticeInfoList = new List<string>();
        public ServerInfo currentSelectedServerInfo;
        public RoleInfo mUserRoleInfo = new RoleInfo();
        public PlayerInfo mUserPlayerInfo = new PlayerInfo();
        public List<ShopItem> ShopItemList = new List<ShopItem>();
        public Dictionary<int, SkillInfo> mUserSkillInfoMap = new Dictionary<int, SkillInfo>();
        private List<SkillInfo> m_skillInfoList = new List<SkillInfo>();

        //读取服务器列表、充值地址和公告
        public void Init()
        {
            XElement root = XElement.Parse(Resources.Load<TextAsset>("data/ServerList").text);
            // Clearing all three first lets Init run again without duplicating entries.
            ServerInfo.Clear();
            ChargeInfomation.Clear();
            NoticeInfoList.Clear();
            foreach (XElement e in root.Elements("server"))
            {
                ServerInfo info = new ServerInfo();
                // The explicit int casts throw when the attribute is missing or not a number, so
                // each server element needs id, port and chargePort. The string casts give null
                // instead.
                info.ID = (int)e.Attribute("id");
                info.Name = (string)e.Attribute("name");
                info.IP = (string)e.Attribute("ip");
                info.Port = (int)e.Attribute("port");
                info.State = (string)e.Attribute("state");
                ServerInfo.Add(info);
                ChargeInfo charge = new ChargeInfo();
                charge.ChargeAddress = (string)e.Attribute("chargeAddress");
                charge.ChargePort = (int)e.Attribute("chargePort");
                // Keyed by server id, so a repeated id overwrites the earlier charge entry while
                // ServerInfo keeps both servers.
                ChargeInfomation[info.ID] = charge;
            }
            foreach (XElement e in root.Elements("notice"))
            {
                // Gives one notice per element, in file order, with surrounding whitespace
                // trimmed.
                NoticeInfoList.Add(e.Value.Trim());
            }
        }

        public void OnLoginRet(HPLoginRet msg)
        {
            // A reply without role or player info leaves empty objects, so ExtraData can still
            // read their fields.
            mUserRoleInfo = msg.RoleInfo ?? new RoleInfo();
            mUserPlayerInfo = msg.PlayerInfo ?? new PlayerInfo();
            ShopItemList = msg.ShopItems;
            // The list serves index lookups and the map serves id lookups. Both are filled from
            // the same reply.
            m_skillInfoList = msg.SkillInfos;
            mUserSkillInfoMap.Clear();
            foreach (SkillInfo info in msg.SkillInfos)
            {
                mUserSkillInfoMap[info.Id] = info;
            }
        }

        public int getSkillInfoTotalSize()
        {
            return m_skillInfoList.Count;
        }

        public SkillInfo getSkillInfoByIndex(int index)
        {
            return m_skillInfoList[index];
        }

        public SkillInfo getSkillInfoById(int skillId)
        {
            SkillInfo info;
            // For an unknown id, info stays at its default of null.
            mUserSkillInfoMap.TryGetValue(skillId, out info);
            return info;
        }

        //向SDK上报角色数据
        public void ExtraData(string data)
        {
            // Joins the stored role with the static server id and name.
            SDKHandler.inst.extraData(data, mUserRoleInfo.RoleId.ToString(), mUserRoleInfo.Name, mUserRoleInfo.Level.ToString(),
                ServerID.ToString(), ServerName);
        }

        //断开连接，清掉角色数据，回到登录界面
        public void ReLoginWithoutSDK()
        {
            ServerProxy.Instance.Disconnect();
            OnLoginRet(new HPLoginRet());
            // Opens the login window only when none is open, so repeated relogins do not stack
            // copies.
            if (UIManager.Instance.GetWindow("UI_dengluzhuce") == null)
            {
                UIManager.Instance.OpenWindow("UI_dengluzhuce");
            }
        }

        public void ReLogin()
        {
            ReLoginWithoutSDK();
            SDKHandler.inst.sdkLoginOut();
        }
    }
}
