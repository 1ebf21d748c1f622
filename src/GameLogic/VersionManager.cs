/*
 * Reads the local version from the data/version TextAsset, trimming whitespace, then starts a
 * coroutine on GamePrecedure.Instance that fires InitEvent.BeginPhase2. GamePrecedure.Instance
 * must be set before Init.
 */
using System.Collections;
using UnityEngine;
using Welrovo.Util;

namespace GameLogic
{
    /// <summary>
    /// 版本管理：读本地版本号，检查完成后进入第二阶段初始化
    /// </summary>
    public class VersionManager
    {
        private static VersionManager m_instance;

        public static VersionManager Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new VersionManager();
                return m_instance;
            }
        }

        public string LocalVersion { get; private set; }

        public void Init()
        {
            LocalVersion = Resources.Load<TextAsset>("data/version").text.Trim();
            GamePrecedure.Instance.StartCoroutine(CheckVersion());
        }

        private IEnumerator CheckVersion()
        {
            // Yielding null puts the event off by one frame, so BeginPhase2 listeners run after
            // Init has returned.
            yield return null;
            EventDispatcher.TriggerEvent(Events.InitEvent.BeginPhase2);
        }
    }
}
