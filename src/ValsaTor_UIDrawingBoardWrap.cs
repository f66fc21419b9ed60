/*
 * Connects a Lua state to ValsaTor.UIDrawingBoard instances. Register names the class, links it to
 * UnityEngine.UI.RawImage as its base, and binds each Lua-visible name to one static callback.
 * Each callback reads its arguments from the Lua stack, with the board at index 1, calls the
 * matching C# member and pushes any result back. Methods check the argument count and the board's
 * type before acting. Property accessors cast whatever sits at index 1 and leave a failed or nil
 * access to their catch block. Every callback catches all exceptions and turns them into Lua
 * errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class ValsaTor_UIDrawingBoardWrap
{
	/// <summary>
	/// Exposes ValsaTor.UIDrawingBoard to Lua. Each callback returns the number of values it
	/// leaves on the Lua stack, so methods and setters return 0 and getters return 1.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// The RegFunction and RegVar calls that follow attach to the class opened here, and
		// EndClass closes it, so new bindings must go between these two calls.
		L.BeginClass(typeof(ValsaTor.UIDrawingBoard), typeof(UnityEngine.UI.RawImage));
		L.RegFunction("SetActive", new LuaCSFunction(SetActive));
		L.RegFunction("SetValue", new LuaCSFunction(SetValue));
		L.RegFunction("Clear", new LuaCSFunction(Clear));
		L.RegFunction("SetVerticesDirty", new LuaCSFunction(SetVerticesDirty));
		L.RegFunction("OnPointerDown", new LuaCSFunction(OnPointerDown));
		L.RegFunction("OnPointerUp", new LuaCSFunction(OnPointerUp));
		// Lua's __eq metamethod is routed to op_Equality, so board comparisons from Lua follow
		// UnityEngine.Object equality rather than raw reference identity.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("PenSize", new LuaCSFunction(get_PenSize), new LuaCSFunction(set_PenSize));
		L.RegVar("MiniPenSize", new LuaCSFunction(get_MiniPenSize), new LuaCSFunction(set_MiniPenSize));
		L.RegVar("PenHard", new LuaCSFunction(get_PenHard), new LuaCSFunction(set_PenHard));
		L.RegVar("PenPressure", new LuaCSFunction(get_PenPressure), new LuaCSFunction(set_PenPressure));
		L.RegVar("PenColor", new LuaCSFunction(get_PenColor), new LuaCSFunction(set_PenColor));
		L.RegVar("BackGroundColor", new LuaCSFunction(get_BackGroundColor), new LuaCSFunction(set_BackGroundColor));
		L.RegVar("EventPenPressDown", new LuaCSFunction(get_EventPenPressDown), new LuaCSFunction(set_EventPenPressDown));
		L.RegVar("EventPenPressUp", new LuaCSFunction(get_EventPenPressUp), new LuaCSFunction(set_EventPenPressUp));
		L.RegVar("Param", new LuaCSFunction(get_Param), new LuaCSFunction(set_Param));
		// Passing null as the setter makes DrawingRate read-only from Lua, and Target below is
		// read-only in the same way.
		L.RegVar("DrawingRate", new LuaCSFunction(get_DrawingRate), null);
		L.RegVar("UpdateKey", new LuaCSFunction(get_UpdateKey), new LuaCSFunction(set_UpdateKey));
		L.RegVar("Target", new LuaCSFunction(get_Target), null);
		L.EndClass();
	}

	/// <summary>
	/// Expects exactly two stack values, the board and a boolean. luaL_checkboolean raises a Lua
	/// error if the second value is not a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// CheckObject checks that index 1 holds a UIDrawingBoard, so calling SetActive with
			// dot syntax and no self fails here instead of inside the board.
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)ToLua.CheckObject<ValsaTor.UIDrawingBoard>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetActive(arg0);
			return 0;
		}
		catch (Exception e)
		{
			// Converting the exception to a Lua error keeps the exception from unwinding into the
			// native Lua caller. Every callback in this class ends this way.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)ToLua.CheckObject<ValsaTor.UIDrawingBoard>(L, 1);
			// ToVarObject accepts any Lua value, so this binding does no type check on the value
			// and leaves its handling to the board's SetValue.
			object arg0 = ToLua.ToVarObject(L, 2);
			obj.SetValue(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		try
		{
			// Clear has two C# overloads, and the number of stack values decides which one runs.
			// With colon syntax, board:Clear() gives a count of 1 and calls Clear(), while
			// board:Clear(c) gives a count of 2 and calls Clear(Color).
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)ToLua.CheckObject<ValsaTor.UIDrawingBoard>(L, 1);
				obj.Clear();
				return 0;
			}
			else if (count == 2)
			{
				ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)ToLua.CheckObject<ValsaTor.UIDrawingBoard>(L, 1);
				// ToColor reads the Lua-side color at index 2 into a UnityEngine.Color value for
				// the overload that takes a color.
				UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
				obj.Clear(arg0);
				return 0;
			}

			// Any other count, such as 0 or 3, matches neither overload and raises a Lua error
			// naming the method.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UIDrawingBoard.Clear");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVerticesDirty(IntPtr L)
	{
		try
		{
			// Only the board itself is passed, so exactly one stack value is required.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)ToLua.CheckObject<ValsaTor.UIDrawingBoard>(L, 1);
			obj.SetVerticesDirty();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerDown(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)ToLua.CheckObject<ValsaTor.UIDrawingBoard>(L, 1);
			// The second value must be a PointerEventData userdata, so Lua code can forward an
			// input event it received to the board's pointer handling. OnPointerUp below uses the
			// same check.
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerDown(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerUp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)ToLua.CheckObject<ValsaTor.UIDrawingBoard>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerUp(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands are read with ToObject instead of CheckObject, so no type is enforced
			// at this step. A non-Unity object fails the cast, and the catch block reports that
			// failure.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, under which a destroyed object
			// compares equal to null.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PenSize(IntPtr L)
	{
		// o is declared outside the try block so the catch block can pass the value read from
		// index 1 to toluaL_exception together with the nil-access message. Every getter and
		// setter below does the same.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// The cast does not check the type. If index 1 held nil, obj is null and reading the
			// property throws, which the catch block reports with the message that names PenSize.
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			float ret = obj.PenSize;
			// The float is pushed as a Lua number. MiniPenSize, PenHard, PenPressure and
			// DrawingRate are returned the same way.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PenSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MiniPenSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			float ret = obj.MiniPenSize;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MiniPenSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PenHard(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			float ret = obj.PenHard;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PenHard on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PenPressure(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			float ret = obj.PenPressure;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PenPressure on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PenColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			UnityEngine.Color ret = obj.PenColor;
			// ToLua.Push turns the UnityEngine.Color struct into its Lua-side color form, the same
			// form that ToColor reads back in the setters.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PenColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BackGroundColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			UnityEngine.Color ret = obj.BackGroundColor;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BackGroundColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventPenPressDown(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			string ret = obj.EventPenPressDown;
			// String properties are pushed as Lua strings, and EventPenPressUp, Param and
			// UpdateKey follow the same pattern.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPenPressDown on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventPenPressUp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			string ret = obj.EventPenPressUp;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPenPressUp on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Param(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			string ret = obj.Param;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Param on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DrawingRate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// DrawingRate has only this getter, so Lua can read the value but cannot assign it.
			float ret = obj.DrawingRate;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DrawingRate on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			string ret = obj.UpdateKey;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Target(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// Target is pushed as a UnityEngine.Object through ToLua.Push, so Lua receives the
			// object reference itself and not a copy of its fields.
			UnityEngine.Object ret = obj.Target;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Target on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PenSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// luaL_checknumber raises a Lua error if the value is not a number. The double it
			// returns is narrowed to float, so a Lua value of 0.1 is stored as the nearest float.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.PenSize = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PenSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MiniPenSize(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// MiniPenSize is stored separately from PenSize, and this setter does not compare or
			// clamp the two values.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.MiniPenSize = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MiniPenSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PenHard(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// PenHard takes any number as given, and this binding applies no range check.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.PenHard = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PenHard on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PenPressure(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.PenPressure = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PenPressure on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PenColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// ToColor converts the Lua value at index 2 into a UnityEngine.Color before it is
			// assigned to the board.
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.PenColor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PenColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BackGroundColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// The background color is assigned directly, and this setter calls no redraw method
			// itself.
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.BackGroundColor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BackGroundColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventPenPressDown(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// CheckString raises a Lua error if the value at index 2 is not a string, so the event
			// name cannot be cleared by assigning nil through this setter.
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventPenPressDown = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPenPressDown on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventPenPressUp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// EventPenPressUp is validated the same way as EventPenPressDown before it is stored.
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventPenPressUp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPenPressUp on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Param(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// Param must also be a Lua string, and the board stores it without any transformation
			// here.
			string arg0 = ToLua.CheckString(L, 2);
			obj.Param = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Param on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpdateKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIDrawingBoard obj = (ValsaTor.UIDrawingBoard)o;
			// UpdateKey is the last writable string property. It is checked with CheckString and
			// then assigned, like the other string setters.
			string arg0 = ToLua.CheckString(L, 2);
			obj.UpdateKey = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}
}
