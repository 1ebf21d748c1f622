/*
 * Holds a component from the dengluzhuce package and, once the base has built its children,
 * exposes its first two children as buttons, taken by position.
 */
using FairyGUI;

namespace UI.dengluzhuce
{
	public class UI_TXLogin : GComponent
	{
		public const string URL = "ui://i8bhc4ghjh1j2";

		public GButton m_n14;
		public GButton m_n15;

		public static UI_TXLogin CreateInstance()
		{
			return (UI_TXLogin)UIPackage.CreateObject("dengluzhuce", "TXLogin");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n14 = (GButton)this.GetChildAt(0);
			m_n15 = (GButton)this.GetChildAt(1);
		}
	}
}
