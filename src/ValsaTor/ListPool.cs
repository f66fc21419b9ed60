/*
 * Shared pool of List instances over ObjectPool. Lists are cleared when released, so Get always
 * returns an empty list. Count is the number stored for reuse.
 */
namespace ValsaTor
{
    using System.Collections.Generic;

    internal static class ListPool<T>
    {
        private static readonly ObjectPool<List<T>> s_ListPool = new ObjectPool<List<T>>();

        public static int Count
        {
            get
            {
                return s_ListPool.countInactive;
            }
        }

        public static List<T> Get()
        {
            return s_ListPool.Get();
        }

        public static void Release(List<T> toRelease)
        {
            if (toRelease != null)
            {
                toRelease.Clear();
                s_ListPool.Release(toRelease);
            }
        }
    }
}
