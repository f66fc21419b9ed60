namespace ValsaTor
{
    using System.Collections.Generic;

    internal static class DictionaryPool<K,V>
    {
        private static readonly ObjectPool<Dictionary<K,V>> s_ListPool = new ObjectPool<Dictionary<K, V>>();

        public static int Count
        {
            get
            {
                return s_ListPool.countInactive;
            }
        }

        public static Dictionary<K,V> Get()
        {
            return s_ListPool.Get();
        }

        /// <summary>
        /// The dictionary is cleared before pooling, so Get returns an empty dictionary. Null is
        /// ignored. The pool is shared by all threads.
        /// </summary>
        public static void Release(Dictionary<K,V> toRelease)
        {
            if (toRelease != null)
            {
                toRelease.Clear();
                s_ListPool.Release(toRelease);
            }
        }
    }
}
