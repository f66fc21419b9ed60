/*
 * Binds EventStruct for Lua. Register adds a zero-argument constructor, a string conversion and
 * four integer fields, id, Progress, Total and Status, each with a getter and a setter. Getters
 * read the object from stack slot 1 and push the field as a Lua integer. Setters read the new
 * value from slot 2 as a number and truncate it to int before storing it. Every callback catches
 * exceptions and hands them to the ToLua helper, so they surface as Lua errors instead of
 * propagating out of the callback.
 */
using LuaInterface;
using System;
using static ValsaTor.GlobalSettings;

public class ValsaTor_GlobalSettings_EventStructWrap
{
	public static void Register(LuaState L)
	{
		// The base type is object, so no other registered class is named as parent.
		L.BeginClass(typeof(EventStruct), typeof(object), null);
		L.RegFunction("New", new LuaCSFunction(_CreateValsaTor_GlobalSettings_EventStruct));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("id", new LuaCSFunction(get_id), new LuaCSFunction(set_id));
		L.RegVar("Progress", new LuaCSFunction(get_Progress), new LuaCSFunction(set_Progress));
		L.RegVar("Total", new LuaCSFunction(get_Total), new LuaCSFunction(set_Total));
		L.RegVar("Status", new LuaCSFunction(get_Status), new LuaCSFunction(set_Status));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateValsaTor_GlobalSettings_EventStruct(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New accepts no arguments; any other count reaches the throw, which names the
			// constructor in its message.
			if (count == 0)
			{
				EventStruct obj = new EventStruct();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.EventStruct.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_id(IntPtr L)
	{
		// Kept outside the try so the catch can report what slot 1 held, null if ToObject never
		// returned, together with the field name.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventStruct obj = (EventStruct)o;
			int ret = obj.id;
			// The int field is pushed with lua_pushinteger, so Lua receives an integer value.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Progress(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventStruct obj = (EventStruct)o;
			int ret = obj.Progress;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Progress on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Total(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventStruct obj = (EventStruct)o;
			int ret = obj.Total;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Total on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Status(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventStruct obj = (EventStruct)o;
			int ret = obj.Status;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Status on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventStruct obj = (EventStruct)o;
			// luaL_checknumber raises a Lua error unless slot 2 is a number; the cast then
			// truncates toward zero, so assigning 3.7 stores 3 and -2.9 stores -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.id = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index id on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Progress(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventStruct obj = (EventStruct)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Progress = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Progress on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Total(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventStruct obj = (EventStruct)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Total = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Total on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Status(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventStruct obj = (EventStruct)o;
			// Status uses the same check and truncation as the other three setters, and like them
			// returns zero since nothing is pushed.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Status = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Status on a nil value");
		}
	}
}
