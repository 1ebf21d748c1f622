/*
 * Looks up text by key in one of two tables: init parses a TextAsset from Resources into the
 * initial or the main table through SettingData.ReadPairs, and GetString, reached through the
 * common helpers, picks the table by isInitial. A key not found is returned as it is, so a missing
 * entry shows the key itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Welrovo.GameData;

/// <summary>
/// 多语言表：@key=value 的行，分为启动时用的初始表和主表
/// </summary>
public class Language
{
    public static string Lang_suffix = string.Empty;
    public static Language instance = new Language();

    private Dictionary<string, string> m_initialTable = new Dictionary<string, string>();
    private Dictionary<string, string> m_table = new Dictionary<string, string>();

    //按设置里的 langSuffix 选择语言，空为中文
    public static void setCurrentLangSuffix()
    {
        Lang_suffix = SettingData.GetContent("langSuffix") ?? string.Empty;
    }

    public void init(string path, bool isInitial)
    {
        SettingData.ReadPairs(Resources.Load<TextAsset>(path).text, isInitial ? m_initialTable : m_table);
    }

    public string GetString(string key, bool isInitial, object[] args)
    {
        string value;
        // For example, GetString("@x", false, no args) with no @x in the main table returns "@x".
        if (!(isInitial ? m_initialTable : m_table).TryGetValue(key, out value))
            return key;
        // string.Format runs only when arguments are passed, so a value with literal braces and no
        // arguments comes back unchanged.
        return args.Length > 0 ? string.Format(value, args) : value;
    }
}

public static class common
{
    public static string getLanguageString(string key, params object[] args)
    {
        return Language.instance.GetString(key, false, args);
    }

    public static string getInitLanguageString(string key, params object[] args)
    {
        return Language.instance.GetString(key, true, args);
    }
}
