/*
 * Singleton holders. AudioManager and EffectAudioPlayer each add their own AudioSource to the
 * Driver's GameObject in Init, giving two separate components on one object; ViewManager.init and
 * DownloadManager.Dispose do nothing.
 */
using UnityEngine;

//背景音乐
public class AudioManager
{
    public static AudioManager Instance = new AudioManager();
    public AudioSource source;

    public void Init()
    {
        // Driver.Instance must exist first, and each further Init call adds another source.
        source = Driver.Instance.gameObject.AddComponent<AudioSource>();
    }
}

//音效
public class EffectAudioPlayer
{
    public static EffectAudioPlayer Instance = new EffectAudioPlayer();
    public AudioSource source;

    public void Init()
    {
        source = Driver.Instance.gameObject.AddComponent<AudioSource>();
    }
}

//界面视图（这部分游戏里没有需要设置的视图）
public class ViewManager
{
    public static ViewManager Instance = new ViewManager();

    public void init()
    {
    }
}

//资源下载（这部分游戏里没有下载）
public class DownloadManager
{
    public static DownloadManager Instance = new DownloadManager();

    public void Dispose()
    {
    }
}
