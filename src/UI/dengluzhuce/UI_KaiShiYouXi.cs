/*
 * The button class for the dengluzhuce item "开始游戏", bound in UIBinder.BindAllPart1;
 * ConstructFromXML takes child 0 as a text field.
 */
using FairyGUI;

namespace UI.dengluzhuce
{
	public class UI_KaiShiYouXi : GButton
	{
		public const string URL = "ui://i8bhc4ghjh1j3";

		public GTextField m_n6;

		public static UI_KaiShiYouXi CreateInstance()
		{
			return (UI_KaiShiYouXi)UIPackage.CreateObject("dengluzhuce", "开始游戏");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n6 = (GTextField)this.GetChildAt(0);
		}
	}
}
