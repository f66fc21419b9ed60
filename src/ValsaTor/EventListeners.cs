/*
 * Keeps a list of message callbacks and calls each one, in the order added, with a key and a
 * parameter. A callback added twice runs twice per dispatch, and Remove takes out only its first
 * occurrence.
 */
using System;
using System.Collections.Generic;

namespace ValsaTor
{
    /// <summary>
    /// 事件集合
    /// </summary>
    public class EventListeners : IDisposable
    {
        protected List<DelegateMsgMethod> mListeners;

        public List<DelegateMsgMethod> Listeners
        {
            get { return mListeners; }
        }

        public EventListeners()
        {
            mListeners = new List<DelegateMsgMethod>();
        }

        public virtual void Dispatch(object key, object param)
        {
            // The listeners are captured once, so listeners added or removed during a dispatch
            // count from the next dispatch. Null entries are skipped.
            DelegateMsgMethod[] listeners = mListeners.ToArray();
            for (int i = 0; i < listeners.Length; i++)
            {
                if (listeners[i] != null)
                {
                    listeners[i](key, param);
                }
            }
        }

        public virtual void Add(DelegateMsgMethod listener)
        {
            mListeners.Add(listener);
        }

        public virtual void Remove(DelegateMsgMethod listener)
        {
            mListeners.Remove(listener);
        }

        public void Clear()
        {
            mListeners.Clear();
        }

        /// <summary>
        /// Clears the list and then sets it to null, so a second Dispose, including the one from
        /// the finalizer, stops at the null check. Add, Remove, Clear and Dispatch need the list,
        /// so none of them may run after Dispose.
        /// </summary>
        public void Dispose()
        {
            if (mListeners == null) return;
            mListeners.Clear();
            mListeners = null;
        }

        ~EventListeners()
        {
            Dispose();
        }
    }
}
