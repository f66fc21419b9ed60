/*
 * Exposes a grid component to Lua using the same stack-based pattern as the dropdown binding.
 * Register maps each name to a static wrapper. Each wrapper takes its arguments from the Lua
 * stack, calls into the grid, and pushes any result. The method wrappers forward item adds,
 * index-based calls and several calls that take no arguments. The property wrappers read and write
 * layout settings and convert each C# type (string, Vector2, enums, float, bool, ushort, int) to
 * and from its Lua form. The class keeps no state of its own.
 */
using LuaInterface;
using System;
using UnityEngine;

/// <summary>
/// Binds ValsaTor.UIFixedGrid for tolua on top of the UIUpdateGroup binding. Wrappers return how
/// many values they pushed (0 for calls, 1 for getters) and report exceptions as Lua errors.
/// </summary>
public class ValsaTor_UIFixedGridWrap
{
	public static void Register(LuaState L)
	{
		// UIUpdateGroup is named as the base type, so only UIFixedGrid's own members are listed
		// below.
		L.BeginClass(typeof(ValsaTor.UIFixedGrid), typeof(ValsaTor.UIUpdateGroup), null);
		L.RegFunction("ResetPos", new LuaCSFunction(ValsaTor_UIFixedGridWrap.ResetPos));
		L.RegFunction("AddItemAtFirst", new LuaCSFunction(ValsaTor_UIFixedGridWrap.AddItemAtFirst));
		L.RegFunction("AddItem", new LuaCSFunction(ValsaTor_UIFixedGridWrap.AddItem));
		L.RegFunction("RemoveItem", new LuaCSFunction(ValsaTor_UIFixedGridWrap.RemoveItem));
		L.RegFunction("RefreshContentSizeAndChildPos", new LuaCSFunction(ValsaTor_UIFixedGridWrap.RefreshContentSizeAndChildPos));
		L.RegFunction("OnReset", new LuaCSFunction(ValsaTor_UIFixedGridWrap.OnReset));
		L.RegFunction("SetToIndex", new LuaCSFunction(ValsaTor_UIFixedGridWrap.SetToIndex));
		L.RegFunction("__eq", new LuaCSFunction(ValsaTor_UIFixedGridWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("itemName", new LuaCSFunction(ValsaTor_UIFixedGridWrap.get_itemName), new LuaCSFunction(ValsaTor_UIFixedGridWrap.set_itemName));
		L.RegVar("space", new LuaCSFunction(ValsaTor_UIFixedGridWrap.get_space), new LuaCSFunction(ValsaTor_UIFixedGridWrap.set_space));
		L.RegVar("layoutAxis", new LuaCSFunction(ValsaTor_UIFixedGridWrap.get_layoutAxis), new LuaCSFunction(ValsaTor_UIFixedGridWrap.set_layoutAxis));
		L.RegVar("moveSpeed", new LuaCSFunction(ValsaTor_UIFixedGridWrap.get_moveSpeed), new LuaCSFunction(ValsaTor_UIFixedGridWrap.set_moveSpeed));
		L.RegVar("Dir", new LuaCSFunction(ValsaTor_UIFixedGridWrap.get_Dir), new LuaCSFunction(ValsaTor_UIFixedGridWrap.set_Dir));
		L.RegVar("isLock", new LuaCSFunction(ValsaTor_UIFixedGridWrap.get_isLock), new LuaCSFunction(ValsaTor_UIFixedGridWrap.set_isLock));
		L.RegVar("maxItemCount", new LuaCSFunction(ValsaTor_UIFixedGridWrap.get_maxItemCount), new LuaCSFunction(ValsaTor_UIFixedGridWrap.set_maxItemCount));
		// ChildCount is the only property here with a null setter, so it is the single read-only
		// one from Lua.
		L.RegVar("ChildCount", new LuaCSFunction(ValsaTor_UIFixedGridWrap.get_ChildCount), null);
		L.RegVar("LockScrollValue", new LuaCSFunction(ValsaTor_UIFixedGridWrap.get_LockScrollValue), new LuaCSFunction(ValsaTor_UIFixedGridWrap.set_LockScrollValue));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetPos(IntPtr L)
	{
		int result;
		try
		{
			// Methods without parameters take only self, so CheckArgsCount(L, 1) rejects any extra
			// argument. RefreshContentSizeAndChildPos and OnReset below follow the same form.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)ToLua.CheckObject<ValsaTor.UIFixedGrid>(L, 1);
			uifixedGrid.ResetPos();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddItemAtFirst(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The grid must be at index 1 and a UIItem at index 2. CheckObject raises a Lua error
			// for either one if it has the wrong type.
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)ToLua.CheckObject<ValsaTor.UIFixedGrid>(L, 1);
			ValsaTor.UIItem obj = (ValsaTor.UIItem)ToLua.CheckObject<ValsaTor.UIItem>(L, 2);
			uifixedGrid.AddItemAtFirst(obj);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)ToLua.CheckObject<ValsaTor.UIFixedGrid>(L, 1);
			// This is the same check as in AddItemAtFirst. The two wrappers differ only in which
			// grid method they call.
			ValsaTor.UIItem obj = (ValsaTor.UIItem)ToLua.CheckObject<ValsaTor.UIItem>(L, 2);
			uifixedGrid.AddItem(obj);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)ToLua.CheckObject<ValsaTor.UIFixedGrid>(L, 1);
			// luaL_checknumber rejects a non-number. The cast then truncates toward zero, e.g. 3.9
			// → 3 and -0.5 → 0. No bounds check is made here, so range handling belongs to
			// RemoveItem.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			uifixedGrid.RemoveItem(index);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshContentSizeAndChildPos(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)ToLua.CheckObject<ValsaTor.UIFixedGrid>(L, 1);
			uifixedGrid.RefreshContentSizeAndChildPos();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnReset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)ToLua.CheckObject<ValsaTor.UIFixedGrid>(L, 1);
			uifixedGrid.OnReset();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetToIndex(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)ToLua.CheckObject<ValsaTor.UIFixedGrid>(L, 1);
			// The index is converted the same way as in RemoveItem: 4.7 reaches SetToIndex as 4,
			// with no range check in the wrapper.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			uifixedGrid.SetToIndex(index);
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
			// Equality uses UnityEngine.Object's == with the same null and destroyed-object
			// behaviour as the dropdown binding. A non-Unity value makes the cast throw, which is
			// reported as a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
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
	private static int get_itemName(IntPtr L)
	{
		// obj lives outside the try so that a nil self produces the "attempt to index itemName on
		// a nil value" message, not a generic exception.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			string value = ((ValsaTor.UIFixedGrid)obj).itemName;
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index itemName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_space(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// ToLua.Push converts the Vector2 into tolua's Lua-side vector value. set_space reads
			// that form back with ToVector2.
			Vector2 space = ((ValsaTor.UIFixedGrid)obj).space;
			ToLua.Push(L, space);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index space on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_layoutAxis(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// The enum is pushed as an enum value, not a plain number. set_layoutAxis expects a
			// value that passes CheckObject for the same enum type.
			UnityEngine.UI.GridLayoutGroup.Axis layoutAxis = ((ValsaTor.UIFixedGrid)obj).layoutAxis;
			ToLua.Push(L, layoutAxis);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index layoutAxis on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_moveSpeed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// The float is widened to double for lua_pushnumber, so no precision is lost on the
			// way out.
			float moveSpeed = ((ValsaTor.UIFixedGrid)obj).moveSpeed;
			LuaDLL.lua_pushnumber(L, moveSpeed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index moveSpeed on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Dir(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// Dir uses the nested FixGridShowType enum and follows the same push/CheckObject round
			// trip as layoutAxis.
			ValsaTor.UIFixedGrid.FixGridShowType dir = ((ValsaTor.UIFixedGrid)obj).Dir;
			ToLua.Push(L, dir);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Dir on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isLock(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			bool isLock = ((ValsaTor.UIFixedGrid)obj).isLock;
			LuaDLL.lua_pushboolean(L, isLock);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index isLock on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxItemCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ushort maxItemCount = ((ValsaTor.UIFixedGrid)obj).maxItemCount;
			// The ushort is widened to double, so Lua sees an integer from 0 to 65535.
			LuaDLL.lua_pushnumber(L, (double)maxItemCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxItemCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChildCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			int childCount = ((ValsaTor.UIFixedGrid)obj).ChildCount;
			// ChildCount is pushed with lua_pushinteger, while the float and ushort getters use
			// lua_pushnumber.
			LuaDLL.lua_pushinteger(L, childCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ChildCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LockScrollValue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// The float is widened to double with no loss, the same as moveSpeed.
			float lockScrollValue = ((ValsaTor.UIFixedGrid)obj).LockScrollValue;
			LuaDLL.lua_pushnumber(L, lockScrollValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index LockScrollValue on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_itemName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)obj;
			// CheckString validates the value at index 2 before assignment, so a failed check
			// leaves itemName unchanged.
			string itemName = ToLua.CheckString(L, 2);
			uifixedGrid.itemName = itemName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index itemName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_space(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)obj;
			// ToVector2 converts the Lua value at index 2 into a Vector2 before it is assigned to
			// space.
			Vector2 space = ToLua.ToVector2(L, 2);
			uifixedGrid.space = space;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index space on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_layoutAxis(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)obj;
			// CheckObject validates index 2 against GridLayoutGroup.Axis before the unboxing cast.
			// A value of any other type raises a Lua error.
			UnityEngine.UI.GridLayoutGroup.Axis layoutAxis = (UnityEngine.UI.GridLayoutGroup.Axis)ToLua.CheckObject(L, 2, typeof(UnityEngine.UI.GridLayoutGroup.Axis));
			uifixedGrid.layoutAxis = layoutAxis;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index layoutAxis on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_moveSpeed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)obj;
			// The Lua double is narrowed to float, which keeps about seven significant digits. For
			// example, 0.1 is stored as 0.100000001490116.
			float moveSpeed = (float)LuaDLL.luaL_checknumber(L, 2);
			uifixedGrid.moveSpeed = moveSpeed;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index moveSpeed on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Dir(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)obj;
			// This is validated against FixGridShowType the same way layoutAxis is checked against
			// its enum.
			ValsaTor.UIFixedGrid.FixGridShowType dir = (ValsaTor.UIFixedGrid.FixGridShowType)ToLua.CheckObject(L, 2, typeof(ValsaTor.UIFixedGrid.FixGridShowType));
			uifixedGrid.Dir = dir;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Dir on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isLock(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)obj;
			// luaL_checkboolean requires a real Lua boolean. A number such as 0 is rejected, not
			// treated as false.
			bool isLock = LuaDLL.luaL_checkboolean(L, 2);
			uifixedGrid.isLock = isLock;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index isLock on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxItemCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)obj;
			// The cast drops any fraction, so 12.8 is stored as 12. Only values from 0 to 65535
			// fit a ushort, so numbers outside that range do not map back unchanged through
			// get_maxItemCount.
			ushort maxItemCount = (ushort)LuaDLL.luaL_checknumber(L, 2);
			uifixedGrid.maxItemCount = maxItemCount;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxItemCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LockScrollValue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIFixedGrid uifixedGrid = (ValsaTor.UIFixedGrid)obj;
			// The value is narrowed to float the same way as moveSpeed, so get_LockScrollValue may
			// return a slightly different double than was set.
			float lockScrollValue = (float)LuaDLL.luaL_checknumber(L, 2);
			uifixedGrid.LockScrollValue = lockScrollValue;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index LockScrollValue on a nil value");
		}
		return result;
	}
}
