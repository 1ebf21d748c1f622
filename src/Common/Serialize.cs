/*
 * Each static class's Init registers protobuf message types with ServerProxy under fixed numbers
 * and attaches handlers to the incoming ones. Handlers pass results on to caches and
 * EventDispatcher events; Serialize_zxf also subscribes GuildDataManager to the announcement
 * request event.
 */
using Assets.Scripts.GameLogic.Skill;
using DataCache;
using ProtoFiles;
using Welrovo.Game;
using Welrovo.Util;

//登录
public static class Serialize
{
    public static void Init()
    {
        ServerProxy.Instance.Register<HPLogin>(1001);
        ServerProxy.Instance.Register<HPLoginRet>(1002, OnLoginRet);
    }

    private static void OnLoginRet(HPLoginRet msg)
    {
        ServerDataManager.instance.OnLoginRet(msg);
        // The item list from the reply replaces the cached list; it is not merged with it.
        ItemManager.UserItems = msg.Items;
        GuildDataManager.Instance.AllianceInfo = msg.Alliance;
        // A reply with no Alliance means the player has no alliance.
        GuildDataManager.Instance.MyAllianceInfo.HasAlliance = msg.Alliance != null;
        // LoginRet fires last, so its listeners find the server data, items and alliance already
        // filled.
        EventDispatcher.TriggerEvent(Events.UIEvents.LoginRet, msg);
    }
}

//充值
public static class Serialize_cb
{
    public static void Init()
    {
        ServerProxy.Instance.Register<RechargeOrder>(10005);
        ServerProxy.Instance.Register<RechargeOrderRet>(10006, msg => EventDispatcher.TriggerEvent(Events.RechargeEvents.GetOrderId, msg));
    }
}

//活动
public static class Serialize_mouzi
{
    public static void Init()
    {
        ServerProxy.Instance.Register<HPOpenActivitySyncS>(3001, msg => EventDispatcher.TriggerEvent(Events.ActivityEvents.OpenActivitySyncS, msg));
    }
}

//技能：自己的技能栏，或者佣兵的技能
public static class Serialize_mh
{
    public static void Init()
    {
        ServerProxy.Instance.Register<HPSkillInfo>(2001, msg =>
        {
            // The player's own role id goes to setSkillListInfo; any other role id is handled as a
            // mercenary's skill list.
            if (msg.RoleId == ServerDataManager.instance.mUserRoleInfo.RoleId)
                SkillManager.instance.setSkillListInfo(msg);
            else
                SkillManager.instance.onRecieveMerSkillList(msg);
        });
        ServerProxy.Instance.Register<HPSkillLevelup>(2002);
    }
}

//军团
public static class Serialize_zxf
{
    public static void Init()
    {
        ServerProxy.Instance.Register<HPAllianceAnnouncement>(4001);
        EventDispatcher.AddEventListener<string>(Events.GuildEvents.ReqSetAnnouncement, GuildDataManager.Instance.ReqSetAnnouncement);
    }
}
