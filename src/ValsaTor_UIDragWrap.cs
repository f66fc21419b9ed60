/// <summary>
/// Lua binding for ValsaTor.UIDrag. It follows the group wrapper's rules: receiver at position 1,
/// each return value is the count pushed, and exceptions become Lua errors.
/// </summary>
public class ValsaTor_UIDragWrap
{
	/// <summary>
	/// Registers UIDrag with UnityEngine.UI.Image as its base type, so Image members not listed
	/// here stay reachable from Lua through the base binding. Every property below has both a
	/// getter and a setter except Target, whose setter is null.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.UIDrag), typeof(UnityEngine.UI.Image), null);
		L.RegFunction("SetActive", new LuaInterface.LuaCSFunction(SetActive));
		L.RegFunction("SetValue", new LuaInterface.LuaCSFunction(SetValue));
		L.RegFunction("SetParam", new LuaInterface.LuaCSFunction(SetParam));
		L.RegFunction("SetSprite", new LuaInterface.LuaCSFunction(SetSprite));
		L.RegFunction("SetDragGroup", new LuaInterface.LuaCSFunction(SetDragGroup));
		L.RegFunction("OnPointerDown", new LuaInterface.LuaCSFunction(OnPointerDown));
		L.RegFunction("OnPointerUp", new LuaInterface.LuaCSFunction(OnPointerUp));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// current is a static member. Its getter and setter never read or check a receiver, unlike
		// every other property registered here.
		L.RegVar("current", new LuaInterface.LuaCSFunction(get_current), new LuaInterface.LuaCSFunction(set_current));
		L.RegVar("autoNativeSize", new LuaInterface.LuaCSFunction(get_autoNativeSize), new LuaInterface.LuaCSFunction(set_autoNativeSize));
		L.RegVar("DragZoom", new LuaInterface.LuaCSFunction(get_DragZoom), new LuaInterface.LuaCSFunction(set_DragZoom));
		L.RegVar("Active", new LuaInterface.LuaCSFunction(get_Active), new LuaInterface.LuaCSFunction(set_Active));
		L.RegVar("AutoBack", new LuaInterface.LuaCSFunction(get_AutoBack), new LuaInterface.LuaCSFunction(set_AutoBack));
		L.RegVar("EventPressDown", new LuaInterface.LuaCSFunction(get_EventPressDown), new LuaInterface.LuaCSFunction(set_EventPressDown));
		L.RegVar("EventPressUp", new LuaInterface.LuaCSFunction(get_EventPressUp), new LuaInterface.LuaCSFunction(set_EventPressUp));
		L.RegVar("Param", new LuaInterface.LuaCSFunction(get_Param), new LuaInterface.LuaCSFunction(set_Param));
		L.RegVar("UpdateKey", new LuaInterface.LuaCSFunction(get_UpdateKey), new LuaInterface.LuaCSFunction(set_UpdateKey));
		L.RegVar("Target", new LuaInterface.LuaCSFunction(get_Target), null);
		L.EndClass();
	}

	/// <summary>
	/// Same rules as the group's SetActive: exactly two arguments, the drag then a boolean, and
	/// nothing is returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetActive(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetActive(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// SetValue and SetParam each pass any Lua value through ToVarObject, so numbers, strings,
	/// tables and wrapped objects all reach the drag as object. Only the argument count and the
	/// receiver are validated.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 1);
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.SetValue(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetParam(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 1);
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.SetParam(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// SetSprite reads position 2 with CheckString and passes the resulting string unchanged to the
	/// drag's SetSprite.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetSprite(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetSprite(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Links this drag to a group. The argument must be a UIDragGroup, or a Lua error is raised
	/// before SetDragGroup runs. The group binding's Add takes the same two objects in the opposite
	/// order: group first, then drag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetDragGroup(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 1);
			ValsaTor.UIDragGroup arg0 = (ValsaTor.UIDragGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIDragGroup>(L, 2);
			obj.SetDragGroup(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lets Lua code forward a pointer-down event to the drag. The second argument must be a
	/// wrapped PointerEventData. There is a single overload, so unlike the group's UpdateCollision
	/// there is no type dispatch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerDown(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerDown(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape and checks as OnPointerDown, forwarding the event data to OnPointerUp instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnPointerUp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 1);
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			obj.OnPointerUp(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Shares the group binding's equality rules. Both operands are cast to UnityEngine.Object and
	/// compared with Unity's operator, so two references to the same drag compare true, and a
	/// non-UnityEngine.Object operand becomes a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads no stack slots and pushes the static current value. It returns 1 whatever that value
	/// is.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_current(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, ValsaTor.UIDrag.current);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance getters keep the receiver in o outside the try, so a nil or mistyped receiver is
	/// reported through toluaL_exception together with the nil-index message.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_autoNativeSize(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			bool ret = ((ValsaTor.UIDrag)o).autoNativeSize;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index autoNativeSize on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DragZoom(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// DragZoom is a float pushed as a Lua number. Widening to double is exact, so 1.5f
			// reads back as 1.5.
			float ret = ((ValsaTor.UIDrag)o).DragZoom;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index DragZoom on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Active(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			bool ret = ((ValsaTor.UIDrag)o).Active;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Active on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AutoBack(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			bool ret = ((ValsaTor.UIDrag)o).AutoBack;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index AutoBack on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EventPressDown(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			string ret = ((ValsaTor.UIDrag)o).EventPressDown;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPressDown on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EventPressUp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			string ret = ((ValsaTor.UIDrag)o).EventPressUp;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPressUp on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Param(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// Param is read as a string here even though SetParam accepts any value. This getter
			// reads only the Param member and never calls SetParam.
			string ret = ((ValsaTor.UIDrag)o).Param;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Param on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_UpdateKey(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			string ret = ((ValsaTor.UIDrag)o).UpdateKey;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Target(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object ret = ((ValsaTor.UIDrag)o).Target;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Target on a nil value");
		}
	}

	/// <summary>
	/// Reads the new value from position 2 and ignores position 1, since the property is static.
	/// The value must be a UIDrag, checked by CheckObject, or a Lua error is raised and current
	/// keeps its old value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_current(System.IntPtr L)
	{
		try
		{
			ValsaTor.UIDrag.current = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_autoNativeSize(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Instance setters store the receiver in o before the cast. A nil receiver therefore
			// fails at the cast or the assignment and reaches the catch with the nil-index
			// message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)o;
			// luaL_checkboolean requires a Lua boolean at position 2 before the assignment runs.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.autoNativeSize = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index autoNativeSize on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DragZoom(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)o;
			// luaL_checknumber returns a double, which is narrowed to float. Assigning 0.1 stores
			// 0.100000001490116, and the getter returns that value rather than 0.1.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.DragZoom = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index DragZoom on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Active(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// Assigning Active here goes straight to the member and does not call the registered
			// SetActive method, even though both take a boolean.
			obj.Active = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Active on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_AutoBack(System.IntPtr L)
	{
		object o = null;

		try
		{
			// AutoBack follows the same pattern: receiver at 1, boolean at 2, nothing returned.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.AutoBack = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index AutoBack on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_EventPressDown(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)o;
			// The press-event setters and the UpdateKey setter all read position 2 with
			// CheckString before assigning.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.EventPressDown = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPressDown on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_EventPressUp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.EventPressUp = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EventPressUp on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Param(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)o;
			// Unlike SetParam, which accepts any value through ToVarObject, this property setter
			// requires CheckString to succeed at position 2.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Param = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Param on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_UpdateKey(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDrag obj = (ValsaTor.UIDrag)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.UpdateKey = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}
}
