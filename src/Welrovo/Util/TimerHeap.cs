/*
 * Runs one-shot callbacks after a delay measured in real seconds since startup. AddTimer stores
 * the due time, and each Tick runs every callback that has come due, so timing is only as fine as
 * the Tick calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Welrovo.Util
{
    /// <summary>
    /// 定时器：按 Time.realtimeSinceStartup 执行到期的回调
    /// </summary>
    public static class TimerHeap
    {
        private static List<KeyValuePair<float, Action>> m_timers = new List<KeyValuePair<float, Action>>();

        public static void AddTimer(uint delayMs, Action handler)
        {
            // For example, a 1500 ms delay is due 1.5 seconds after now.
            m_timers.Add(new KeyValuePair<float, Action>(Time.realtimeSinceStartup + delayMs / 1000f, handler));
        }

        public static void Tick()
        {
            float now = Time.realtimeSinceStartup;
            // Due timers are collected and removed before any runs. A callback that adds a timer
            // therefore never runs it in the same Tick, even with a delay of 0.
            List<KeyValuePair<float, Action>> due = m_timers.FindAll(t => t.Key <= now);
            m_timers.RemoveAll(t => t.Key <= now);
            foreach (KeyValuePair<float, Action> timer in due)
            {
                timer.Value();
            }
        }
    }

    /// <summary>
    /// 帧定时器：记录帧数
    /// </summary>
    public static class FrameTimerHeap
    {
        public static int FrameCount;

        public static void Tick()
        {
            FrameCount++;
        }
    }
}
