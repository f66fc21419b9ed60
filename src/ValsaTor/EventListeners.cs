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
            // The count is captured once, so listeners added during a dispatch are first called on
            // the next dispatch. Null entries are skipped.
            int c = mListeners.Count;
            for (int i = 0; i < c; i++)
            {
                if (mListeners[i] != null)
                {
                    mListeners[i](key, param);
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
        /// Can be called more than once. Afterwards the list is null, so the other members cannot
        /// be used.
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
