/*
 * Shows one activity entry. InitUi stores the info and sets the text either to a not-open string
 * or to the configured name. The image shows only for open entries marked new. OnItemClick later
 * opens the configured window from that same stored info, so InitUi has to run before any click.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.jingcaihuodong
{
	public class UI_VIPxiaokuang : GComponent
	{
		public const string URL = "ui://6x0g54g0gbtd1";

		public GLoader m_n0;
		public GTextField m_n1;
		public GImage m_n2;
		private ActivityInfo m_info;

		public static UI_VIPxiaokuang CreateInstance()
		{
			return (UI_VIPxiaokuang)UIPackage.CreateObject("jingcaihuodong", "VIPxiaokuang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GLoader)GetChildAt(0);
			m_n1 = (GTextField)GetChildAt(1);
			m_n2 = (GImage)GetChildAt(2);
		}

		public void InitUi(ActivityInfo info)
		{
			m_info = info;
			if (info.id == ActivityConfig.CLOSED)
			{
				m_n1.text = common.getLanguageString("@ActivityNotOpen");
				m_n2.visible = false;
			}
			else
			{
				m_n1.text = common.getLanguageString(ActivityConfig.instance.DataMap[info.id].name);
				m_n2.visible = info.isNew;
			}
		}

		public void OnItemClick()
		{
			if (m_info.id != ActivityConfig.CLOSED)
			{
				UIManager.Instance.OpenWindow(ActivityConfig.instance.DataMap[m_info.id].window);
			}
		}
	}
}
