/*
 * A button template that binds two images and a text field by child index in ConstructFromXML. The
 * start and end fields are only stored here; nothing in this class reads them.
 */
using FairyGUI;
using UnityEngine;

namespace UI.dengluzhuce
{
	public class UI_ZuJian2 : GButton
	{
		public const string URL = "ui://i8bhc4ghk61zs";

		public GImage m_n1;
		public GImage m_n3;
		public GTextField m_n2;
		public int start;
		public int end;

		public static UI_ZuJian2 CreateInstance()
		{
			return (UI_ZuJian2)UIPackage.CreateObject("dengluzhuce","组件2");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n1 = (GImage)this.GetChildAt(0);
			m_n3 = (GImage)this.GetChildAt(1);
			m_n2 = (GTextField)this.GetChildAt(2);
		}
	}
}
