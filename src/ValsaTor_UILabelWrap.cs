/*
 * Exposes ValsaTor.UILabel to Lua scripts through ToLua. Register runs once per LuaState and
 * builds the class table: methods, two metamethods, and getter/setter pairs for properties and
 * fields. At run time Lua invokes the static callbacks below with the raw state pointer. Slot 1
 * holds the label (or, for the static field, whatever Lua passed) and later slots hold arguments.
 * Methods validate their argument count and types up front, while property accessors read slot 1
 * without a type check and report failures with a message naming the member. Every callback
 * catches managed exceptions and returns through toluaL_exception, so no exception crosses into
 * the native Lua runtime.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for ValsaTor.UILabel. Each static function reads its arguments from the Lua stack,
/// calls the matching label member, and pushes any result back to the script.
/// </summary>
public class ValsaTor_UILabelWrap
{
	/// <summary>
	/// Builds the Lua-side class table. All RegFunction and RegVar calls must sit between
	/// BeginClass and EndClass, because they attach to whichever class is currently open.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class for ValsaTor.UILabel and names UnityEngine.UI.Text as its base type, so
		// members not registered here are expected to come from the Text binding.
		L.BeginClass(typeof(ValsaTor.UILabel), typeof(UnityEngine.UI.Text), null);
		L.RegFunction("SetActive", SetActive);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("SetGrey", SetGrey);
		L.RegFunction("SetAlpha", SetAlpha);
		L.RegFunction("SetColor", SetColor);
		L.RegFunction("GetAnchoredPosition", GetAnchoredPosition);
		L.RegFunction("SetAnchoredPosition", SetAnchoredPosition);
		L.RegFunction("SetVerticesDirty", SetVerticesDirty);
		L.RegFunction("OnPointerClick", OnPointerClick);
		L.RegFunction("GetPreferredLineHeight", GetPreferredLineHeight);
		L.RegFunction("GetPreferredHeightWithLineCount", GetPreferredHeightWithLineCount);
		L.RegFunction("AdjustPreferredSize", AdjustPreferredSize);
		L.RegFunction("ConverFullSpaceText", ConverFullSpaceText);
		L.RegFunction("PlayTypewriter", PlayTypewriter);
		L.RegFunction("PlayTypewriterWithCallback", PlayTypewriterWithCallback);
		L.RegFunction("OnReset", OnReset);
		L.RegFunction("Refresh", Refresh);
		// Maps Lua's == operator to op_Equality below, so two Lua handles to labels compare with
		// UnityEngine.Object equality rather than by userdata identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a property name with a getter and a setter callback. A null setter, as
		// used for RawTextCount, Target, preferredHeight and preferredWidth, leaves that name
		// read-only from Lua.
		L.RegVar("ZOOM_UNDER_LINE", get_ZOOM_UNDER_LINE, set_ZOOM_UNDER_LINE);
		L.RegVar("UseLabelSprite", get_UseLabelSprite, set_UseLabelSprite);
		L.RegVar("LabelSpriteSize", get_LabelSpriteSize, set_LabelSpriteSize);
		L.RegVar("UseSpriteAnima", get_UseSpriteAnima, set_UseSpriteAnima);
		L.RegVar("SpeedPerFrame", get_SpeedPerFrame, set_SpeedPerFrame);
		L.RegVar("LabelSpriteOffset", get_LabelSpriteOffset, set_LabelSpriteOffset);
		L.RegVar("LabelSpriteCenter", get_LabelSpriteCenter, set_LabelSpriteCenter);
		L.RegVar("UseURL", get_UseURL, set_UseURL);
		L.RegVar("UseUrlUnderLine", get_UseUrlUnderLine, set_UseUrlUnderLine);
		L.RegVar("UnderLineOffY", get_UnderLineOffY, set_UnderLineOffY);
		L.RegVar("UnderLineSize", get_UnderLineSize, set_UnderLineSize);
		L.RegVar("UseOutLine", get_UseOutLine, set_UseOutLine);
		L.RegVar("OutLineColor", get_OutLineColor, set_OutLineColor);
		L.RegVar("OutLineOffset", get_OutLineOffset, set_OutLineOffset);
		L.RegVar("UseGraphicAlpha", get_UseGraphicAlpha, set_UseGraphicAlpha);
		L.RegVar("EventClickTrigger", get_EventClickTrigger, set_EventClickTrigger);
		L.RegVar("EventClickTriggerParam", get_EventClickTriggerParam, set_EventClickTriggerParam);
		L.RegVar("UsePreferredHeight", get_UsePreferredHeight, set_UsePreferredHeight);
		L.RegVar("UsePreferredWidth", get_UsePreferredWidth, set_UsePreferredWidth);
		L.RegVar("PreferredOffset", get_PreferredOffset, set_PreferredOffset);
		L.RegVar("SpeedTypewriter", get_SpeedTypewriter, set_SpeedTypewriter);
		// No setter is passed, so assigning RawTextCount from a script has no registered handler
		// here.
		L.RegVar("RawTextCount", get_RawTextCount, null);
		L.RegVar("UpdateKey", get_UpdateKey, set_UpdateKey);
		L.RegVar("Target", get_Target, null);
		// The text property is registered on this class as well, so reads and writes from Lua go
		// through the label's own text member as compiled against ValsaTor.UILabel.
		L.RegVar("text", get_text, set_text);
		L.RegVar("preferredHeight", get_preferredHeight, null);
		L.RegVar("preferredWidth", get_preferredWidth, null);
		// Closes the class; any registration after this line would no longer belong to UILabel.
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets the runtime expose this static method as a native callback. Each callback
	/// here returns the number of values it left on the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActive(IntPtr L)
	{
		try
		{
			// Requires exactly two stack values, the label and the flag. A call such as
			// label:SetActive() with no flag fails here before the label is touched.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			// luaL_checkboolean raises an error for a non-boolean value, so label:SetActive(1) is
			// rejected rather than coerced.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetActive(arg0);
			// Returning 0 tells Lua that nothing was pushed, so the script call yields no value.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			// ToVarObject accepts any Lua value and converts it to a managed object. No type is
			// enforced here, so the label's SetValue decides how to treat numbers, strings, tables
			// or nil.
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
	static int SetGrey(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetGrey(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAlpha(IntPtr L)
	{
		try
		{
			// The overload is chosen by stack size, which counts the label itself. For example,
			// label:SetAlpha(0.5) gives count 2, and label:SetAlpha(0.5, 1, true) gives count 4.
			int count = LuaDLL.lua_gettop(L);

			// Two values: the label plus one alpha, forwarded to the single-argument SetAlpha.
			if (count == 2)
			{
				ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
				float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.SetAlpha(arg0);
				return 0;
			}
			else if (count == 4)
			{
				ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
				float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.SetAlpha(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Any other count, such as three values, matches no overload and raises a Lua
				// error with this message instead of guessing which call was meant.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UILabel.SetAlpha");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetColor(IntPtr L)
	{
		try
		{
			// Same count-based dispatch as SetAlpha, except the first argument is read as a
			// UnityEngine.Color from slot 2.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
				UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
				obj.SetColor(arg0);
				return 0;
			}
			else if (count == 4)
			{
				ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
				UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
				float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				obj.SetColor(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UILabel.SetColor");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAnchoredPosition(IntPtr L)
	{
		try
		{
			// Only the label is expected. The call returns a Vector2 that ToLua.Push converts to
			// its Lua representation.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			UnityEngine.Vector2 o = obj.GetAnchoredPosition();
			ToLua.Push(L, o);
			// Returning 1 makes the pushed Vector2 the single result of the Lua call.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAnchoredPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			// The Vector2 argument in slot 2 is converted by ToVector2 before the label's position
			// is set.
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			obj.SetAnchoredPosition(arg0);
			return 0;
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
			// The call below casts the label to UnityEngine.UI.Graphic, so the compiler resolves
			// SetVerticesDirty against Graphic's declaration.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			((UnityEngine.UI.Graphic)obj).SetVerticesDirty();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPointerClick(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			// Slot 2 must hold a PointerEventData object; CheckObject raises a Lua error for any
			// other type. This lets a script forward or simulate a click it received elsewhere.
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerClick(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPreferredLineHeight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			// The float result is pushed as a Lua number, which is the one value the call returns.
			float o = obj.GetPreferredLineHeight();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPreferredHeightWithLineCount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			// The Lua number is cast to int, which truncates toward zero: 2.9 becomes 2 and -1.5
			// becomes -1 before it reaches the label.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			float o = obj.GetPreferredHeightWithLineCount(arg0);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdjustPreferredSize(IntPtr L)
	{
		try
		{
			// Takes only the label. Whatever resizing AdjustPreferredSize performs happens on the
			// C# side, and nothing is returned to Lua.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			obj.AdjustPreferredSize();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConverFullSpaceText(IntPtr L)
	{
		try
		{
			// Takes only the label and returns nothing; the conversion works on the label's own
			// state.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			obj.ConverFullSpaceText();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayTypewriter(IntPtr L)
	{
		try
		{
			// Count 1 calls the parameterless PlayTypewriter. Count 2 passes slot 2 as a float.
			// Any other count raises the error below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
				obj.PlayTypewriter();
				return 0;
			}
			else if (count == 2)
			{
				ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
				float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
				obj.PlayTypewriter(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UILabel.PlayTypewriter");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayTypewriterWithCallback(IntPtr L)
	{
		try
		{
			// Requires the label, a number and a Lua function, in that order. A missing callback
			// fails the count check, and a non-function in slot 3 fails inside CheckDelegate.
			ToLua.CheckArgsCount(L, 3);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			// The Lua function is wrapped in a ValsaTor.DelegateMethod, so the label can call
			// back into the script when it runs the delegate.
			ValsaTor.DelegateMethod arg1 = (ValsaTor.DelegateMethod)ToLua.CheckDelegate<ValsaTor.DelegateMethod>(L, 3);
			obj.PlayTypewriterWithCallback(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReset(IntPtr L)
	{
		try
		{
			// Takes only the label; OnReset is called directly and its effects are entirely on the
			// C# side.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			obj.OnReset();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Refresh(IntPtr L)
	{
		try
		{
			// Takes only the label and returns no values to Lua.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)ToLua.CheckObject<ValsaTor.UILabel>(L, 1);
			obj.Refresh();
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
			// ToObject does not check the type. If either operand is not a UnityEngine.Object, the
			// cast throws InvalidCastException, which the catch below turns into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's == operator, so a destroyed label compares equal to
			// null here even when the Lua handle still exists.
			bool o = arg0 == arg1;
			// The comparison result is pushed as a Lua boolean, the single value __eq returns.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZOOM_UNDER_LINE(IntPtr L)
	{
		try
		{
			// ZOOM_UNDER_LINE is static, so nothing is read from the stack. The getter returns the
			// same shared value whether it is reached through the class or through any label
			// instance.
			LuaDLL.lua_pushnumber(L, ValsaTor.UILabel.ZOOM_UNDER_LINE);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseLabelSprite(IntPtr L)
	{
		// o is declared outside the try so the catch can hand it to toluaL_exception. When slot 1
		// was nil, o stays null and the property read throws; the handler then receives that null
		// together with a message naming the member.
		object o = null;
		try
		{
			// Unlike the method callbacks, the accessors use ToObject plus a plain cast instead of
			// CheckObject. A wrong type surfaces as a cast exception that is routed to the same
			// catch.
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool ret = obj.UseLabelSprite;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseLabelSprite on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LabelSpriteSize(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// LabelSpriteSize is a float and is pushed as a Lua number.
			float ret = obj.LabelSpriteSize;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LabelSpriteSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseSpriteAnima(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// Same accessor pattern as UseLabelSprite: read slot 1, cast, read the member, push a
			// boolean, and return one value.
			bool ret = obj.UseSpriteAnima;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseSpriteAnima on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedPerFrame(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// SpeedPerFrame is an int and is pushed with lua_pushinteger. Its setter truncates
			// incoming numbers, so a value written as 3.7 reads back as 3.
			int ret = obj.SpeedPerFrame;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SpeedPerFrame on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LabelSpriteOffset(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// The Vector3 is a struct, so the pushed value reflects the offset at the moment of
			// the read. Changing its fields on the Lua side does not write back; a script must
			// assign the whole offset through the setter.
			UnityEngine.Vector3 ret = obj.LabelSpriteOffset;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LabelSpriteOffset on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LabelSpriteCenter(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool ret = obj.LabelSpriteCenter;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LabelSpriteCenter on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseURL(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool ret = obj.UseURL;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseURL on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseUrlUnderLine(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool ret = obj.UseUrlUnderLine;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseUrlUnderLine on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnderLineOffY(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			float ret = obj.UnderLineOffY;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UnderLineOffY on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnderLineSize(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			float ret = obj.UnderLineSize;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UnderLineSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseOutLine(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool ret = obj.UseOutLine;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseOutLine on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OutLineColor(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// OutLineColor is pushed through ToLua.Push's Color conversion and is read back in the
			// setter with ToColor, so both directions use the same Lua representation.
			UnityEngine.Color ret = obj.OutLineColor;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OutLineColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OutLineOffset(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// OutLineOffset is a Vector4 and is pushed as one value; the matching setter reads it
			// back with ToVector4.
			UnityEngine.Vector4 ret = obj.OutLineOffset;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OutLineOffset on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseGraphicAlpha(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool ret = obj.UseGraphicAlpha;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseGraphicAlpha on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventClickTrigger(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// The string field is pushed with lua_pushstring. It pairs with the setter that
			// requires a string through CheckString.
			string ret = obj.EventClickTrigger;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventClickTrigger on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventClickTriggerParam(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			string ret = obj.EventClickTriggerParam;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventClickTriggerParam on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UsePreferredHeight(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool ret = obj.UsePreferredHeight;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UsePreferredHeight on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UsePreferredWidth(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool ret = obj.UsePreferredWidth;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UsePreferredWidth on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PreferredOffset(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// PreferredOffset is a Vector2 and is pushed as a single Lua value.
			UnityEngine.Vector2 ret = obj.PreferredOffset;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PreferredOffset on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedTypewriter(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			float ret = obj.SpeedTypewriter;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SpeedTypewriter on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RawTextCount(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// Read-only from Lua: Register passes no setter for RawTextCount, so this getter is
			// its only accessor.
			int ret = obj.RawTextCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RawTextCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateKey(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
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
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// Target is pushed as a generic UnityEngine.Object, so the Lua side sees whatever
			// binding ToLua selects for the object's runtime type.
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
	static int get_text(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// This reads the label's text through the ValsaTor.UILabel-typed reference; the value
			// goes to Lua as a string.
			string ret = obj.text;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index text on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_preferredHeight(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// preferredHeight is read-only here; the value is computed on the C# side each time
			// the getter runs.
			float ret = obj.preferredHeight;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index preferredHeight on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_preferredWidth(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// preferredWidth is read-only like preferredHeight. The value is pushed as a Lua
			// number and nothing is cached.
			float ret = obj.preferredWidth;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index preferredWidth on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ZOOM_UNDER_LINE(IntPtr L)
	{
		try
		{
			// The new value is in slot 2 because Lua passes the indexed object first. Slot 1 is
			// ignored since the field is static, so one assignment changes ZOOM_UNDER_LINE for
			// every label.
			ValsaTor.UILabel.ZOOM_UNDER_LINE = (float)LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseLabelSprite(IntPtr L)
	{
		object o = null;
		try
		{
			// Setters follow the getter pattern: the target comes from slot 1 without a type check
			// and the new value from slot 2. A nil target reaches the catch with o still null.
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// luaL_checkboolean rejects non-boolean values, so label.UseLabelSprite = 1 raises an
			// error instead of being treated as true.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.UseLabelSprite = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseLabelSprite on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LabelSpriteSize(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// Lua numbers are doubles and are narrowed to float here, so very precise values lose
			// digits on assignment.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.LabelSpriteSize = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LabelSpriteSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseSpriteAnima(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.UseSpriteAnima = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseSpriteAnima on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpeedPerFrame(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// The cast truncates toward zero: assigning 3.7 stores 3, and assigning -0.5 stores 0.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SpeedPerFrame = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SpeedPerFrame on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LabelSpriteOffset(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// ToVector3 converts the Lua value in slot 2; the whole struct is replaced rather than
			// individual components.
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			obj.LabelSpriteOffset = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LabelSpriteOffset on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LabelSpriteCenter(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// LabelSpriteCenter accepts only a boolean, in the same way as the other flag setters.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.LabelSpriteCenter = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LabelSpriteCenter on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseURL(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// Assigning a non-boolean to UseURL raises a Lua error before the field changes.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.UseURL = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseURL on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseUrlUnderLine(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.UseUrlUnderLine = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseUrlUnderLine on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnderLineOffY(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// UnderLineOffY is narrowed from a Lua number to float before assignment.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.UnderLineOffY = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UnderLineOffY on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnderLineSize(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// UnderLineSize is narrowed to float, in the same way as UnderLineOffY.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.UnderLineSize = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UnderLineSize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseOutLine(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.UseOutLine = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseOutLine on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OutLineColor(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// ToColor reads slot 2 and the whole Color is replaced, mirroring the getter's push.
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.OutLineColor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OutLineColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OutLineOffset(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// ToVector4 converts slot 2; all four components are assigned together.
			UnityEngine.Vector4 arg0 = ToLua.ToVector4(L, 2);
			obj.OutLineOffset = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OutLineOffset on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UseGraphicAlpha(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.UseGraphicAlpha = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UseGraphicAlpha on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventClickTrigger(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// CheckString requires a string-compatible value in slot 2 and raises a Lua error
			// otherwise.
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventClickTrigger = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventClickTrigger on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventClickTriggerParam(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// EventClickTriggerParam uses the same string check as EventClickTrigger, so each of
			// the two click strings is validated separately.
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventClickTriggerParam = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventClickTriggerParam on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UsePreferredHeight(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.UsePreferredHeight = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UsePreferredHeight on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UsePreferredWidth(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.UsePreferredWidth = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UsePreferredWidth on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PreferredOffset(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// ToVector2 converts the offset from slot 2 before it replaces PreferredOffset.
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			obj.PreferredOffset = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PreferredOffset on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpeedTypewriter(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// SpeedTypewriter is stored as a float. It is separate from the speed argument that
			// PlayTypewriter and PlayTypewriterWithCallback accept.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.SpeedTypewriter = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SpeedTypewriter on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpdateKey(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// The new UpdateKey must pass CheckString. A failed check leaves the previous key in
			// place, because the assignment on the next line is never reached.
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
	static int set_text(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UILabel obj = (ValsaTor.UILabel)o;
			// The text assignment goes through the label's text member, so any side effects the
			// label attaches to setting text also run for Lua writes.
			string arg0 = ToLua.CheckString(L, 2);
			obj.text = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index text on a nil value");
		}
	}
}
