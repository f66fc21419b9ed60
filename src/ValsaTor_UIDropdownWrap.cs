/*
 * Exposes a UIDropdown component to Lua scripts. Register is called once with a LuaState and
 * records each Lua-visible name against one static wrapper. Lua later calls those wrappers with a
 * raw state pointer. Method wrappers check the argument count and the self object before
 * forwarding to the component. Property wrappers read or write a single member and push the value.
 * Nothing is kept between calls; all data passes through the Lua stack.
 */
using LuaInterface;
using System;
using UnityEngine;

/// <summary>
/// Binds ValsaTor.UIDropdown for tolua. Each wrapper returns how many values it pushed onto the
/// Lua stack (0 for calls, 1 for getters). The catch turns any C# exception into a Lua error so
/// none escapes into native code.
/// </summary>
public class ValsaTor_UIDropdownWrap
{
	/// <summary>
	/// Every registration must sit between BeginClass and EndClass. Dropdown is named as the base
	/// type of the Lua class, so only members declared on UIDropdown are listed here.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.UIDropdown), typeof(UnityEngine.UI.Dropdown), null);
		L.RegFunction("SetActive", new LuaCSFunction(ValsaTor_UIDropdownWrap.SetActive));
		L.RegFunction("SetValue", new LuaCSFunction(ValsaTor_UIDropdownWrap.SetValue));
		L.RegFunction("OnSelect", new LuaCSFunction(ValsaTor_UIDropdownWrap.OnSelect));
		L.RegFunction("AddOption", new LuaCSFunction(ValsaTor_UIDropdownWrap.AddOption));
		L.RegFunction("RemoveOption", new LuaCSFunction(ValsaTor_UIDropdownWrap.RemoveOption));
		L.RegFunction("Refresh", new LuaCSFunction(ValsaTor_UIDropdownWrap.Refresh));
		L.RegFunction("ClearOption", new LuaCSFunction(ValsaTor_UIDropdownWrap.ClearOption));
		L.RegFunction("__eq", new LuaCSFunction(ValsaTor_UIDropdownWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("EventValueChange", new LuaCSFunction(ValsaTor_UIDropdownWrap.get_EventValueChange), new LuaCSFunction(ValsaTor_UIDropdownWrap.set_EventValueChange));
		L.RegVar("EventExtraParam", new LuaCSFunction(ValsaTor_UIDropdownWrap.get_EventExtraParam), new LuaCSFunction(ValsaTor_UIDropdownWrap.set_EventExtraParam));
		L.RegVar("UpdateKey", new LuaCSFunction(ValsaTor_UIDropdownWrap.get_UpdateKey), new LuaCSFunction(ValsaTor_UIDropdownWrap.set_UpdateKey));
		// Target and SelectOptionText register a null setter, so Lua can only read them.
		L.RegVar("Target", new LuaCSFunction(ValsaTor_UIDropdownWrap.get_Target), null);
		L.RegVar("SelectOptionText", new LuaCSFunction(ValsaTor_UIDropdownWrap.get_SelectOptionText), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetActive(IntPtr L)
	{
		int result;
		try
		{
			// The dropdown sits at stack index 1 and the flag at index 2, so exactly two values
			// are required. luaL_checkboolean then raises a Lua error for a non-boolean second
			// value.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)ToLua.CheckObject<ValsaTor.UIDropdown>(L, 1);
			bool flag = LuaDLL.luaL_checkboolean(L, 2);
			uidropdown.SetActive(flag);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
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
			ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)ToLua.CheckObject<ValsaTor.UIDropdown>(L, 1);
			// ToVarObject converts whatever Lua value is at index 2 into an object without a type
			// check. The component's SetValue receives that value as it is, so any type handling
			// is left to SetValue.
			object pObj = ToLua.ToVarObject(L, 2);
			uidropdown.SetValue(pObj);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnSelect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)ToLua.CheckObject<ValsaTor.UIDropdown>(L, 1);
			// The second argument must be BaseEventData userdata. It is handed to OnSelect through
			// the dropdown's Selectable type.
			UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject<UnityEngine.EventSystems.BaseEventData>(L, 2);
			((UnityEngine.UI.Selectable)uidropdown).OnSelect(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddOption(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)ToLua.CheckObject<ValsaTor.UIDropdown>(L, 1);
			// CheckString validates the option text before AddOption receives it, so a table or
			// boolean fails here rather than inside the component.
			string name = ToLua.CheckString(L, 2);
			uidropdown.AddOption(name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveOption(IntPtr L)
	{
		int result;
		try
		{
			// RemoveOption has two overloads, so the wrapper dispatches on the Lua type at index 2
			// instead of calling CheckArgsCount. A number selects the index overload and a string
			// selects the text overload. The number test runs first. Any other type, or a count
			// other than two, falls through to luaL_throw.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes<int>(L, 2))
			{
				ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)ToLua.CheckObject<ValsaTor.UIDropdown>(L, 1);
				// Casting the double truncates toward zero, so calling RemoveOption(2.9) from Lua
				// passes index 2.
				int num2 = (int)LuaDLL.lua_tonumber(L, 2);
				uidropdown.RemoveOption(num2);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				ValsaTor.UIDropdown uidropdown2 = (ValsaTor.UIDropdown)ToLua.CheckObject<ValsaTor.UIDropdown>(L, 1);
				string option = ToLua.ToString(L, 2);
				uidropdown2.RemoveOption(option);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UIDropdown.RemoveOption");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Refresh(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)ToLua.CheckObject<ValsaTor.UIDropdown>(L, 1);
			uidropdown.Refresh();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearOption(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)ToLua.CheckObject<ValsaTor.UIDropdown>(L, 1);
			uidropdown.ClearOption();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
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
			// ToObject does no type check. If a value is not a UnityEngine.Object, the cast
			// throws, and the catch reports that as a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, which treats a destroyed object as
			// equal to null. A destroyed dropdown therefore compares equal to nil from Lua.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventValueChange(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it to toluaL_exception. If self is
		// nil, obj stays null and the cast gives null. The member access then throws, and the
		// reported message is "attempt to index … on a nil value" instead of a bare exception.
		// Every getter and setter below uses this same pattern.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			string eventValueChange = ((ValsaTor.UIDropdown)obj).EventValueChange;
			LuaDLL.lua_pushstring(L, eventValueChange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventValueChange on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventExtraParam(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			string eventExtraParam = ((ValsaTor.UIDropdown)obj).EventExtraParam;
			LuaDLL.lua_pushstring(L, eventExtraParam);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventExtraParam on a nil value");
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
			obj = ToLua.ToObject(L, 1);
			string updateKey = ((ValsaTor.UIDropdown)obj).UpdateKey;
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
			// ToLua.Push wraps the UnityEngine.Object as userdata, whereas the string getters use
			// lua_pushstring.
			UnityEngine.Object target = ((ValsaTor.UIDropdown)obj).Target;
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
	private static int get_SelectOptionText(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			string selectOptionText = ((ValsaTor.UIDropdown)obj).SelectOptionText;
			LuaDLL.lua_pushstring(L, selectOptionText);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SelectOptionText on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventValueChange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// Self is only cast, not checked. A userdata of another type throws
			// InvalidCastException, which the catch reports as a Lua error.
			ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)obj;
			// CheckString validates the new value before the property is assigned, so a non-string
			// leaves EventValueChange unchanged.
			string eventValueChange = ToLua.CheckString(L, 2);
			uidropdown.EventValueChange = eventValueChange;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventValueChange on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventExtraParam(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)obj;
			string eventExtraParam = ToLua.CheckString(L, 2);
			uidropdown.EventExtraParam = eventExtraParam;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventExtraParam on a nil value");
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
			ValsaTor.UIDropdown uidropdown = (ValsaTor.UIDropdown)obj;
			string updateKey = ToLua.CheckString(L, 2);
			uidropdown.UpdateKey = updateKey;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index UpdateKey on a nil value");
		}
		return result;
	}
}
