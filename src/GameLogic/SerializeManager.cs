/*
 * A key-value store kept in memory and in serialize.json under persistentDataPath. Init replaces
 * the dictionary with the file's contents if the file exists; SetContent changes only memory, so
 * values reach disk only when Save writes the whole dictionary. GetContent returns null for a
 * missing key.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace GameLogic
{
    /// <summary>
    /// 本地存储：persistentDataPath 下的键值文件，Init 读入，Save 写出
    /// </summary>
    public class SerializeManager
    {
        private static SerializeManager m_instance;
        private Dictionary<string, string> m_contents = new Dictionary<string, string>();

        public static SerializeManager Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new SerializeManager();
                return m_instance;
            }
        }

        private string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "serialize.json"); }
        }

        public void Init()
        {
            if (File.Exists(FilePath))
                m_contents = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
        }

        public void Save()
        {
            // Each Save overwrites the file with every pair, for example {"noticeNumStr":"12"}.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(m_contents));
        }

        public string GetContent(string key)
        {
            string value;
            return m_contents.TryGetValue(key, out value) ? value : null;
        }

        public void SetContent(string key, string value)
        {
            m_contents[key] = value;
        }
    }
}
