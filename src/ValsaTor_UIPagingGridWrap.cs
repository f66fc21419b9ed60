/*
 * Exposes ValsaTor.UIPagingGrid to Lua scripts through tolua-style bindings. Register builds the
 * Lua class table and links each method, field and property name to one of the static callbacks
 * below. Each callback reads the grid from stack slot 1 and any arguments from later slots,
 * forwards the call to the grid, then returns the number of values it pushed. Getters and setters
 * are wired as pairs, except Page, ChildCount and HasInit, which have getters only. Any exception
 * a callback throws is caught and handed to LuaDLL.toluaL_exception, whose result becomes the
 * return value, so C# errors surface on the Lua side.
 */
using System;
using LuaInterface;

/// <summary>
/// Binds ValsaTor.UIPagingGrid to Lua. Each static method is a raw Lua C function: it reads its
/// arguments from the Lua stack and returns how many values it pushed back.
/// </summary>
public class ValsaTor_UIPagingGridWrap
{
	/// <summary>
	/// Must run while the LuaState is building its bindings. The names given here are the names Lua
	/// code uses, including the spellings "SetOnItemResposListner" and "SetOnPageChangeListner", so
	/// renaming a string here breaks every script that calls it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class table for UIPagingGrid and names UIUpdateGroup as its base type. Every
		// RegFunction and RegVar call between here and EndClass attaches to this class.
		L.BeginClass(typeof(ValsaTor.UIPagingGrid), typeof(ValsaTor.UIUpdateGroup));
		// Each RegFunction pairs a Lua-visible name with a LuaCSFunction delegate that wraps one
		// static callback of this class.
		L.RegFunction("SetOnItemResposListner", new LuaCSFunction(ValsaTor_UIPagingGridWrap.SetOnItemResposListner));
		L.RegFunction("SetOnPageChangeListner", new LuaCSFunction(ValsaTor_UIPagingGridWrap.SetOnPageChangeListner));
		L.RegFunction("GetItem", new LuaCSFunction(ValsaTor_UIPagingGridWrap.GetItem));
		L.RegFunction("ClearItem", new LuaCSFunction(ValsaTor_UIPagingGridWrap.ClearItem));
		L.RegFunction("PrevPage", new LuaCSFunction(ValsaTor_UIPagingGridWrap.PrevPage));
		L.RegFunction("NextPage", new LuaCSFunction(ValsaTor_UIPagingGridWrap.NextPage));
		L.RegFunction("GotoPage", new LuaCSFunction(ValsaTor_UIPagingGridWrap.GotoPage));
		L.RegFunction("RefreshCurPage", new LuaCSFunction(ValsaTor_UIPagingGridWrap.RefreshCurPage));
		L.RegFunction("OnBeginDrag", new LuaCSFunction(ValsaTor_UIPagingGridWrap.OnBeginDrag));
		L.RegFunction("OnEndDrag", new LuaCSFunction(ValsaTor_UIPagingGridWrap.OnEndDrag));
		L.RegFunction("OnDrag", new LuaCSFunction(ValsaTor_UIPagingGridWrap.OnDrag));
		// Maps the Lua __eq metamethod to op_Equality, so "a == b" between two wrapped grids in
		// Lua runs the UnityEngine.Object comparison instead of comparing raw userdata.
		L.RegFunction("__eq", new LuaCSFunction(ValsaTor_UIPagingGridWrap.op_Equality));
		// __tostring goes to the shared ToLua.op_ToString helper rather than to a callback in this
		// class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar takes a getter and a setter. Lua reads of grid.itemName run get_itemName, and
		// writes run set_itemName.
		L.RegVar("itemName", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_itemName), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_itemName));
		L.RegVar("maxPage", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_maxPage), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_maxPage));
		L.RegVar("pageInterval", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_pageInterval), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_pageInterval));
		L.RegVar("canDrag", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_canDrag), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_canDrag));
		L.RegVar("canDrag2Page", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_canDrag2Page), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_canDrag2Page));
		L.RegVar("drag2PagePer", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_drag2PagePer), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_drag2PagePer));
		L.RegVar("moveSpeed", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_moveSpeed), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_moveSpeed));
		L.RegVar("cellSize", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_cellSize), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_cellSize));
		L.RegVar("space", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_space), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_space));
		L.RegVar("gridSize", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_gridSize), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_gridSize));
		L.RegVar("layoutAxis", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_layoutAxis), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_layoutAxis));
		L.RegVar("m_currentPage", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_m_currentPage), new LuaCSFunction(ValsaTor_UIPagingGridWrap.set_m_currentPage));
		// Page, ChildCount and HasInit are registered with a null setter, so Lua can read them but
		// this binding gives no way to assign them.
		L.RegVar("Page", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_Page), null);
		L.RegVar("ChildCount", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_ChildCount), null);
		L.RegVar("HasInit", new LuaCSFunction(ValsaTor_UIPagingGridWrap.get_HasInit), null);
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks the method as a native callback so Lua can call it
	/// on ahead-of-time compiled platforms. Every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetOnItemResposListner(IntPtr L)
	{
		int result;
		try
		{
			// Requires exactly two stack values: the grid (self) and the listener. A Lua call such
			// as grid:SetOnItemResposListner(fn) supplies both, because the colon syntax passes
			// self as argument 1.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			// CheckDelegate turns the Lua value in slot 2 into a DelegateRefreshBagGrid, so the
			// grid can later call back into a Lua function through an ordinary C# delegate.
			ValsaTor.DelegateRefreshBagGrid onItemResposListner = (ValsaTor.DelegateRefreshBagGrid)((object)ToLua.CheckDelegate<ValsaTor.DelegateRefreshBagGrid>(L, 2));
			uIPagingGrid.SetOnItemResposListner(onItemResposListner);
			// The wrapped method returns nothing, so nothing is pushed and the callback reports 0
			// results.
			result = 0;
		}
		catch (Exception e)
		{
			// The catch reports the exception to Lua, and whatever the helper returns is passed
			// back as this callback's result. The same pattern ends every method in this class.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetOnPageChangeListner(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			// Same as SetOnItemResposListner, but slot 2 is converted to the
			// DeletePagingGridPageChange delegate type before it is handed to the grid.
			ValsaTor.DeletePagingGridPageChange onPageChangeListner = (ValsaTor.DeletePagingGridPageChange)((object)ToLua.CheckDelegate<ValsaTor.DeletePagingGridPageChange>(L, 2));
			uIPagingGrid.SetOnPageChangeListner(onPageChangeListner);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItem(IntPtr L)
	{
		int result;
		try
		{
			// Takes the grid and a key string. The key is passed to UIPagingGrid.GetItem without
			// change, and the UIItem it returns is pushed as the single result.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			string item = ToLua.CheckString(L, 2);
			ValsaTor.UIItem item2 = uIPagingGrid.GetItem(item);
			// The UIItem goes back to Lua as one value, which is why result is 1.
			ToLua.Push(L, item2);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearItem(IntPtr L)
	{
		int result;
		try
		{
			// ClearItem, PrevPage, NextPage and RefreshCurPage take no arguments besides self, so
			// each checks for exactly one stack value.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			uIPagingGrid.ClearItem();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PrevPage(IntPtr L)
	{
		int result;
		try
		{
			// A call with any extra argument, for example grid:PrevPage(1), fails the count check,
			// and the error goes through the catch below.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			uIPagingGrid.PrevPage();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NextPage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			uIPagingGrid.NextPage();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GotoPage(IntPtr L)
	{
		int result;
		try
		{
			// GotoPage is overloaded on the Lua side by argument count, because lua_gettop gives
			// the number of values on the stack, self included.
			int num = LuaDLL.lua_gettop(L);
			// Two values means grid:GotoPage(page). The second parameter is then fixed to true, so
			// grid:GotoPage(3) runs GotoPage(3, true).
			if (num == 2)
			{
				ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
				// The Lua number is converted to int by a C# cast, which truncates toward zero:
				// 2.9 becomes page 2 and -0.5 becomes 0.
				int page = (int)LuaDLL.luaL_checknumber(L, 2);
				uIPagingGrid.GotoPage(page, true);
				result = 0;
			}
			else if (num == 3)
			{
				ValsaTor.UIPagingGrid uIPagingGrid2 = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
				int page2 = (int)LuaDLL.luaL_checknumber(L, 2);
				// With three values the caller chooses the checkAnim flag. luaL_checkboolean
				// requires slot 3 to be a boolean.
				bool checkAnim = LuaDLL.luaL_checkboolean(L, 3);
				uIPagingGrid2.GotoPage(page2, checkAnim);
				result = 0;
			}
			else
			{
				// Any other count, for example grid:GotoPage() or a fourth argument, raises a Lua
				// error naming the method instead of calling the grid.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UIPagingGrid.GotoPage");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshCurPage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Only requires self. The refresh itself happens inside UIPagingGrid.RefreshCurPage.
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			uIPagingGrid.RefreshCurPage();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBeginDrag(IntPtr L)
	{
		int result;
		try
		{
			// The three drag forwarders each take the grid and a PointerEventData, so Lua code can
			// pass event data through to the grid's own drag handling.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			// CheckObject requires slot 2 to hold a wrapped PointerEventData. A table or a number
			// in that slot fails the check.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			uIPagingGrid.OnBeginDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEndDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			uIPagingGrid.OnEndDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)ToLua.CheckObject<ValsaTor.UIPagingGrid>(L, 1);
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			uIPagingGrid.OnDrag(eventData);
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
			// Both operands are required, which matches how Lua calls __eq with the two compared
			// values.
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check. A wrapped value that is not a UnityEngine.Object makes
			// the cast throw, and the catch handles it.
			UnityEngine.Object a = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object b = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's overloaded ==, which compares the underlying engine
			// objects, and under which a destroyed object equals null.
			bool b2 = a == b;
			LuaDLL.lua_pushboolean(L, b2);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_itemName(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it, null or not, to the exception
		// helper together with the nil-index message. Every getter and setter below follows this
		// shape.
		object obj = null;
		int result;
		try
		{
			// Slot 1 is read with ToObject rather than CheckObject. If self is nil, obj stays
			// null, the member access throws, and the catch reports the "attempt to index itemName
			// on a nil value" message.
			obj = ToLua.ToObject(L, 1);
			string s = ((ValsaTor.UIPagingGrid)obj).itemName;
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			// The message names the field being read, so a Lua error points at the exact access.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index itemName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxPage(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// maxPage is a byte in C#, so Lua always sees a whole number from 0 to 255. It is
			// widened to double because lua_pushnumber takes a double.
			byte maxPage = ((ValsaTor.UIPagingGrid)obj).maxPage;
			LuaDLL.lua_pushnumber(L, (double)maxPage);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxPage on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pageInterval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// pageInterval is also a byte and reaches Lua the same way as maxPage.
			byte pageInterval = ((ValsaTor.UIPagingGrid)obj).pageInterval;
			LuaDLL.lua_pushnumber(L, (double)pageInterval);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index pageInterval on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_canDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// Boolean fields are pushed as real Lua booleans, so Lua code can test them directly
			// in an if.
			bool canDrag = ((ValsaTor.UIPagingGrid)obj).canDrag;
			LuaDLL.lua_pushboolean(L, canDrag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index canDrag on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_canDrag2Page(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			bool canDrag2Page = ((ValsaTor.UIPagingGrid)obj).canDrag2Page;
			LuaDLL.lua_pushboolean(L, canDrag2Page);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index canDrag2Page on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_drag2PagePer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// drag2PagePer is a float widened to double for Lua. The widening is exact, but the
			// value can print with extra digits in Lua, for example 0.3f shows as about
			// 0.30000001192.
			float drag2PagePer = ((ValsaTor.UIPagingGrid)obj).drag2PagePer;
			LuaDLL.lua_pushnumber(L, (double)drag2PagePer);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index drag2PagePer on a nil value");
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
			float moveSpeed = ((ValsaTor.UIPagingGrid)obj).moveSpeed;
			LuaDLL.lua_pushnumber(L, (double)moveSpeed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index moveSpeed on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cellSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// Vector2 fields are pushed through ToLua.Push, which gives Lua a Vector2 value rather
			// than two loose numbers. get_space and get_gridSize work the same way.
			UnityEngine.Vector2 cellSize = ((ValsaTor.UIPagingGrid)obj).cellSize;
			ToLua.Push(L, cellSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cellSize on a nil value");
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
			UnityEngine.Vector2 space = ((ValsaTor.UIPagingGrid)obj).space;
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
	private static int get_gridSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.Vector2 gridSize = ((ValsaTor.UIPagingGrid)obj).gridSize;
			ToLua.Push(L, gridSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index gridSize on a nil value");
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
			// The layout axis enum is pushed through the generic ToLua.Push overload.
			// set_layoutAxis reads it back with a typed CheckObject.
			UnityEngine.UI.GridLayoutGroup.Axis layoutAxis = ((ValsaTor.UIPagingGrid)obj).layoutAxis;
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
	private static int get_m_currentPage(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// m_currentPage is an int and is pushed with lua_pushinteger, unlike the byte and
			// ushort fields, which go through lua_pushnumber.
			int m_currentPage = ((ValsaTor.UIPagingGrid)obj).m_currentPage;
			LuaDLL.lua_pushinteger(L, m_currentPage);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_currentPage on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Page(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// Page is read-only from Lua. It is read from the grid's Page member, which is
			// separate from the writable m_currentPage field above.
			int page = ((ValsaTor.UIPagingGrid)obj).Page;
			LuaDLL.lua_pushinteger(L, page);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Page on a nil value");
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
			// ChildCount is a ushort, so Lua receives a value from 0 to 65535.
			ushort childCount = ((ValsaTor.UIPagingGrid)obj).ChildCount;
			LuaDLL.lua_pushnumber(L, (double)childCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ChildCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasInit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// HasInit can be read but not set from Lua, because Register gives it no setter.
			bool hasInit = ((ValsaTor.UIPagingGrid)obj).HasInit;
			LuaDLL.lua_pushboolean(L, hasInit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HasInit on a nil value");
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
			// Setters use the same unchecked read of self as the getters. If self is nil, obj is
			// null, the cast yields null, the assignment throws, and the nil-index message is
			// reported.
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			// CheckString requires slot 2 to be a string value before it is stored into itemName.
			string itemName = ToLua.CheckString(L, 2);
			uIPagingGrid.itemName = itemName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index itemName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxPage(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			// The Lua number is cast to byte. A fractional value is truncated first, so 4.8 stores
			// 4. This cast also governs what happens to numbers outside 0 to 255.
			byte maxPage = (byte)LuaDLL.luaL_checknumber(L, 2);
			uIPagingGrid.maxPage = maxPage;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxPage on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pageInterval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			// pageInterval goes through the same double-to-byte cast as maxPage, with the same
			// truncation.
			byte pageInterval = (byte)LuaDLL.luaL_checknumber(L, 2);
			uIPagingGrid.pageInterval = pageInterval;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index pageInterval on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_canDrag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			// luaL_checkboolean requires a real Lua boolean in slot 2 before canDrag is assigned.
			bool canDrag = LuaDLL.luaL_checkboolean(L, 2);
			uIPagingGrid.canDrag = canDrag;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index canDrag on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_canDrag2Page(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			bool canDrag2Page = LuaDLL.luaL_checkboolean(L, 2);
			uIPagingGrid.canDrag2Page = canDrag2Page;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index canDrag2Page on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_drag2PagePer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			// The double from Lua is narrowed to float. Small precision differences between the
			// Lua value and the stored field come from this narrowing.
			float drag2PagePer = (float)LuaDLL.luaL_checknumber(L, 2);
			uIPagingGrid.drag2PagePer = drag2PagePer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index drag2PagePer on a nil value");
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
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			float moveSpeed = (float)LuaDLL.luaL_checknumber(L, 2);
			uIPagingGrid.moveSpeed = moveSpeed;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index moveSpeed on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cellSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			// Vector2 setters read slot 2 with ToLua.ToVector2 rather than a Check call. set_space
			// and set_gridSize do the same.
			UnityEngine.Vector2 cellSize = ToLua.ToVector2(L, 2);
			uIPagingGrid.cellSize = cellSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cellSize on a nil value");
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
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			UnityEngine.Vector2 space = ToLua.ToVector2(L, 2);
			uIPagingGrid.space = space;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index space on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gridSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			UnityEngine.Vector2 gridSize = ToLua.ToVector2(L, 2);
			uIPagingGrid.gridSize = gridSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index gridSize on a nil value");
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
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			// CheckObject is given the Axis type, so slot 2 must hold that enum. The boxed result
			// is then unboxed to GridLayoutGroup.Axis.
			UnityEngine.UI.GridLayoutGroup.Axis layoutAxis = (UnityEngine.UI.GridLayoutGroup.Axis)ToLua.CheckObject(L, 2, typeof(UnityEngine.UI.GridLayoutGroup.Axis));
			uIPagingGrid.layoutAxis = layoutAxis;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index layoutAxis on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_currentPage(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ValsaTor.UIPagingGrid uIPagingGrid = (ValsaTor.UIPagingGrid)obj;
			// Writes the m_currentPage field directly after truncating the number to int, so 1.9
			// stores 1. This setter does not call GotoPage or RefreshCurPage.
			int m_currentPage = (int)LuaDLL.luaL_checknumber(L, 2);
			uIPagingGrid.m_currentPage = m_currentPage;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_currentPage on a nil value");
		}
		return result;
	}
}
