/*
 * Shared pool of Queue instances over ObjectPool. Released queues are cleared before storage, null
 * is ignored, and Count reports how many are available for reuse.
 */
namespace ValsaTor
{
    using System.Collections.Generic;

    internal static class QueuePool<T>
    {
        private static readonly ObjectPool<Queue<T>> s_QueuePool = new ObjectPool<Queue<T>>();

        public static int Count
        {
            get
            {
                return s_QueuePool.countInactive;
            }
        }

        public static Queue<T> Get()
        {
            return s_QueuePool.Get();
        }

        public static void Release(Queue<T> toRelease)
        {
            if (toRelease != null)
            {
                toRelease.Clear();
                s_QueuePool.Release(toRelease);
            }
        }
    }
}
