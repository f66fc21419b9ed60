/*
 * Exposes the UIToggleGroup component to Lua through ToLua, declaring it as a Lua class on top of
 * ToggleGroup. Register binds each Lua name to a static callback below. Each callback takes the
 * group from stack index 1, calls the matching UIToggleGroup member and returns the count of
 * values it pushed. Exceptions are caught and turned into Lua errors.
 */
using LuaInterface;
using System;
using UnityEngine;
using UnityEngine.UI;
using ValsaTor;

public class ValsaTor_UIToggleGroupWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UIToggleGroup), typeof(ToggleGroup), null);
		L.RegFunction("SetActive", new LuaCSFunction(ValsaTor_UIToggleGroupWrap.SetActive));
		L.RegFunction("SetValue", new LuaCSFunction(ValsaTor_UIToggleGroupWrap.SetValue));
		L.RegFunction("__eq", new LuaCSFunction(ValsaTor_UIToggleGroupWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("UpdateKey", new LuaCSFunction(ValsaTor_UIToggleGroupWrap.get_UpdateKey), new LuaCSFunction(ValsaTor_UIToggleGroupWrap.set_UpdateKey));
		// Target has a null setter, so it is read-only from Lua.
		L.RegVar("Target", new LuaCSFunction(ValsaTor_UIToggleGroupWrap.get_Target), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetActive(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two values are required: the group and the boolean flag.
			ToLua.CheckArgsCount(L, 2);
			UIToggleGroup uIToggleGroup = (UIToggleGroup)ToLua.CheckObject<UIToggleGroup>(L, 1);
			bool active = LuaDLL.luaL_checkboolean(L, 2);
			uIToggleGroup.SetActive(active);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIToggleGroup uIToggleGroup = (UIToggleGroup)ToLua.CheckObject<UIToggleGroup>(L, 1);
			// ToVarObject accepts any Lua value at index 2. UIToggleGroup.SetValue decides what
			// that value means.
			object value = ToLua.ToVarObject(L, 2);
			uIToggleGroup.SetValue(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed group compares equal to null.
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UpdateKey(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The receiver is cast without a prior type check. A nil or wrong value throws, and
			// the catch reports it with obj and the UpdateKey message.
			obj = ToLua.ToObject(L, 1);
			string updateKey = ((UIToggleGroup)obj).UpdateKey;
			LuaDLL.lua_pushstring(L, updateKey);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index UpdateKey on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Target(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.Object target = ((UIToggleGroup)obj).Target;
			ToLua.Push(L, target);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Target on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UpdateKey(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIToggleGroup uIToggleGroup = (UIToggleGroup)obj;
			// The new key at index 2 is checked as a string before assignment. The setter returns
			// 0 because nothing is pushed.
			string updateKey = ToLua.CheckString(L, 2);
			uIToggleGroup.UpdateKey = updateKey;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index UpdateKey on a nil value");
		}
		return result;
	}
}
