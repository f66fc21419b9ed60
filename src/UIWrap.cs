/*
 * Exposes three UI component types to Lua scripts through the ToLua binding layer. Each wrapper
 * class has a Register method that opens a Lua class table for its component, binds methods, the
 * equality and string metamethods and properties to static callbacks, and then closes the table.
 * Each callback receives the raw Lua state and reads its operands from the stack starting at slot
 * 1. It calls the matching C# member, pushes any result and returns how many values it pushed.
 * Exceptions inside a callback are caught and turned into Lua errors instead of propagating across
 * the native boundary.
 */
using System;
using LuaInterface;

public class ValsaTor_UIInputFieldWrap
{
	/// <summary>
	/// BeginClass and EndClass must bracket every RegFunction and RegVar call. The second
	/// BeginClass argument names the base type whose Lua class this one inherits from, so
	/// InputField members not listed here can still be reached through it.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.UIInputField), typeof(UnityEngine.UI.InputField));
		L.RegFunction("SetActive", SetActive);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("__eq", op_Equality);
		// __tostring reuses the library's shared ToLua.op_ToString rather than a callback of its
		// own.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("EventValueChange", get_EventValueChange, set_EventValueChange);
		L.RegVar("maxCharCount", get_maxCharCount, set_maxCharCount);
		L.RegVar("UpdateKey", get_UpdateKey, set_UpdateKey);
		// Passing null as the setter leaves Target without a setter, so Lua can read it but not
		// assign it.
		L.RegVar("Target", get_Target, null);
		L.EndClass();
	}

    /// <summary>
    /// The attribute lets this static method be handed to native Lua as a callback under
    /// ahead-of-time compilation. The returned int is the number of values pushed, which is zero
    /// here because SetActive returns nothing.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required: the receiver, supplied by Lua colon syntax as
			// in input:SetActive(true), and the flag. One or three values fail before the object
			// is touched.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject rejects a slot-1 value that is not a UIInputField, so a wrong receiver
			// raises an error instead of reaching the cast.
			ValsaTor.UIInputField obj = (ValsaTor.UIInputField)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIInputField));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetActive(arg0);
			return 0;
		}
		catch(Exception e)
		{
			// Converting the exception to a Lua error here keeps managed exceptions from unwinding
			// through native Lua call frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIInputField obj = (ValsaTor.UIInputField)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIInputField));
			// ToVarObject converts whatever Lua value sits in slot 2 into an object without a
			// target type, so SetValue itself decides which kinds it accepts.
			System.Object arg0 = ToLua.ToVarObject(L, 2);
			obj.SetValue(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a Lua value that is not a UnityEngine.Object makes
			// this cast throw, and the catch reports that as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is Unity's overloaded equality: two references to the same object compare
			// equal, and a destroyed object compares equal to a null one.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EventValueChange(IntPtr L)
	{
		// o is declared outside the try so the catch can pass whatever was read from slot 1,
		// together with the nil-index message, to the error conversion.
		object o = null;
		try
		{
			// Getters use ToObject with a direct cast instead of CheckObject. A nil receiver
			// leaves obj null, so the property access throws and the catch reports it with the
			// message below.
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIInputField obj = (ValsaTor.UIInputField)o;
			string ret = obj.EventValueChange;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventValueChange on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_maxCharCount(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIInputField obj = (ValsaTor.UIInputField)o;
			// The int is pushed as a Lua integer, and the return of 1 tells Lua one value is on
			// the stack.
			int ret = obj.maxCharCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index maxCharCount on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UpdateKey(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIInputField obj = (ValsaTor.UIInputField)o;
			string ret = obj.UpdateKey;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Target(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIInputField obj = (ValsaTor.UIInputField)o;
			// Target is typed only as UnityEngine.Object, so it goes through the general
			// ToLua.Push rather than a type-specific push.
			UnityEngine.Object ret = obj.Target;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Target on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EventValueChange(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIInputField obj = (ValsaTor.UIInputField)o;
			// The string is read before the assignment, so a bad slot-2 argument leaves
			// EventValueChange unchanged.
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventValueChange = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventValueChange on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxCharCount(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIInputField obj = (ValsaTor.UIInputField)o;
			// luaL_checknumber yields a double, and the cast truncates toward zero: 12.9 becomes
			// 12 and -3.7 becomes -3. In C#, values outside the int range give an unspecified
			// result in this unchecked conversion.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.maxCharCount = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index maxCharCount on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UpdateKey(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIInputField obj = (ValsaTor.UIInputField)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.UpdateKey = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}
}

public class ValsaTor_UIItemWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// UIItem inherits through UIUpdateGroup. It registers no properties, only three methods
		// and the two metamethods.
		L.BeginClass(typeof(ValsaTor.UIItem), typeof(ValsaTor.UIUpdateGroup));
		L.RegFunction("SetGrey", SetGrey);
		L.RegFunction("SetAlpha", SetAlpha);
		L.RegFunction("SetColor", SetColor);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetGrey(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIItem obj = (ValsaTor.UIItem)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIItem));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetGrey(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetAlpha(IntPtr L)
	{
		try
		{
			// The overload is chosen by how many values are on the stack, receiver included.
			// item:SetAlpha(0.5) gives 2 and selects the one-argument form, while
			// item:SetAlpha(0.5, 0.2, true) gives 4 and selects the three-argument form.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				ValsaTor.UIItem obj = (ValsaTor.UIItem)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIItem));
				float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetAlpha(arg0);
				return 0;
			}
			else if (count == 4)
			{
				ValsaTor.UIItem obj = (ValsaTor.UIItem)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIItem));
				float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				// The extra arguments are read in stack order, so the caller must pass number,
				// number, boolean in exactly that sequence.
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.SetAlpha(arg0, arg1, arg2);
				return 0;
			}
			// Any other count, such as 3 from item:SetAlpha(0.5, 0.2), ends here with a Lua error
			// naming the method.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UIItem.SetAlpha");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetColor(IntPtr L)
	{
		try
		{
			// The same count-based dispatch as SetAlpha applies. Slot 2 is read with ToColor in
			// both forms, so the colour always comes first.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				ValsaTor.UIItem obj = (ValsaTor.UIItem)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIItem));
				UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
				obj.SetColor(arg0);
				return 0;
			}
			else if (count == 4)
			{
				ValsaTor.UIItem obj = (ValsaTor.UIItem)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIItem));
				UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
				float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				// Slots 3 and 4 must hold a number and then a boolean; a swapped order fails the
				// check on slot 3.
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.SetColor(arg0, arg1, arg2);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UIItem.SetColor");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

public class ValsaTor_UIJoystickWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// UIJoystick inherits through Image. background and thumb are exposed as writable
		// properties alongside the drag settings, while Target is again read-only.
		L.BeginClass(typeof(ValsaTor.UIJoystick), typeof(UnityEngine.UI.Image));
		L.RegFunction("SetActive", SetActive);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("SetJoystickChangeCallback", SetJoystickChangeCallback);
		L.RegFunction("OnBeginDrag", OnBeginDrag);
		L.RegFunction("OnPointerDown", OnPointerDown);
		L.RegFunction("OnPointerUp", OnPointerUp);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("background", get_background, set_background);
		L.RegVar("thumb", get_thumb, set_thumb);
		L.RegVar("AutoBack", get_AutoBack, set_AutoBack);
		L.RegVar("DragDistance", get_DragDistance, set_DragDistance);
		L.RegVar("UpdateKey", get_UpdateKey, set_UpdateKey);
		L.RegVar("Target", get_Target, null);
		L.EndClass();
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIJoystick));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetActive(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIJoystick));
			System.Object arg0 = ToLua.ToVarObject(L, 2);
			obj.SetValue(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetJoystickChangeCallback(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIJoystick));
			// CheckDelegate turns the Lua function in slot 2 into a DelegateVector2Method, so the
			// joystick holds a C# delegate that runs Lua code when invoked.
			ValsaTor.DelegateVector2Method arg0 = (ValsaTor.DelegateVector2Method)ToLua.CheckDelegate<ValsaTor.DelegateVector2Method>(L, 2);
			obj.SetJoystickChangeCallback(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnBeginDrag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIJoystick));
			// Each pointer callback requires a PointerEventData object in slot 2, checked by type
			// before the joystick method runs.
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnBeginDrag(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerDown(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIJoystick));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnPointerDown(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerUp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)ToLua.CheckObject(L, 1, typeof(ValsaTor.UIJoystick));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnPointerUp(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is the same Unity equality as the other wrappers, so a destroyed joystick
			// compares equal to a null reference.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_background(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			ValsaTor.UISprite ret = obj.background;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index background on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_thumb(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			ValsaTor.UISprite ret = obj.thumb;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index thumb on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoBack(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			// The bool is pushed as a Lua boolean, so Lua sees true or false rather than a number.
			bool ret = obj.AutoBack;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AutoBack on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DragDistance(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			float ret = obj.DragDistance;
			// The float is widened to a double for Lua's number type, so a stored 0.1f arrives in
			// Lua as about 0.100000001490116.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DragDistance on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UpdateKey(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			string ret = obj.UpdateKey;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Target(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			UnityEngine.Object ret = obj.Target;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Target on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_background(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			// CheckObject enforces a UISprite in slot 2 before the assignment, so a wrong type
			// leaves background unchanged.
			ValsaTor.UISprite arg0 = (ValsaTor.UISprite)ToLua.CheckObject(L, 2, typeof(ValsaTor.UISprite));
			obj.background = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index background on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_thumb(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			// thumb follows the same rule as background: a slot-2 value of any other type is
			// rejected before assignment.
			ValsaTor.UISprite arg0 = (ValsaTor.UISprite)ToLua.CheckObject(L, 2, typeof(ValsaTor.UISprite));
			obj.thumb = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index thumb on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_AutoBack(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.AutoBack = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AutoBack on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_DragDistance(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			// The double from Lua is narrowed to float, so precision beyond about seven
			// significant digits is lost. For example, 1.23456789 is stored as roughly 1.2345679.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.DragDistance = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DragDistance on a nil value");
		}
	}

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UpdateKey(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIJoystick obj = (ValsaTor.UIJoystick)o;
			// As in the input field wrapper, the string is read first and then assigned, so an
			// error on slot 2 leaves UpdateKey as it was.
			string arg0 = ToLua.CheckString(L, 2);
			obj.UpdateKey = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}
}
