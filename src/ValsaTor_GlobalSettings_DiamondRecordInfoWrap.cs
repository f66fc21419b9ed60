/*
 * Exposes DiamondRecordInfo to Lua through ToLua. Register opens a class table, binds a
 * constructor, a string conversion and three field accessors, then closes it. Each accessor is a
 * callback that takes the object from stack slot 1, reads or writes one field, and returns how
 * many values it pushed. Exceptions from any step are handed to the shared ToLua helper, which
 * turns them into Lua errors.
 */
using LuaInterface;
using System;
using static ValsaTor.GlobalSettings;

public class ValsaTor_GlobalSettings_DiamondRecordInfoWrap
{
	public static void Register(LuaState L)
	{
		// Everything registered between here and EndClass below attaches to this class, whose base
		// is plain object.
		L.BeginClass(typeof(DiamondRecordInfo), typeof(object), null);
		L.RegFunction("New", new LuaCSFunction(_CreateValsaTor_GlobalSettings_DiamondRecordInfo));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each field gets both a getter and a setter, so Lua can read and assign time, desc and
		// diamond.
		L.RegVar("time", new LuaCSFunction(get_time), new LuaCSFunction(set_time));
		L.RegVar("desc", new LuaCSFunction(get_desc), new LuaCSFunction(set_desc));
		L.RegVar("diamond", new LuaCSFunction(get_diamond), new LuaCSFunction(set_diamond));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateValsaTor_GlobalSettings_DiamondRecordInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an object; New(x) with any argument falls
			// through to the throw below.
			if (count == 0)
			{
				DiamondRecordInfo obj = new DiamondRecordInfo();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.DiamondRecordInfo.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_time(IntPtr L)
	{
		// Declared outside the try so the catch can pass whatever was read from slot 1, still null
		// if the read failed, to the error helper along with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DiamondRecordInfo obj = (DiamondRecordInfo)o;
			string ret = obj.time;
			LuaDLL.lua_pushstring(L, ret);
			// One value was pushed, so Lua sees one result.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index time on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_desc(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DiamondRecordInfo obj = (DiamondRecordInfo)o;
			string ret = obj.desc;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index desc on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_diamond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DiamondRecordInfo obj = (DiamondRecordInfo)o;
			// diamond is a double and reaches Lua as a plain number.
			double ret = obj.diamond;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index diamond on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_time(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DiamondRecordInfo obj = (DiamondRecordInfo)o;
			// The new value comes from slot 2, the right-hand side of the Lua assignment; the
			// object itself is in slot 1.
			string arg0 = ToLua.CheckString(L, 2);
			obj.time = arg0;
			// Setters push nothing, so they report zero results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index time on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_desc(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DiamondRecordInfo obj = (DiamondRecordInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.desc = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index desc on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_diamond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DiamondRecordInfo obj = (DiamondRecordInfo)o;
			// luaL_checknumber raises a Lua error unless slot 2 holds a number.
			double arg0 = (double)LuaDLL.luaL_checknumber(L, 2);
			obj.diamond = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index diamond on a nil value");
		}
	}
}
