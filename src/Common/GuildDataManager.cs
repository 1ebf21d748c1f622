/*
 * Holds the player's alliance state, which Serialize.OnLoginRet fills at login, and sends the
 * request that changes the alliance announcement.
 */
using ProtoFiles;
using Welrovo.Game;

public class MyAllianceInfo
{
    public bool HasAlliance;
}

/// <summary>
/// 军团数据，登录时由服务器下发
/// </summary>
public class GuildDataManager
{
    public static GuildDataManager Instance = new GuildDataManager();

    public MyAllianceInfo MyAllianceInfo = new MyAllianceInfo();
    public AllianceInfo AllianceInfo;

    //修改军团公告（Serialize_zxf 启动时监听 GuildEvents.ReqSetAnnouncement）
    public void ReqSetAnnouncement(string announcement)
    {
        HPAllianceAnnouncement msg = new HPAllianceAnnouncement();
        msg.Announcement = announcement;
        // The request goes out as HPAllianceAnnouncement, the type Serialize_zxf registers under
        // 4001.
        ServerProxy.Instance.SendPakcet(msg);
    }
}
