/*
 * protobuf-net contracts for the messages exchanged with the server and the records nested in
 * them. Each ProtoMember number is the field's wire tag, so changing a number breaks agreement
 * with the other side, while renaming a field does not. List members start as empty lists, so a
 * message without that repeated field still gives a usable empty list. The numbers the message
 * types are registered under are in the Serialize classes.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoFiles
{
    [ProtoContract]
    public class HPLogin
    {
        /// <summary>
        /// HPLogin is registered under 1001 with no handler.
        /// </summary>
        [ProtoMember(1)] public string Puid;
        [ProtoMember(2)] public string Passwd;
        [ProtoMember(3)] public string Platform;
    }

    [ProtoContract]
    public class RoleInfo
    {
        [ProtoMember(1)] public long RoleId;
        [ProtoMember(2)] public string Name;
        [ProtoMember(3)] public int Level;
    }

    [ProtoContract]
    public class PlayerInfo
    {
        [ProtoMember(1)] public long PlayerId;
        [ProtoMember(2)] public int Gold;
        [ProtoMember(3)] public int VipLevel;
    }

    [ProtoContract]
    public class SkillInfo
    {
        [ProtoMember(1)] public int Id;
        /// <summary>
        /// UserEquipManager compares this with the player's role id to tell the player's skills
        /// from other roles' skills.
        /// </summary>
        [ProtoMember(2)] public int RoleId;
        [ProtoMember(3)] public int ItemId;
        [ProtoMember(4)] public int SkillLevel;
        [ProtoMember(5)] public int Exp;
    }

    [ProtoContract]
    public class ItemInfo
    {
        [ProtoMember(1)] public int Id;
        [ProtoMember(2)] public int Count;
    }

    [ProtoContract]
    public class ShopItem
    {
        [ProtoMember(1)] public string ProductId;
        [ProtoMember(2)] public string ProductName;
        [ProtoMember(3)] public int ProductPrice;
        [ProtoMember(4)] public int PresentGold;
        [ProtoMember(5)] public int ProductType;
        [ProtoMember(6)] public int Ratio;
    }

    [ProtoContract]
    public class AllianceCommonInfo
    {
        [ProtoMember(1)] public string Name;
    }

    [ProtoContract]
    public class AllianceInfo
    {
        [ProtoMember(1)] public AllianceCommonInfo commonInfo;
    }

    [ProtoContract]
    public class HPLoginRet
    {
        [ProtoMember(1)] public int RoleItemId;
        [ProtoMember(2)] public RoleInfo RoleInfo;
        [ProtoMember(3)] public PlayerInfo PlayerInfo;
        /// <summary>
        /// Serialize.OnLoginRet copies Items into ItemManager and Alliance into GuildDataManager.
        /// </summary>
        [ProtoMember(4)] public List<SkillInfo> SkillInfos = new List<SkillInfo>();
        [ProtoMember(5)] public List<ItemInfo> Items = new List<ItemInfo>();
        [ProtoMember(6)] public List<ShopItem> ShopItems = new List<ShopItem>();
        /// <summary>
        /// Null when the player has no alliance; HasAlliance is derived from this.
        /// </summary>
        [ProtoMember(7)] public AllianceInfo Alliance;
    }

    [ProtoContract]
    public class HPSkillInfo
    {
        /// <summary>
        /// Serialize_mh compares this with the player's role id to choose which SkillManager method
        /// receives the message.
        /// </summary>
        [ProtoMember(1)] public int RoleId;
        [ProtoMember(2)] public List<int> SkillId1 = new List<int>();
        [ProtoMember(3)] public List<int> SkillId2 = new List<int>();
        [ProtoMember(4)] public List<int> SkillId3 = new List<int>();
    }

    [ProtoContract]
    public class HPSkillLevelup
    {
        [ProtoMember(1)] public int SkillId;
        [ProtoMember(2)] public int ItemId;
        [ProtoMember(3)] public int ItemCount;
    }

    [ProtoContract]
    public class RechargeOrder
    {
        [ProtoMember(1)] public string GoodsId;
    }

    [ProtoContract]
    public class RechargeOrderRet
    {
        [ProtoMember(1)] public string GoodsId;
        [ProtoMember(2)] public string OrderSerial;
    }

    [ProtoContract]
    public class OpenActivity
    {
        [ProtoMember(1)] public int ActivityId;
        [ProtoMember(2)] public int StageId;
    }

    [ProtoContract]
    public class HPOpenActivitySyncS
    {
        /// <summary>
        /// Each entry pairs an activity id with a stage id.
        /// </summary>
        [ProtoMember(1)] public List<OpenActivity> Activity = new List<OpenActivity>();
    }

    [ProtoContract]
    public class HPAllianceAnnouncement
    {
        [ProtoMember(1)] public string Announcement;
    }
}
