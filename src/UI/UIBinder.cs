/*
 * Maps each package item URL to the class FairyGUI should create for it, in five groups that are
 * called separately. A component created before its group is bound comes out as a plain FairyGUI
 * object, so the casts in each class's CreateInstance rely on these calls. The namespace of each
 * class also decides which package UIManager loads for it.
 */
using FairyGUI;
using UI.CommonUI;
using UI.dengluzhuce;
using UI.jingcaihuodong;
using UI.juntuan;
using UI.LoadingUI;

namespace UI
{
    /// <summary>
    /// 把各包组件的 URL 绑定到生成的类
    /// </summary>
    public static class UIBinder
    {
        public static void BindAllPart1()
        {
            // This group binds the UI.dengluzhuce classes, the login window and its parts among
            // them.
            UIObjectFactory.SetPackageItemExtension(UI_dengluzhuce.URL, typeof(UI_dengluzhuce));
            UIObjectFactory.SetPackageItemExtension(UI_dengluzhuce2.URL, typeof(UI_dengluzhuce2));
            UIObjectFactory.SetPackageItemExtension(UI_ZuJian1.URL, typeof(UI_ZuJian1));
            UIObjectFactory.SetPackageItemExtension(UI_ZuJian2.URL, typeof(UI_ZuJian2));
            UIObjectFactory.SetPackageItemExtension(UI_XuanQu.URL, typeof(UI_XuanQu));
            UIObjectFactory.SetPackageItemExtension(UI_TXLogin.URL, typeof(UI_TXLogin));
            UIObjectFactory.SetPackageItemExtension(UI_KaiShiYouXi.URL, typeof(UI_KaiShiYouXi));
            UIObjectFactory.SetPackageItemExtension(UI_Login_win.URL, typeof(UI_Login_win));
        }

        /// <summary>
        /// Each SetPackageItemExtension call replaces any earlier class registered for the same
        /// URL.
        /// </summary>
        public static void BindAllPart2()
        {
            UIObjectFactory.SetPackageItemExtension(UI_jingcaihuodong_win.URL, typeof(UI_jingcaihuodong_win));
            UIObjectFactory.SetPackageItemExtension(UI_daechongzhi_win.URL, typeof(UI_daechongzhi_win));
            UIObjectFactory.SetPackageItemExtension(UI_xiaokuang.URL, typeof(UI_xiaokuang));
            UIObjectFactory.SetPackageItemExtension(UI_VIPxiaokuang.URL, typeof(UI_VIPxiaokuang));
        }

        public static void BindAllPart3()
        {
            UIObjectFactory.SetPackageItemExtension(UI_BianJiGongGao_win.URL, typeof(UI_BianJiGongGao_win));
        }

        /// <summary>
        /// This group binds the CommonUI classes; UI_Confirm_win must be bound before
        /// UIManager.ShowConfirmWin casts the window it opens.
        /// </summary>
        public static void BindAllPart4()
        {
            UIObjectFactory.SetPackageItemExtension(UI_TuBiaoKuang1.URL, typeof(UI_TuBiaoKuang1));
            UIObjectFactory.SetPackageItemExtension(UI_Confirm_win.URL, typeof(UI_Confirm_win));
        }

        public static void BindAllPart5()
        {
            // UI_Loading_win also registers itself on first use, so the loading screen works
            // before this group runs.
            UIObjectFactory.SetPackageItemExtension(UI_Loading_win.URL, typeof(UI_Loading_win));
        }
    }
}
