/*
 * Exposes LogHelper to Lua with a no-argument constructor, an instance Init, three static logging
 * functions and read-write string properties ErrorMsg, LogMsg and AllMsg. Each logging function
 * takes a message string plus extra values. They take no receiver, so Lua calls them with dot
 * syntax and the message sits at slot 1. Property accessors take the object from slot 1 without
 * CheckObject and cast it, so a nil or wrong object fails inside the try and is reported with a
 * property-specific message.
 */
using System;
using LuaInterface;

public class ValsaTor_LogHelperWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.LogHelper), typeof(ValsaTor.IManager<ValsaTor.LogHelper>), null);
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("Log", new LuaCSFunction(Log));
		L.RegFunction("Warn", new LuaCSFunction(Warn));
		L.RegFunction("LogError", new LuaCSFunction(LogError));
		L.RegFunction("New", new LuaCSFunction(_CreateValsaTor_LogHelper));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("ErrorMsg", new LuaCSFunction(get_ErrorMsg), new LuaCSFunction(set_ErrorMsg));
		L.RegVar("LogMsg", new LuaCSFunction(get_LogMsg), new LuaCSFunction(set_LogMsg));
		L.RegVar("AllMsg", new LuaCSFunction(get_AllMsg), new LuaCSFunction(set_AllMsg));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateValsaTor_LogHelper(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Any argument at all makes New fail with the thrown message.
			if (count == 0)
			{
				ValsaTor.LogHelper obj = new ValsaTor.LogHelper();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.LogHelper.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.LogHelper obj = (ValsaTor.LogHelper)ToLua.CheckObject<ValsaTor.LogHelper>(L, 1);
			obj.Init();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Log(IntPtr L)
	{
		try
		{
			// count covers every value passed. Slot 1 is the message, so the rest number count -
			// 1. Example: LogHelper.Log("msg", a, b) gives count 3 and a two-element array read
			// from slot 2.
			int count = LuaDLL.lua_gettop(L);
			string arg0 = ToLua.CheckString(L, 1);
			object[] arg1 = ToLua.ToParamsObject(L, 2, count - 1);
			ValsaTor.LogHelper.Log(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Warn(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Uses the same layout as Log: the message is at slot 1 and extra values are gathered
			// from slot 2 on; with only a message, count - 1 is 0.
			string arg0 = ToLua.CheckString(L, 1);
			object[] arg1 = ToLua.ToParamsObject(L, 2, count - 1);
			ValsaTor.LogHelper.Warn(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LogError(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			string arg0 = ToLua.CheckString(L, 1);
			// Collects count - 1 trailing values; for LogError("x", 1, 2, 3) that is 3 values
			// starting at slot 2.
			object[] arg1 = ToLua.ToParamsObject(L, 2, count - 1);
			ValsaTor.LogHelper.LogError(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ErrorMsg(IntPtr L)
	{
		// Declared outside the try so the catch can pass whatever was read, possibly null, to the
		// error report.
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			// An unchecked cast. A nil slot leaves instance null and the property read throws,
			// which the catch reports as indexing ErrorMsg on nil.
			ValsaTor.LogHelper instance = (ValsaTor.LogHelper)obj;
			string ret = instance.ErrorMsg;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ErrorMsg on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_LogMsg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.LogHelper instance = (ValsaTor.LogHelper)obj;
			string ret = instance.LogMsg;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LogMsg on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_AllMsg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.LogHelper instance = (ValsaTor.LogHelper)obj;
			string ret = instance.AllMsg;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllMsg on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ErrorMsg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.LogHelper instance = (ValsaTor.LogHelper)obj;
			// The new value comes from slot 2 and is checked before the assignment, so a bad value
			// leaves ErrorMsg unchanged.
			string arg0 = ToLua.CheckString(L, 2);
			instance.ErrorMsg = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ErrorMsg on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_LogMsg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.LogHelper instance = (ValsaTor.LogHelper)obj;
			string arg0 = ToLua.CheckString(L, 2);
			instance.LogMsg = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LogMsg on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_AllMsg(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			// As in the other setters, the object is read before the value, so both a nil object
			// and a bad value end in the catch below.
			ValsaTor.LogHelper instance = (ValsaTor.LogHelper)obj;
			string arg0 = ToLua.CheckString(L, 2);
			instance.AllMsg = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// The object that was read is passed along with the message; it is null when slot 1
			// held nil.
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index AllMsg on a nil value");
		}
	}
}
