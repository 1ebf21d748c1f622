/*
 * The component class for the CommonUI item "图标框1", bound in UIBinder.BindAllPart4;
 * ConstructFromXML takes child 0 as an image.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace UI.CommonUI
{
	public class UI_TuBiaoKuang1 : GComponent
	{
		public const string URL = "ui://c0mm0nuitbk01";

		public GImage m_n5;

		public static UI_TuBiaoKuang1 CreateInstance()
		{
			return (UI_TuBiaoKuang1)UIPackage.CreateObject("CommonUI", "图标框1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n5 = (GImage)GetChildAt(0);
		}
	}
}
