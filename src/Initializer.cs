/*
 * Shows the loading screen at a 720x1280 content scale. One frame later it attaches GamePrecedure,
 * Driver and SDKManager, removes itself, and initializes the Serialize classes.
 */
using UnityEngine;
using System.Collections;

public class Initializer : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		//开始加载界面
		FairyGUI.GRoot.inst.SetContentScaleFactor (720, 1280);
			UI.LoadingUI.UI_Loading_win.SetProgress(0);
		StartCoroutine(StartGame());
	}
	
	private IEnumerator StartGame()
	{
		yield return null;  
		GamePrecedure.Instance = gameObject.AddComponent<GamePrecedure>();
		Driver.Instance = gameObject.AddComponent<Driver>();
		gameObject.AddComponent<SDKManager>();
		DestroyImmediate(this);
		Serialize.Init();
		Serialize_cb.Init();
		Serialize_mouzi.Init();
		Serialize_mh.Init();
		Serialize_zxf.Init();
	}
}
