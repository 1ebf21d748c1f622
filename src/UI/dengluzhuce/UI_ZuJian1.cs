/*
 * A two-slot server entry for the server list. ConstructFromXML binds the four children by index,
 * and Init must then run with up to two ServerInfo values. Init shows a slot only when its value
 * is non-null, and labels it with the name plus a localized suffix for "new" or "hot" servers.
 * Clicking a slot copies that server's IP and port into the static fields of UI_dengluzhuce and
 * into ServerDataManager, and stores its ID under "RecentlyID". It then closes "UI_dengluzhuce2",
 * writes the label into UI_dengluzhuce.M_n9 and calls SetIpAndPort, so the login window must
 * already have run OnInit.
 */
using UnityEngine;
using Welrovo.Game;
using Welrovo.Util;
using FairyGUI;

namespace UI.dengluzhuce
{
    public class UI_ZuJian1 : GComponent
    {
        public const string URL = "ui://i8bhc4ghfpx0a";

        public GComponent m_n7;
        public GTextField m_n2;
        public GComponent m_n8;
        public GTextField m_n9;
        public ServerInfo serverInfo1;
        public ServerInfo serverInfo2;

        public static UI_ZuJian1 CreateInstance()
        {
            return (UI_ZuJian1)UIPackage.CreateObject("dengluzhuce", "组件1");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are taken by position 0–3, so this order must match the package layout; a
            // child of another type makes the cast throw InvalidCastException.
            m_n7 = (GComponent)GetChildAt(0);
            m_n2 = (GTextField)GetChildAt(1);
            m_n8 = (GComponent)GetChildAt(2);
            m_n9 = (GTextField)GetChildAt(3);
        }

        public void Init(ServerInfo info1, ServerInfo info2)
        {
            serverInfo1 = info1;
            serverInfo2 = info2;
            // Every part starts hidden so that a null argument leaves its slot hidden; for
            // example, Init(a, null) shows only m_n7 and m_n2.
            m_n2.visible = false;
            m_n7.visible = false;
            m_n8.visible = false;
            m_n9.visible = false;
            m_n7.onClick.Add(OnClick1);
            m_n8.onClick.Add(OnClick2);
            if (info1 != null)
            {
                // State is compared with Equals on the instance, so a null State throws
                // NullReferenceException; for Name "S1" and State "hot" the label becomes "S1"
                // followed by the localized "@hotservers" text.
                if (info1.State.Equals("new"))
                {
                    m_n2.text = info1.Name + common.getLanguageString("@newservers");
                }
                else if (info1.State.Equals("hot"))
                {
                    m_n2.text = info1.Name + common.getLanguageString("@hotservers");
                }
                else
                {
                    m_n2.text = info1.Name;
                }
                m_n2.visible = true;
                m_n7.visible = true;
            }
            if (info2 != null)
            {
                if (info2.State.Equals("new"))
                {
                    m_n9.text = info2.Name + common.getLanguageString("@newservers");
                }
                else if (info2.State.Equals("hot"))
                {
                    m_n9.text = info2.Name + common.getLanguageString("@hotservers");
                }
                else
                {
                    m_n9.text = info2.Name;
                }
                m_n8.visible = true;
                m_n9.visible = true;
            }
        }

        public override void Dispose()
        {
            // Handlers are detached before base.Dispose, while m_n7 and m_n8 are still set.
            m_n7.onClick.Remove(OnClick1);
            m_n8.onClick.Remove(OnClick2);
            base.Dispose();
        }

        /// <summary>
        /// Only reachable through m_n7, which Init shows only when info1 was non-null.
        /// </summary>
        void OnClick1()
        {
            LoggerHelper.Debug("_________________________info1 click");
            UI_dengluzhuce.currentSelectIP = serverInfo1.IP;
            UI_dengluzhuce.currentSelectPort = serverInfo1.Port;
            ServerDataManager.instance.currentSelectedServerInfo = serverInfo1;
            UIManager.Instance.CloseWindow("UI_dengluzhuce2");
            // SetIpAndPort at the end looks this ID up in ServerDataManager's list and also sets
            // currentSelectID, currentSelectName and RecentlyName. If the ID is missing from that
            // list, it falls back to the first entry and overwrites the IP and port set above.
            PlayerPrefs.SetInt("RecentlyID", serverInfo1.ID);
            if (serverInfo1.State.Equals("new"))
            {
                // Writes straight into the login window's server label through the static M_n9
                // alias, which is null until UI_dengluzhuce.OnInit has run.
                UI_dengluzhuce.M_n9.text = serverInfo1.Name + common.getLanguageString("@newservers");
            }
            else if (serverInfo1.State.Equals("hot"))
            {
                UI_dengluzhuce.M_n9.text = serverInfo1.Name + common.getLanguageString("@hotservers");
            }
            else
            {
                UI_dengluzhuce.M_n9.text = serverInfo1.Name;
            }
            UI_dengluzhuce.SetIpAndPort();
        }

        /// <summary>
        /// Same steps as OnClick1, using the second slot's server.
        /// </summary>
        void OnClick2()
        {
            LoggerHelper.Debug("_________________________info2 click");
            UI_dengluzhuce.currentSelectIP = serverInfo2.IP;
            UI_dengluzhuce.currentSelectPort = serverInfo2.Port;
            ServerDataManager.instance.currentSelectedServerInfo = serverInfo2;
            UIManager.Instance.CloseWindow("UI_dengluzhuce2");
            PlayerPrefs.SetInt("RecentlyID", serverInfo2.ID);
            if (serverInfo2.State.Equals("new"))
            {
                UI_dengluzhuce.M_n9.text = serverInfo2.Name + common.getLanguageString("@newservers");
            }
            else if (serverInfo2.State.Equals("hot"))
            {
                UI_dengluzhuce.M_n9.text = serverInfo2.Name + common.getLanguageString("@hotservers");
            }
            else
            {
                UI_dengluzhuce.M_n9.text = serverInfo2.Name;
            }
            UI_dengluzhuce.SetIpAndPort();
        }
    }
}
