/*
 * Bridges the game and the Android SDK. Outgoing commands call a Java method on the current
 * activity by name, and any exception from that call is logged rather than rethrown. Incoming SDK
 * messages are JSON objects: their "head" names a non-public instance method on Handler, which is
 * invoked with the "body" string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using Welrovo.Util;

public class SDKManager : MonoBehaviour
{
    public static SDKManager inst;

    public object Handler;

    Dictionary<string, System.Reflection.MethodInfo> mIOSMethodDic;

    //初始化,记录以"_"开头的方法
    protected void Awake()
    {
        // Sets the static instance that every SDKHandler call uses.
        inst = this;
        mIOSMethodDic = new Dictionary<string, System.Reflection.MethodInfo>();
        System.Reflection.MethodInfo[] methods = this.GetType().GetMethods();
        for (int i = 0; i < methods.Length; i++)
        {
            // Method names are collected by their first character; a repeated name would make Add
            // throw.
            if (methods[i].Name.Substring(0, 1) == "_")
            {
                mIOSMethodDic.Add(methods[i].Name, methods[i]);
            }
        }
    }

    //SDK方法分发
    public void SendMsg(string msg, params object[] args)
    {
        try
        {
            using (AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // msg is the Java method name and args are passed through as its parameters.
                    jobj.Call(msg, args);
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("调用sdk方法错误" + ex.Message + ":::" + ex.StackTrace);
            LoggerHelper.Error("调用SDK方法异常" + ex.Message + ":" + ex.StackTrace, true);
        }
    }

    //SDK返回结果分发
    public void OnGetMessage(string msg)
    {
        Debug.LogError("得到sdk的返回");
        try
        {
            Dictionary<string, object> info = Json.Decode(msg) as Dictionary<string, object>;
            string method = info["head"].ToString();
            // When body is absent, the method is invoked with an empty string.
            string body = info.ContainsKey("body") ? info["body"].ToString() : string.Empty;
            if (Handler != null)
            {
                // Only non-public instance methods are found; if no method matches, GetMethod
                // returns null, and the resulting exception is caught below.
                Handler.GetType().GetMethod(method, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Handler, new object[] { body });
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("返回异常\n" + ex);
        }
    }

}
