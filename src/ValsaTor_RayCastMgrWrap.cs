/*
 * Exposes ValsaTor.RayCastMgr to Lua with a zero-argument New, an OnUpdate method and field-style
 * access to Distance and PressInterval. Getters push the float as a Lua number. Setters read slot
 * 2 as a number and narrow it to float before assigning it.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for ValsaTor.RayCastMgr. Distance and PressInterval are exposed to Lua as
/// read-write fields.
/// </summary>
public class ValsaTor_RayCastMgrWrap
{
	/// <summary>
	/// Passing both a getter and a setter to RegVar lets Lua read and assign these as fields, for
	/// example mgr.Distance = 50.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.RayCastMgr), typeof(ValsaTor.IManager<ValsaTor.RayCastMgr>));
		L.RegFunction("OnUpdate", new LuaCSFunction(OnUpdate));
		L.RegFunction("New", _CreateValsaTor_RayCastMgr);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Distance", get_Distance, set_Distance);
		L.RegVar("PressInterval", get_PressInterval, set_PressInterval);
		L.EndClass();
	}

	/// <summary>
	/// Only a call with no arguments creates an instance. Any value on the stack, including the
	/// class table from a colon call, raises the ctor error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValsaTor_RayCastMgr(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ValsaTor.RayCastMgr obj = new ValsaTor.RayCastMgr();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.RayCastMgr.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs exactly the instance on the stack, so the Lua form is mgr:OnUpdate().
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.RayCastMgr obj = (ValsaTor.RayCastMgr)ToLua.CheckObject<ValsaTor.RayCastMgr>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 1 is read with ToObject and not type-checked. A nil or non-RayCastMgr value fails at
	/// the cast or member access, and the catch reports the nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Distance(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.RayCastMgr obj = (ValsaTor.RayCastMgr)o;
			float ret = obj.Distance;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Distance on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PressInterval(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.RayCastMgr obj = (ValsaTor.RayCastMgr)o;
			float ret = obj.PressInterval;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PressInterval on a nil value");
		}
	}

	/// <summary>
	/// luaL_checknumber raises a Lua error for a non-number in slot 2. The double it returns is
	/// cast to float, so 0.1 is stored as the nearest float, about 0.100000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Distance(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.RayCastMgr obj = (ValsaTor.RayCastMgr)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.Distance = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Distance on a nil value");
		}
	}

	/// <summary>
	/// Same steps as set_Distance, but the narrowed value is assigned to PressInterval.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PressInterval(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.RayCastMgr obj = (ValsaTor.RayCastMgr)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.PressInterval = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PressInterval on a nil value");
		}
	}
}
