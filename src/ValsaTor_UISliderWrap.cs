/*
 * Makes ValsaTor.UISlider usable from Lua through ToLua. Register opens a class entry that names
 * UnityEngine.UI.Slider as its base, binds method names and property getter/setter pairs to the
 * static callbacks below, and then closes the entry. Each callback reads its arguments from the
 * Lua stack, with the slider itself at index 1, calls the matching C# member, pushes any result
 * and returns the number of values pushed. Exceptions thrown inside a callback are caught and
 * turned into Lua errors by toluaL_exception. The LuaState passed to Register is the only shared
 * state, and every RegFunction and RegVar call must sit between BeginClass and EndClass.
 */
using System;
using LuaInterface;
using UnityEngine;


/// <summary>
/// Static binding table for ValsaTor.UISlider. Register must run on a LuaState before scripts can
/// use the members listed below.
/// </summary>
public class ValsaTor_UISliderWrap
{
	/// <summary>
	/// Binds every Lua-visible name for the class on L, so scripts can use these members only after
	/// this has run on that state.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming Slider as the base type links this class to the Slider binding, so the
		// registrations below only need to cover what UISlider adds or exposes itself.
		L.BeginClass(typeof(ValsaTor.UISlider), typeof(UnityEngine.UI.Slider));
		L.RegFunction("SetActive", SetActive);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("OnPointerDown", OnPointerDown);
		L.RegFunction("OnPointerUp", OnPointerUp);
		L.RegFunction("TweenToTop", TweenToTop);
		L.RegFunction("TweenToBottom", TweenToBottom);
		L.RegFunction("SmoothToValue", SmoothToValue);
		L.RegFunction("SmoothFlowValue", SmoothFlowValue);
		// Lua's == on two wrapped objects is routed to op_Equality below instead of comparing
		// userdata identity.
		L.RegFunction("__eq", op_Equality);
		// Gives Lua tostring() a text form of the slider through ToLua's shared helper.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// The four Event* entries are plain string properties, read and written like the other
		// RegVar entries.
		L.RegVar("EventValueChange", get_EventValueChange, set_EventValueChange);
		L.RegVar("EventExtraParam", get_EventExtraParam, set_EventExtraParam);
		L.RegVar("EventPointerPress", get_EventPointerPress, set_EventPointerPress);
		L.RegVar("EventPointerUp", get_EventPointerUp, set_EventPointerUp);
		L.RegVar("limitMinValue", get_limitMinValue, set_limitMinValue);
		L.RegVar("limitMaxValue", get_limitMaxValue, set_limitMaxValue);
		L.RegVar("textInfo", get_textInfo, set_textInfo);
		L.RegVar("textInfoStyle", get_textInfoStyle, set_textInfoStyle);
		L.RegVar("scaleInfo", get_scaleInfo, set_scaleInfo);
		L.RegVar("useLimitValue", get_useLimitValue, set_useLimitValue);
		L.RegVar("UpdateKey", get_UpdateKey, set_UpdateKey);
		// The setter is null, so Target is read-only from Lua and assigning to it raises an error.
		L.RegVar("Target", get_Target, null);
		L.RegVar("value", get_value, set_value);
		L.RegVar("rawValue", get_rawValue, set_rawValue);
		L.RegVar("smoothValue", get_smoothValue, set_smoothValue);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a callback when the build
	/// is ahead-of-time compiled.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required: the slider, passed as self by a colon call,
			// and the flag.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
			// The second argument must be a Lua boolean, so a number or nil is rejected rather
			// than treated as truthy.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetActive(arg0);
			// Returning 0 tells Lua that the call produced no values.
			return 0;
		}
		catch (Exception e)
		{
			// The exception becomes a Lua error, and its return value is handed back as this
			// callback's result.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
			// ToVarObject accepts a Lua value of any type, so the checking and conversion of the
			// value are left to UISlider.SetValue.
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
	static int OnPointerDown(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
			// The second argument must be a wrapped PointerEventData, and anything else fails
			// inside CheckObject.
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			((UnityEngine.UI.Selectable)obj).OnPointerDown(arg0);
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
			ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			((UnityEngine.UI.Selectable)obj).OnPointerUp(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TweenToTop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
			// The Lua number, a double, is narrowed to float. Values beyond float range become
			// infinity.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.TweenToTop(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TweenToBottom(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
			// Reads and narrows its argument in the same way as TweenToTop.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.TweenToBottom(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SmoothToValue(IntPtr L)
	{
		try
		{
			// The overload is chosen by stack size. For example, slider:SmoothToValue(0.5, 1,
			// true) leaves 4 values, self and three arguments, and takes the first branch, while
			// adding a callback function makes 5.
			int count = LuaDLL.lua_gettop(L);

			// The 4-value form calls the three-argument overload with no callback.
			if (count == 4)
			{
				ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.SmoothToValue(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5)
			{
				ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				// A Lua function at index 5 is wrapped as a ValsaTor.DelegateMethod. A
				// non-function value fails here, after the first three arguments have already been
				// checked.
				ValsaTor.DelegateMethod arg3 = (ValsaTor.DelegateMethod)ToLua.CheckDelegate<ValsaTor.DelegateMethod>(L, 5);
				obj.SmoothToValue(arg0, arg1, arg2, arg3);
				return 0;
			}
			// Any count other than 4 or 5, such as calling without the boolean, ends here with a
			// Lua error naming the method.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UISlider.SmoothToValue");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SmoothFlowValue(IntPtr L)
	{
		try
		{
			// The overload is chosen by the same rule as SmoothToValue: 4 values for the plain
			// form, 5 when a callback function is passed.
			int count = LuaDLL.lua_gettop(L);

			if (count == 4)
			{
				ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.SmoothFlowValue(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5)
			{
				ValsaTor.UISlider obj = (ValsaTor.UISlider)ToLua.CheckObject<ValsaTor.UISlider>(L, 1);
				System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				System.Single arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				// The Lua function is converted to a ValsaTor.DelegateMethod for the callback
				// overload.
				ValsaTor.DelegateMethod arg3 = (ValsaTor.DelegateMethod)ToLua.CheckDelegate<ValsaTor.DelegateMethod>(L, 5);
				obj.SmoothFlowValue(arg0, arg1, arg2, arg3);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UISlider.SmoothFlowValue");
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
			// ToObject does no type check. A wrapped value that is not a UnityEngine.Object makes
			// the cast throw, and the catch below reports it.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used here, so a destroyed object compares equal to null,
			// which a plain reference check would not do.
			bool o = arg0 == arg1;
			// Pushes one boolean, which is why the callback returns 1.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventValueChange(IntPtr L)
	{
		// o is declared outside the try so the catch can pass it, together with the nil-index
		// message, to toluaL_exception.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// The cast is unchecked. A non-UISlider object throws InvalidCastException, and a null
			// o throws NullReferenceException on member access; both are handled by the catch.
			string ret = ((ValsaTor.UISlider)o).EventValueChange;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventValueChange on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventExtraParam(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// Reads the string property and pushes it in the same way as get_EventValueChange.
			string ret = ((ValsaTor.UISlider)o).EventExtraParam;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventExtraParam on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventPointerPress(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			string ret = ((ValsaTor.UISlider)o).EventPointerPress;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPointerPress on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventPointerUp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// Reads and pushes the string in the same way as the other Event* getters.
			string ret = ((ValsaTor.UISlider)o).EventPointerUp;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPointerUp on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_limitMinValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			float ret = ((ValsaTor.UISlider)o).limitMinValue;
			// The float is widened to a Lua number, so no precision is lost in this direction.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index limitMinValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_limitMaxValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// Pushes the number in the same way as get_limitMinValue.
			float ret = ((ValsaTor.UISlider)o).limitMaxValue;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index limitMaxValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel ret = ((ValsaTor.UISlider)o).textInfo;
			// The UILabel goes back to Lua as a wrapped object through ToLua.Push, not as a copy
			// of its contents.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index textInfo on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textInfoStyle(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider.TextInfoStyle ret = ((ValsaTor.UISlider)o).textInfoStyle;
			// The nested TextInfoStyle enum is pushed through the Push overload for that value.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index textInfoStyle on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scaleInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// Pushes the float property as a Lua number.
			float ret = ((ValsaTor.UISlider)o).scaleInfo;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index scaleInfo on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useLimitValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			bool ret = ((ValsaTor.UISlider)o).useLimitValue;
			// Pushed as a real Lua boolean, so Lua conditions test it directly.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index useLimitValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// Pushes the string property in the same way as the Event* getters.
			string ret = ((ValsaTor.UISlider)o).UpdateKey;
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
			// The property is typed as UnityEngine.Object, so Lua receives it through that general
			// type.
			UnityEngine.Object ret = ((ValsaTor.UISlider)o).Target;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Target on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_value(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// value is the slider's float value, pushed as a Lua number.
			float ret = ((ValsaTor.UISlider)o).value;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rawValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// Pushed in the same way as value, and read separately from it.
			float ret = ((ValsaTor.UISlider)o).rawValue;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index rawValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_smoothValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// Pushed in the same way as value and rawValue.
			float ret = ((ValsaTor.UISlider)o).smoothValue;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index smoothValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventValueChange(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// Setters use the same unchecked cast as the getters. The new value is at stack index
			// 2, and 0 is returned because nothing is pushed.
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// CheckString requires a string at index 2 and rejects other types before anything is
			// assigned.
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventValueChange = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventValueChange on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventExtraParam(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// Takes a string at index 2 and assigns it in the same way as set_EventValueChange.
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventExtraParam = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventExtraParam on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventPointerPress(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventPointerPress = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPointerPress on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventPointerUp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// Takes a string at index 2, like the other Event* setters.
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventPointerUp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPointerUp on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_limitMinValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// The Lua number is narrowed to float before the assignment.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.limitMinValue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index limitMinValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_limitMaxValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// Narrowed to float in the same way as set_limitMinValue.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.limitMaxValue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index limitMaxValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// The new label must be a wrapped ValsaTor.UILabel, and anything else raises a Lua
			// error before the assignment.
			ValsaTor.UILabel arg0 = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 2);
			obj.textInfo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index textInfo on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textInfoStyle(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// The nested enum is checked with the non-generic CheckObject and the explicit type,
			// then unboxed by the cast.
			ValsaTor.UISlider.TextInfoStyle arg0 = (ValsaTor.UISlider.TextInfoStyle)ToLua.CheckObject(L, 2, typeof(ValsaTor.UISlider.TextInfoStyle));
			obj.textInfoStyle = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index textInfoStyle on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_scaleInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// Narrowed to float before it is stored.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.scaleInfo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index scaleInfo on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useLimitValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// Only a Lua boolean is accepted for this flag.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.useLimitValue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index useLimitValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpdateKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// Takes a string at index 2 in the same way as the other string setters.
			string arg0 = ToLua.CheckString(L, 2);
			obj.UpdateKey = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_value(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// The number is narrowed to float and assigned through the value property, so any
			// logic in that setter runs.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.value = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rawValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// The number is narrowed to float and assigned through the rawValue property.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.rawValue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index rawValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_smoothValue(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UISlider obj = (ValsaTor.UISlider)o;
			// The number is narrowed to float and assigned through the smoothValue property.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.smoothValue = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index smoothValue on a nil value");
		}
	}
}
