/*
 * Keeps one combined delegate per event name in a static map. Adding joins a handler to it, and
 * removing takes it out and drops the key once nothing is left. Triggering casts the stored
 * delegate to Action or Action<T> and calls every joined handler in the order they were added.
 */
using System;
using System.Collections.Generic;

namespace Welrovo.Util
{
    /// <summary>
    /// 事件分发：以字符串为键，监听无参或一个参数的事件
    /// </summary>
    public static class EventDispatcher
    {
        private static Dictionary<string, Delegate> m_listeners = new Dictionary<string, Delegate>();

        public static void AddEventListener(string eventType, Action handler)
        {
            Add(eventType, handler);
        }

        public static void AddEventListener<T>(string eventType, Action<T> handler)
        {
            Add(eventType, handler);
        }

        public static void RemoveEventListener(string eventType, Action handler)
        {
            Remove(eventType, handler);
        }

        public static void RemoveEventListener<T>(string eventType, Action<T> handler)
        {
            Remove(eventType, handler);
        }

        public static void TriggerEvent(string eventType)
        {
            Delegate d;
            if (m_listeners.TryGetValue(eventType, out d))
            {
                ((Action)d)();
            }
        }

        public static void TriggerEvent<T>(string eventType, T arg1)
        {
            Delegate d;
            if (m_listeners.TryGetValue(eventType, out d))
            {
                ((Action<T>)d)(arg1);
            }
        }

        private static void Add(string eventType, Delegate handler)
        {
            Delegate d;
            m_listeners.TryGetValue(eventType, out d);
            // Combining with a null d returns the handler itself. Combining delegates of different
            // types throws, so one name cannot mix Action and Action<T> listeners.
            m_listeners[eventType] = Delegate.Combine(d, handler);
        }

        private static void Remove(string eventType, Delegate handler)
        {
            Delegate d;
            if (m_listeners.TryGetValue(eventType, out d))
            {
                // Remove takes out the last matching instance, so a handler added twice needs two
                // removals.
                d = Delegate.Remove(d, handler);
                if (d == null)
                    m_listeners.Remove(eventType);
                else
                    m_listeners[eventType] = d;
            }
        }
    }
}
