using UnityEngine;

namespace Welrovo.GameData
{
    /// <summary>
    /// 渠道设置：data/Setting 中 key=value 的行
    /// </summary>
    public static class SettingData
    {
        public static string GetContent(string key)
        {
            foreach (string line in Resources.Load<TextAsset>("data/Setting").text.Split('\n'))
            {
                string[] pair = line.Trim().Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && pair[0] == key)
                {
                    return pair[1];
                }
            }
            return null;
        }
    }
}
