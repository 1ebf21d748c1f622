/*
 * Keeps the game's stage in a static field: Init sets Login and BeginEnterMainPage switches to
 * MainPage, while Instance is a static reference to the component that other code uses.
 */
using UnityEngine;

/// <summary>
/// 游戏流程：登录阶段，进入主界面阶段（主界面属于完整的游戏）
/// </summary>
public class GamePrecedure : MonoBehaviour
{
    public enum Stage
    {
        Login,
        MainPage
    }

    public static GamePrecedure Instance;
    public static Stage CurrentStage;

    public static void Init()
    {
        CurrentStage = Stage.Login;
    }

    public void BeginEnterMainPage()
    {
        CurrentStage = Stage.MainPage;
    }
}
