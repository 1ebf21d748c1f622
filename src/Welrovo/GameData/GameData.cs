/*
 * Gives each table class a static map from record id to row, loaded on first use. The first read
 * of dataMap fetches the subclass's public static fileName by reflection, loads that text resource
 * and builds one row per child element. Each row gets the attributes whose names match its public
 * instance fields. Because the cache lives in the generic base, each subclass keeps its own map.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine;
using Welrovo.Util;

namespace Welrovo.GameData
{
    /// <summary>
    /// 配置表：第一次使用时从 T.fileName 指定的 xml 读入，&lt;record id=… 字段=…/&gt;
    /// </summary>
    public class GameData<T> where T : GameData<T>, new()
    {
        private static Dictionary<int, T> m_dataMap;

        public static Dictionary<int, T> dataMap
        {
            get
            {
                if (m_dataMap == null)
                {
                    // GetField without flags finds only public fields declared on T itself, so
                    // fileName must be declared in each subclass.
                    m_dataMap = Load((string)typeof(T).GetField("fileName").GetValue(null));
                }
                return m_dataMap;
            }
        }

        private static Dictionary<int, T> Load(string fileName)
        {
            Dictionary<int, T> map = new Dictionary<int, T>();
            TextAsset asset = Resources.Load<TextAsset>(fileName);
            if (asset == null)
            {
                LoggerHelper.Error("data file not found: " + fileName);
                // The empty map is cached like a loaded one, so later reads do not try the file
                // again.
                return map;
            }
            foreach (XElement record in XElement.Parse(asset.text).Elements())
            {
                T row = new T();
                foreach (XAttribute attr in record.Attributes())
                {
                    FieldInfo field = typeof(T).GetField(attr.Name.LocalName, BindingFlags.Public | BindingFlags.Instance);
                    if (field == null)
                        continue;
                    // Only int and List<string> fields are converted, and every other field type
                    // receives the raw string. For example, limitItem="a,b" becomes ["a", "b"].
                    if (field.FieldType == typeof(int))
                        field.SetValue(row, int.Parse(attr.Value));
                    else if (field.FieldType == typeof(List<string>))
                        field.SetValue(row, new List<string>(attr.Value.Split(',')));
                    else
                        field.SetValue(row, attr.Value);
                }
                // Each record needs an id attribute, and a repeated id keeps the last row. The id
                // reaches a field only if T declares one.
                map[int.Parse(record.Attribute("id").Value)] = row;
            }
            return map;
        }
    }

    public class SkillData : GameData<SkillData>
    {
        public static string fileName = "xml2/skill";
        public string roleid;
        public int levelLimit;
    }

    public class SkillEnhanceData : GameData<SkillEnhanceData>
    {
        public static string fileName = "xml2/skillEnhance";
        public int roleLevel;
        public List<string> limitItem;
        public int skillExp;
    }

    public class ItemData : GameData<ItemData>
    {
        public static string fileName = "xml2/item";
        public int skillExp;
    }

    public class FreeTypeData : GameData<FreeTypeData>
    {
        public static string fileName;
    }

    public class FightLogData : GameData<FightLogData>
    {
        public static string fileName;
    }
}
