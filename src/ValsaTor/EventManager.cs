/*
 * Keeps a map from event name to a list of listeners on the EventManager singleton. Static methods
 * register, remove and fire listeners by name, and a name with no list is ignored by trigger and
 * remove.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 事件回调代理
    /// </summary>
    /// <param name="args"></param>
    public delegate void EventCallback(object args);

    /// <summary>
    /// 事件管理器 : 全局消息通知--观察者模式
    /// </summary>
    [ManagerPriority(9)]
    public class EventManager : IManager<EventManager>
    {
        private Dictionary<string, List<EventCallback>> evtListenerDic = new Dictionary<string, List<EventCallback>>();

        public static void RegisterEvent(string name, EventCallback listener)
        {
            if (!IManager<EventManager>.Instance.evtListenerDic.ContainsKey(name))
            {
                IManager<EventManager>.Instance.evtListenerDic.Add(name, new List<EventCallback>());
            }
            // Duplicates are kept, so a delegate registered twice runs twice per trigger.
            IManager<EventManager>.Instance.evtListenerDic[name].Add(listener);
        }

        public static void TriggerEvent(string name, object args = null)
        {
            if (!IManager<EventManager>.Instance.evtListenerDic.ContainsKey(name))
            {
                return;
            }
            List<EventCallback> listeners = IManager<EventManager>.Instance.evtListenerDic[name];
            // Count is read each pass, so listeners added during a trigger also run in that pass.
            for (int index = 0; index < listeners.Count; index++)
            {
                if (listeners[index] != null) listeners[index](args);
            }
        }

        /// <summary>
        /// 移除事件监听
        /// </summary>
        /// <param name="name"></param>
        /// <param name="listener"></param>
        public static void Remove(string name, EventCallback listener)
        {
            if (!IManager<EventManager>.Instance.evtListenerDic.ContainsKey(name))
            {
                return;
            }
            // Removes only the first equal delegate; the name's list stays even when empty.
            IManager<EventManager>.Instance.evtListenerDic[name].Remove(listener);
        }


    }
}
