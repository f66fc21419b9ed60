// Stand-in for the ToLua runtime (LuaInterface): LuaException, the C# exception for a Lua error
// (a failed pcall or dofile, or a bad argument read by LuaDLL/ToLua inside a wrap).
using System;

namespace LuaInterface
{
	public class LuaException : Exception
	{
		static volatile string lastError;

		readonly string traceback;

		public LuaException(string msg, string traceback = null, int skip = 1) : base(msg)
		{
			this.traceback = traceback;
		}

		/// <summary>The Lua traceback of the last failed pcall or dofile.</summary>
		public static string GetLastError()
		{
			return lastError;
		}

		internal static void SetLastError(string traceback)
		{
			lastError = traceback;
		}

		public override string StackTrace
		{
			get { return traceback ?? base.StackTrace; }
		}
	}
}
