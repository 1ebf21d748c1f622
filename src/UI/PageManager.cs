/*
 * Static UI helpers: a name-to-flag map for main page red dots, and a help or notice popup shown
 * through the confirm window.
 */
using System.Collections.Generic;
using GameLogic;

namespace UI
{
    public static class PageManager
    {
        //主界面按钮的红点，按名字记录
        public static Dictionary<string, bool> RedNotice = new Dictionary<string, bool>();

        //在确认框里显示帮助或公告；公告记下长度，下次相同的公告不再弹出
        public static void ShowHelpWindow(List<string> contents, bool isNotice)
        {
            // The lines are joined with newlines into one confirm box with no title and no
            // callback.
            UIManager.Instance.ShowConfirmWin(string.Join("\n", contents));
            if (isNotice)
            {
                // Only the first entry's length is stored, so a first line of 12 characters stores
                // "12"; contents must have at least one element. SetContent does not write to disk
                // by itself.
                SerializeManager.Instance.SetContent("noticeNumStr", contents[0].Length.ToString());
            }
        }

        public static void showRedNotice(string name, bool show)
        {
            RedNotice[name] = show;
        }
    }
}
