/*
 * Sends Debug and Error messages, when their bit is set in CurrentLogLevels, to both the Unity
 * console and log.txt in the persistent data folder. The file writer opens in append mode on the
 * first write and is flushed after every entry. Release closes it, and the next write opens it
 * again.
 */
using System;
using System.IO;

namespace Welrovo.Util
{
    /// <summary>
    /// The values are bits so that levels combine. For example, DEBUG | ERROR is 9 and ALL is 63.
    /// </summary>
    [Flags]
    public enum LogLevel
    {
        DEBUG = 1,
        INFO = 2,
        WARNING = 4,
        ERROR = 8,
        EXCEPT = 16,
        CRITICAL = 32,
        ALL = DEBUG | INFO | WARNING | ERROR | EXCEPT | CRITICAL
    }

    /// <summary>
    /// 日志：写到 UnityEngine.Debug 和 persistentDataPath 下的日志文件
    /// </summary>
    public static class LoggerHelper
    {
        public static LogLevel CurrentLogLevels = LogLevel.ALL;
        private static StreamWriter m_logWriter;

        public static void Debug(string message, bool isShowStack = false)
        {
            // If CurrentLogLevels is ERROR (8), then 8 & 1 is 0 and debug messages are dropped.
            if ((CurrentLogLevels & LogLevel.DEBUG) == LogLevel.DEBUG)
            {
                UnityEngine.Debug.Log(message);
                WriteLog("DEBUG", message, isShowStack);
            }
        }

        public static void Error(string message, bool isShowStack = false)
        {
            if ((CurrentLogLevels & LogLevel.ERROR) == LogLevel.ERROR)
            {
                UnityEngine.Debug.LogError(message);
                WriteLog("ERROR", message, isShowStack);
            }
        }

        public static void Release()
        {
            if (m_logWriter != null)
            {
                m_logWriter.Close();
                m_logWriter = null;
            }
        }

        private static void WriteLog(string level, string message, bool isShowStack)
        {
            if (m_logWriter == null)
            {
                m_logWriter = new StreamWriter(Path.Combine(UnityEngine.Application.persistentDataPath, "log.txt"), true);
            }
            // The stamp has the time of day but no date.
            m_logWriter.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + level + "] " + message);
            if (isShowStack)
            {
                // Skipping two frames leaves out WriteLog and the Debug or Error method, so the
                // trace starts at their caller.
                m_logWriter.WriteLine(new System.Diagnostics.StackTrace(2, true));
            }
            m_logWriter.Flush();
        }
    }
}
