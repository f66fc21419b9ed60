/*
 * Shared pool of Dictionary instances built on ObjectPool. Release ignores null and clears each
 * dictionary before storing it, so Get hands back an empty one. Count reports how many are stored
 * and waiting to be reused.
 */
namespace ValsaTor
{
    using System.Collections.Generic;

    internal static class DictionaryPool<K,V>
    {
        private static readonly ObjectPool<Dictionary<K,V>> s_DictionaryPool = new ObjectPool<Dictionary<K, V>>();

        public static int Count
        {
            get
            {
                return s_DictionaryPool.countInactive;
            }
        }

        public static Dictionary<K,V> Get()
        {
            return s_DictionaryPool.Get();
        }

        public static void Release(Dictionary<K,V> toRelease)
        {
            if (toRelease != null)
            {
                toRelease.Clear();
                s_DictionaryPool.Release(toRelease);
            }
        }
    }
}
