/*
 * Holds one spare Dictionary per thread: Acquire takes it out, or allocates when it is absent, and
 * clears it before returning it; Release puts one back, replacing any dictionary already held.
 */
using System.Collections.Generic;


namespace ValsaTor
{
	internal static class DictionaryCache<K, V>
	{
		[System.ThreadStatic]
		private static Dictionary<K, V> m_Cache = new Dictionary<K, V>();
		
		public static Dictionary<K, V> Acquire()
		{
			var cache = m_Cache;
			if(cache != null)
			{
				m_Cache = null;
                cache.Clear();
				return cache;
			}
			return new Dictionary<K, V>();
		}

		public static void Release(Dictionary<K, V> list)
		{
			m_Cache = list;
		}
	}
}
