// Stand-in for the ToLua runtime (LuaInterface): LuaCSFunction, MonoPInvokeCallbackAttribute and the
// LuaDLL entry points the wraps and LuaFrameWork call, with Lua C API semantics on top of KeraLua
// (real Lua 5.4). Nothing here raises a Lua error from C# (lua_error would longjmp across managed
// frames): the luaL_check* readers throw LuaException, and toluaL_exception/luaL_throw leave the
// message on the stack and return ErrorResult, which the call trampoline (LuaState) turns into a Lua
// error() raised from Lua.
using System;
using KeraLua;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	/// <summary>Marks the callbacks native code calls (needed by AOT builds; nothing to do here).</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type)
		{
		}
	}

	public static class LuaDLL
	{
		/// <summary>What a wrap returns when it has left an error message on the stack.</summary>
		internal const int ErrorResult = -1;

		public static int lua_gettop(IntPtr L)
		{
			return Lua.FromIntPtr(L).GetTop();
		}

		public static void lua_pushboolean(IntPtr L, bool value)
		{
			Lua.FromIntPtr(L).PushBoolean(value);
		}

		public static void lua_pushinteger(IntPtr L, long value)
		{
			Lua.FromIntPtr(L).PushInteger(value);
		}

		/// <summary>
		/// Pushes a Lua number. A whole value goes in as a Lua integer so that scripts written for
		/// ToLua's double-only numbers print 100 and not 100.0.
		/// </summary>
		public static void lua_pushnumber(IntPtr L, double value)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (Math.Floor(value) == value && Math.Abs(value) < 9007199254740992.0)
			{
				lua.PushInteger((long)value);
			}
			else
			{
				lua.PushNumber(value);
			}
		}

		public static void lua_pushstring(IntPtr L, string value)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (value == null)
			{
				lua.PushNil();
			}
			else
			{
				lua.PushString(value);
			}
		}

		public static bool lua_toboolean(IntPtr L, int index)
		{
			return Lua.FromIntPtr(L).ToBoolean(index);
		}

		public static double lua_tonumber(IntPtr L, int index)
		{
			return Lua.FromIntPtr(L).ToNumber(index);
		}

		public static double luaL_checknumber(IntPtr L, int index)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (!lua.IsNumber(index))
			{
				throw ArgError(lua, index, "number");
			}

			return lua.ToNumber(index);
		}

		public static bool luaL_checkboolean(IntPtr L, int index)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (lua.Type(index) != LuaType.Boolean)
			{
				throw ArgError(lua, index, "boolean");
			}

			return lua.ToBoolean(index);
		}

		public static void tolua_pushint64(IntPtr L, long value)
		{
			Lua.FromIntPtr(L).PushInteger(value);
		}

		public static long tolua_checkint64(IntPtr L, int index)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (lua.IsInteger(index))
			{
				return lua.ToInteger(index);
			}

			if (!lua.IsNumber(index))
			{
				throw ArgError(lua, index, "number");
			}

			return (long)lua.ToNumber(index);
		}

		/// <summary>
		/// Loads and runs a file. True on success with all the chunk's results on the stack (none when
		/// it returns nothing); false with the error text on the stack.
		/// </summary>
		public static bool luaL_dofile(IntPtr L, string fileName)
		{
			Lua lua = Lua.FromIntPtr(L);
			lua.CheckStack(3);

			if (lua.LoadFile(fileName) != LuaStatus.OK)
			{
				// A file that does not compile has no traceback: drop the one of an earlier error.
				LuaException.SetLastError(null);
				return false;
			}

			return LuaState.Of(L).TracedCall(lua, 0, -1);
		}

		/// <summary>Leaves msg on the stack and returns ErrorResult: the call becomes error(msg) in Lua.</summary>
		public static int luaL_throw(IntPtr L, string msg)
		{
			Lua.FromIntPtr(L).PushString(msg ?? "error");
			return ErrorResult;
		}

		/// <summary>
		/// Turns an exception caught in a wrap into a Lua error. A nil receiver (o null with a msg
		/// given) is reported with msg, anything else with the exception's message.
		/// </summary>
		public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
		{
			return luaL_throw(L, o == null && msg != null ? msg : e.Message);
		}

		internal static LuaException ArgError(Lua lua, int index, string expected)
		{
			return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", index, expected, lua.TypeName(lua.Type(index))));
		}
	}
}
