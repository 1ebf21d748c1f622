/*
 * A lazily created singleton that adds each UI package path to FairyGUI once, remembering the
 * paths it has loaded in a set.
 */
using System;
using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// 加载 UI 包，每个包只加载一次
/// </summary>
public class ResourceLoader
{
    private static ResourceLoader m_instance;
    private HashSet<string> m_loaded = new HashSet<string>();

    public static ResourceLoader Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new ResourceLoader();
            return m_instance;
        }
    }

    public void LoadRes(string path, Action onLoaded = null)
    {
        // HashSet.Add returns false for a path already seen, so a repeat skips AddPackage but
        // still runs onLoaded at once.
        if (m_loaded.Add(path))
            UIPackage.AddPackage(path);
        if (onLoaded != null)
            onLoaded();
    }
}
