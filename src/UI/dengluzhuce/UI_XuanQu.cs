/*
 * Creates this button from the dengluzhuce package by its resource name and adds no members.
 */
using FairyGUI;

namespace UI.dengluzhuce
{
	public class UI_XuanQu : GButton
	{
		public const string URL = "ui://i8bhc4ghjh1j1";

		public static UI_XuanQu CreateInstance()
		{
			return (UI_XuanQu)UIPackage.CreateObject("dengluzhuce", "选区");
		}
	}
}
