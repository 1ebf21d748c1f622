/*
 * Two overlays placed on GRoot: a tip text field shown for two seconds, and a wait mask that hides
 * itself after ten seconds of update time. Each init must run before Show or startWaitting, and
 * both of those add their object to GRoot again so it moves to the top.
 */
using FairyGUI;
using Welrovo.Util;

namespace UI
{
    /// <summary>
    /// 飘字提示，显示 2 秒
    /// </summary>
    public class TipManager
    {
        private static TipManager m_instance;
        private GTextField m_tip;
        private int m_showCount;

        public static TipManager Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new TipManager();
                return m_instance;
            }
        }

        public void init()
        {
            m_tip = new GTextField();
            m_tip.name = "tip";
            m_tip.visible = false;
            GRoot.inst.AddChild(m_tip);
        }

        public void Show(string text)
        {
            // Each timer keeps its own call number and hides the tip only if no later Show has
            // come. With Show at 0 s and 1.5 s, the first timer sees 1 ≠ 2 at 2 s and leaves the
            // tip, and the second hides it at 3.5 s.
            int count = ++m_showCount;
            m_tip.text = text;
            m_tip.visible = true;
            GRoot.inst.AddChild(m_tip);
            TimerHeap.AddTimer(2000, () =>
            {
                if (count == m_showCount)
                    m_tip.visible = false;
            });
        }
    }

    /// <summary>
    /// 等待服务器返回时的遮罩，超过 10 秒自动结束
    /// </summary>
    public class WaittingManager
    {
        public static WaittingManager instance = new WaittingManager();
        private GGraph m_mask;
        private float m_waitTime;

        public void init()
        {
            m_mask = new GGraph();
            m_mask.name = "waitting";
            m_mask.visible = false;
            GRoot.inst.AddChild(m_mask);
        }

        public void startWaitting()
        {
            // Starting again resets the elapsed time, so each new request gets a full ten seconds.
            m_waitTime = 0;
            m_mask.visible = true;
            GRoot.inst.AddChild(m_mask);
        }

        public void EndAllWaitting()
        {
            m_mask.visible = false;
        }

        /// <summary>
        /// deltaTime adds up in seconds; the mask goes away by itself only if update is called
        /// regularly, otherwise only EndAllWaitting hides it.
        /// </summary>
        public void update(float deltaTime)
        {
            if (m_mask.visible)
            {
                m_waitTime += deltaTime;
                if (m_waitTime >= 10)
                    EndAllWaitting();
            }
        }
    }
}
