/*
 * ActivityData rows come from the xml2/activity table through GameData; ActivityModule.Init copies
 * GameData<ActivityData>.dataMap into the ActivityConfig singleton, and must run before
 * HasActivityForId because DataMap starts as null.
 */
using System.Collections.Generic;
using Welrovo.GameData;

public class ActivityData : GameData<ActivityData>
{
    public static string fileName = "xml2/activity";
    public int order;
    public string name;
    public string window;
}

/// <summary>
/// 精彩活动配置：xml2/activity 的 id、排序、名字和打开的界面
/// </summary>
public class ActivityConfig
{
    public const int CLOSED = -1;
    public static ActivityConfig instance = new ActivityConfig();
    public Dictionary<int, ActivityData> DataMap;

    public bool HasActivityForId(int activityId)
    {
        return DataMap.ContainsKey(activityId);
    }
}

public class ActivityModule
{
    public static ActivityModule instance = new ActivityModule();

    public void Init()
    {
        ActivityConfig.instance.DataMap = GameData<ActivityData>.dataMap;
    }
}
