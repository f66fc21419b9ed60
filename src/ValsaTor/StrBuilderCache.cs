/*
 * Keeps one spare StringBuilder per thread. Acquire takes it out and empties it, or allocates one
 * with the given capacity. GetStringAndRelease returns the built text and puts the builder back
 * for the next Acquire on that thread.
 */
using System;
using System.Text;


namespace ValsaTor
{
	internal static class StrBuilderCache
	{
		/// <summary>
		/// The initializer of a ThreadStatic field runs only on the first thread that uses the
		/// type, so on any other thread the field starts null and the first Acquire allocates a
		/// builder.
		/// </summary>
		[ThreadStatic]
        private static StringBuilder m_Cache = new StringBuilder();

		public static StringBuilder Acquire(int capacity = 512)
		{
			var cache = m_Cache;
			if(cache != null)
			{
				m_Cache = null;
				cache.Remove(0, cache.Length);
				return cache;
			}
			return new StringBuilder(capacity);
		}

		public static string GetStringAndRelease(StringBuilder sb)
		{
			var result = sb.ToString();
			Release(sb);
			return result;
		}

		public static void Release(StringBuilder sb)
		{
			m_Cache = sb;
		}
	}
}
