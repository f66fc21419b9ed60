/*
 * Keeps one spare List per thread: Acquire takes it out and clears it, or allocates a new list
 * when none is held; Release stores the given list for the next Acquire.
 */
using System.Collections.Generic;

namespace ValsaTor
{
	internal static class ListCache<T>
	{
		[System.ThreadStatic]
		private static List<T> m_Cache = new List<T>();
		
		public static List<T> Acquire()
		{
			var cache = m_Cache;
			if(cache != null)
			{
				m_Cache = null;
                cache.Clear();
				return cache;
			}
			return new List<T>();
		}

		public static void Release(List<T> list)
		{
			m_Cache = list;
		}
	}
}
