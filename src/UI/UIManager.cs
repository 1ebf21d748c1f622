/*
 * Opens and closes windows by class name. Init scans this assembly for WindowEx subclasses and
 * records each by its simple name. OpenWindow reuses an open instance, or loads the package named
 * after the last namespace segment and calls the class's static CreateInstance, then shows the
 * window. CloseWindow hides, disposes and forgets it, so the next open builds a new one. Confirm
 * boxes and tips go through here to UI_Confirm_win and TipManager.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UI.CommonUI;
using Welrovo.Util;

namespace UI
{
    public enum ConfirmType
    {
        Confirm,
        ConfirmAndCancel
    }

    public enum WindowType
    {
        CenterScreenWindow
    }

    /// <summary>
    /// 按类名打开、关闭界面；界面所在的包为类命名空间的最后一段
    /// </summary>
    public class UIManager
    {
        private static UIManager m_instance;
        private Dictionary<string, Type> m_windowTypes = new Dictionary<string, Type>();
        private Dictionary<string, WindowEx> m_windows = new Dictionary<string, WindowEx>();

        public static UIManager Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new UIManager();
                return m_instance;
            }
        }

        public void Init()
        {
            // Classes with the same simple name in different namespaces share one entry; the later
            // one in GetTypes order replaces the earlier.
            foreach (Type type in typeof(UIManager).Assembly.GetTypes())
            {
                if (type.IsSubclassOf(typeof(WindowEx)))
                    m_windowTypes[type.Name] = type;
            }
        }

        public void OpenWindow(string windowName, bool closeOthers = false, bool modal = false)
        {
            WindowEx window = GetWindow(windowName);
            if (window == null)
            {
                Type type;
                if (!m_windowTypes.TryGetValue(windowName, out type))
                {
                    LoggerHelper.Error("UIManager: no window " + windowName);
                    return;
                }
                // The namespace UI.CommonUI gives pkg "CommonUI" and the path
                // "UI/CommonUI/CommonUI".
                string pkg = type.Namespace.Substring(type.Namespace.LastIndexOf('.') + 1);
                ResourceLoader.Instance.LoadRes("UI/" + pkg + "/" + pkg);
                // CreateInstance must be public, static and take no parameters; an exception
                // inside it arrives wrapped in TargetInvocationException.
                window = (WindowEx)type.GetMethod("CreateInstance", BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
                m_windows[windowName] = window;
            }
            if (closeOthers)
            {
                // The keys are copied to a list because CloseWindow removes entries while the loop
                // runs.
                foreach (string other in new List<string>(m_windows.Keys))
                {
                    if (other != windowName)
                        CloseWindow(other);
                }
            }
            // modal is set on every open, so reopening without it clears an earlier modal setting.
            window.modal = modal;
            window.Show();
        }

        public void OpenWindow(string windowName, WindowType windowType, Action onOpened)
        {
            OpenWindow(windowName);
            // onOpened runs only if the window ended up open; an unknown name logs an error, and
            // the callback is skipped.
            if (GetWindow(windowName) != null && onOpened != null)
                onOpened();
        }

        public void CloseWindow(string windowName)
        {
            WindowEx window = GetWindow(windowName);
            if (window != null)
            {
                // The entry is removed before hiding and disposing, so GetWindow returns null from
                // here on.
                m_windows.Remove(windowName);
                window.Hide();
                window.Dispose();
            }
        }

        //已打开的界面，没有时为 null
        public WindowEx GetWindow(string windowName)
        {
            WindowEx window;
            m_windows.TryGetValue(windowName, out window);
            return window;
        }

        public void ShowFixText(string text)
        {
            TipManager.Instance.Show(text);
        }

        public void ShowConfirmWin(string content)
        {
            ShowConfirmWin(ConfirmType.Confirm, string.Empty, content, null);
        }

        public void ShowConfirmWin(ConfirmType type, string title, string content, Action onConfirm, Action onCancel = null)
        {
            // Opening first makes sure an instance exists before the cast; if a confirm box is
            // already open, it is reused and its content replaced.
            OpenWindow("UI_Confirm_win");
            ((UI_Confirm_win)GetWindow("UI_Confirm_win")).SetContent(type, title, content, onConfirm, onCancel);
        }

        public static string GetEquipOrItemURL(string id)
        {
            return "ui://Item/" + id;
        }
    }
}
