/*
 * Exposes the UITexture component to Lua scripts through the ToLua binding layer. Register must
 * run against a LuaState before scripts can use these names. It declares UITexture as a Lua class
 * on top of RawImage and maps each Lua method or property name to one of the static callbacks
 * below. Each callback finds the UITexture at stack index 1 and its arguments after it, then calls
 * the matching UITexture member. It pushes any result and returns how many values it pushed.
 * Exceptions are caught and turned into Lua errors instead of leaving the callback.
 */
using LuaInterface;
using System;
using UnityEngine;
using UnityEngine.UI;
using ValsaTor;

public class ValsaTor_UITextureWrap
{
	public static void Register(LuaState L)
	{
		// Passing RawImage as the base type lets the Lua class chain to RawImage's registration
		// for members not listed here.
		L.BeginClass(typeof(UITexture), typeof(RawImage), null);
		L.RegFunction("SetActive", new LuaCSFunction(ValsaTor_UITextureWrap.SetActive));
		L.RegFunction("SetGrey", new LuaCSFunction(ValsaTor_UITextureWrap.SetGrey));
		L.RegFunction("SetAlpha", new LuaCSFunction(ValsaTor_UITextureWrap.SetAlpha));
		L.RegFunction("SetColor", new LuaCSFunction(ValsaTor_UITextureWrap.SetColor));
		L.RegFunction("SetTexture", new LuaCSFunction(ValsaTor_UITextureWrap.SetTexture));
		L.RegFunction("SetLocalTexture", new LuaCSFunction(ValsaTor_UITextureWrap.SetLocalTexture));
		L.RegFunction("Clear", new LuaCSFunction(ValsaTor_UITextureWrap.Clear));
		L.RegFunction("SetValue", new LuaCSFunction(ValsaTor_UITextureWrap.SetValue));
		L.RegFunction("GetAnchoredPosition", new LuaCSFunction(ValsaTor_UITextureWrap.GetAnchoredPosition));
		L.RegFunction("SetAnchoredPosition", new LuaCSFunction(ValsaTor_UITextureWrap.SetAnchoredPosition));
		L.RegFunction("SetRect", new LuaCSFunction(ValsaTor_UITextureWrap.SetRect));
		// __eq makes Lua's == on two of these userdata values compare the underlying Unity
		// objects.
		L.RegFunction("__eq", new LuaCSFunction(ValsaTor_UITextureWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter: reading the field from Lua calls the first,
		// assigning to it calls the second.
		L.RegVar("UseUVVelocity", new LuaCSFunction(ValsaTor_UITextureWrap.get_UseUVVelocity), new LuaCSFunction(ValsaTor_UITextureWrap.set_UseUVVelocity));
		L.RegVar("IngoreTimeScale", new LuaCSFunction(ValsaTor_UITextureWrap.get_IngoreTimeScale), new LuaCSFunction(ValsaTor_UITextureWrap.set_IngoreTimeScale));
		L.RegVar("UVVelocity", new LuaCSFunction(ValsaTor_UITextureWrap.get_UVVelocity), new LuaCSFunction(ValsaTor_UITextureWrap.set_UVVelocity));
		L.RegVar("autoNativeSize", new LuaCSFunction(ValsaTor_UITextureWrap.get_autoNativeSize), new LuaCSFunction(ValsaTor_UITextureWrap.set_autoNativeSize));
		L.RegVar("UpdateKey", new LuaCSFunction(ValsaTor_UITextureWrap.get_UpdateKey), new LuaCSFunction(ValsaTor_UITextureWrap.set_UpdateKey));
		// Target has a null setter, so Lua can read this field but cannot assign it.
		L.RegVar("Target", new LuaCSFunction(ValsaTor_UITextureWrap.get_Target), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetActive(IntPtr L)
	{
		int result;
		try
		{
			// With colon syntax, tex:SetActive(true) puts the texture and the flag on the stack,
			// so exactly two values are required. Any other count fails before the texture is
			// touched.
			ToLua.CheckArgsCount(L, 2);
			UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
			bool active = LuaDLL.luaL_checkboolean(L, 2);
			uITexture.SetActive(active);
			result = 0;
		}
		catch (Exception e)
		{
			// The exception is turned into a Lua error, and that value is returned to Lua so the
			// C# exception does not leave the callback.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGrey(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
			bool isGrey = LuaDLL.luaL_checkboolean(L, 2);
			uITexture.SetGrey(isGrey);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAlpha(IntPtr L)
	{
		int result;
		try
		{
			// The overload is chosen by stack size. tex:SetAlpha(0.5) leaves 2 values and uses the
			// one-argument form. tex:SetAlpha(0.5, 0.3, true) leaves 4 values and passes alpha,
			// time and the time-scale flag. A count of 3, for example when the flag is left out,
			// reaches the error branch.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
				// luaL_checknumber yields a double, which is narrowed to float here. A non-number
				// argument raises a Lua error.
				float alpha = (float)LuaDLL.luaL_checknumber(L, 2);
				uITexture.SetAlpha(alpha);
				result = 0;
			}
			else if (num == 4)
			{
				UITexture uITexture2 = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
				float alpha2 = (float)LuaDLL.luaL_checknumber(L, 2);
				float time = (float)LuaDLL.luaL_checknumber(L, 3);
				bool ingoreTimeScale = LuaDLL.luaL_checkboolean(L, 4);
				uITexture2.SetAlpha(alpha2, time, ingoreTimeScale);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UITexture.SetAlpha");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetColor(IntPtr L)
	{
		int result;
		try
		{
			// The dispatch by stack size works as in SetAlpha, with a Color at index 2 in place of
			// the alpha number.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
				Color color = ToLua.ToColor(L, 2);
				uITexture.SetColor(color);
				result = 0;
			}
			else if (num == 4)
			{
				UITexture uITexture2 = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
				Color color2 = ToLua.ToColor(L, 2);
				float time = (float)LuaDLL.luaL_checknumber(L, 3);
				bool ingoreTimeScale = LuaDLL.luaL_checkboolean(L, 4);
				uITexture2.SetColor(color2, time, ingoreTimeScale);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UITexture.SetColor");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTexture(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
			// The string at index 2 is passed unchanged to UITexture.SetTexture.
			string path = ToLua.CheckString(L, 2);
			uITexture.SetTexture(path);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLocalTexture(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
			string val = ToLua.CheckString(L, 2);
			uITexture.SetLocalTexture(val);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		int result;
		try
		{
			// One value (the texture alone) calls Clear() with no argument. Two values pass the
			// boolean at index 2 as destroy.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
				uITexture.Clear();
				result = 0;
			}
			else if (num == 2)
			{
				UITexture uITexture2 = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
				bool destroy = LuaDLL.luaL_checkboolean(L, 2);
				uITexture2.Clear(destroy);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UITexture.Clear");
			}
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
			UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
			// ToVarObject converts whatever Lua value is at index 2 into a C# object without a
			// type check. How the value is interpreted is left to UITexture.SetValue.
			object value = ToLua.ToVarObject(L, 2);
			uITexture.SetValue(value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAnchoredPosition(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
			Vector2 anchoredPosition = uITexture.GetAnchoredPosition();
			ToLua.Push(L, anchoredPosition);
			// One Vector2 was pushed, so one result is reported to Lua.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnchoredPosition(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
			Vector2 v = ToLua.ToVector2(L, 2);
			uITexture.SetAnchoredPosition(v);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetRect(IntPtr L)
	{
		int result;
		try
		{
			// Five values are expected: the texture, then w, h, u and v. Each of the four numbers
			// is narrowed from double to float.
			ToLua.CheckArgsCount(L, 5);
			UITexture uITexture = (UITexture)ToLua.CheckObject<UITexture>(L, 1);
			float w = (float)LuaDLL.luaL_checknumber(L, 2);
			float h = (float)LuaDLL.luaL_checknumber(L, 3);
			float u = (float)LuaDLL.luaL_checknumber(L, 4);
			float v = (float)LuaDLL.luaL_checknumber(L, 5);
			uITexture.SetRect(w, h, u, v);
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
			// ToObject reads both sides without a type check. If either value is not a
			// UnityEngine.Object, the cast throws and the catch turns that into a Lua error.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so Unity's overloaded == applies.
			// Under it, a destroyed object compares equal to null.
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
	private static int get_UseUVVelocity(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it on; it stays null if reading
		// index 1 fails.
		object obj = null;
		int result;
		try
		{
			// ToObject does not check the type. A nil or mismatched receiver makes the cast or the
			// property read throw, and the catch reports it with the property-specific message.
			obj = ToLua.ToObject(L, 1);
			bool useUVVelocity = ((UITexture)obj).UseUVVelocity;
			LuaDLL.lua_pushboolean(L, useUVVelocity);
			// Each getter pushes exactly one value and reports one result.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index UseUVVelocity on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IngoreTimeScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			bool ingoreTimeScale = ((UITexture)obj).IngoreTimeScale;
			LuaDLL.lua_pushboolean(L, ingoreTimeScale);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IngoreTimeScale on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UVVelocity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// ToLua.Push sends the Vector2 to Lua as a single value.
			Vector2 uVVelocity = ((UITexture)obj).UVVelocity;
			ToLua.Push(L, uVVelocity);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index UVVelocity on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_autoNativeSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			bool autoNativeSize = ((UITexture)obj).autoNativeSize;
			LuaDLL.lua_pushboolean(L, autoNativeSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoNativeSize on a nil value");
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
			string updateKey = ((UITexture)obj).UpdateKey;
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
			UnityEngine.Object target = ((UITexture)obj).Target;
			// The Target object is pushed as a single value for Lua.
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
	private static int set_UseUVVelocity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UITexture uITexture = (UITexture)obj;
			// In a setter the new value sits at index 2; index 1 holds the object being assigned
			// into.
			bool useUVVelocity = LuaDLL.luaL_checkboolean(L, 2);
			uITexture.UseUVVelocity = useUVVelocity;
			// Setters push nothing, so they report zero results.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index UseUVVelocity on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IngoreTimeScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UITexture uITexture = (UITexture)obj;
			bool ingoreTimeScale = LuaDLL.luaL_checkboolean(L, 2);
			uITexture.IngoreTimeScale = ingoreTimeScale;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IngoreTimeScale on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UVVelocity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UITexture uITexture = (UITexture)obj;
			// ToVector2 reads the Lua value at index 2 as a Vector2 before it is assigned.
			Vector2 uVVelocity = ToLua.ToVector2(L, 2);
			uITexture.UVVelocity = uVVelocity;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index UVVelocity on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_autoNativeSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UITexture uITexture = (UITexture)obj;
			bool autoNativeSize = LuaDLL.luaL_checkboolean(L, 2);
			uITexture.autoNativeSize = autoNativeSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoNativeSize on a nil value");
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
			UITexture uITexture = (UITexture)obj;
			// CheckString validates index 2 before UpdateKey is assigned.
			string updateKey = ToLua.CheckString(L, 2);
			uITexture.UpdateKey = updateKey;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index UpdateKey on a nil value");
		}
		return result;
	}
}
