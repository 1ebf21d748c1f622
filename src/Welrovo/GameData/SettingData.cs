/*
 * Reads channel settings from the data/Setting text resource on the first GetContent call and
 * answers later lookups from that cache. An unknown key gives null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Welrovo.GameData
{
    /// <summary>
    /// 渠道设置：data/Setting 中 key=value 的行，第一次使用时读入
    /// </summary>
    public static class SettingData
    {
        private static Dictionary<string, string> m_settings;

        public static string GetContent(string key)
        {
            if (m_settings == null)
            {
                m_settings = new Dictionary<string, string>();
                ReadPairs(Resources.Load<TextAsset>("data/Setting").text, m_settings);
            }
            string value;
            return m_settings.TryGetValue(key, out value) ? value : null;
        }

        //读 key=value 的行（设置和语言表共用）
        public static void ReadPairs(string text, Dictionary<string, string> table)
        {
            foreach (string line in text.Split('\n'))
            {
                // Only the first '=' splits, so "a=b=c" gives key "a" and value "b=c". Lines
                // without '=' are skipped, and a repeated key keeps its last value.
                string[] pair = line.Trim().Split(new char[] { '=' }, 2);
                if (pair.Length == 2)
                    table[pair[0]] = pair[1];
            }
        }
    }
}
