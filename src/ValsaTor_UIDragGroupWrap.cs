/// <summary>
/// Lua binding for ValsaTor.UIDragGroup. Each static callback reads its arguments from the Lua
/// stack, with the group at position 1 for colon-style calls.
/// </summary>
public class ValsaTor_UIDragGroupWrap
{
	/// <summary>
	/// Registers the group's Lua class with MonoBehaviour as its base type, so members not listed
	/// here are looked up through the base binding. Each string passed to RegFunction or RegVar is
	/// the name Lua code uses. All registrations must sit between BeginClass and EndClass, which
	/// closes the class table.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.UIDragGroup), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetActive", new LuaInterface.LuaCSFunction(SetActive));
		L.RegFunction("SetValue", new LuaInterface.LuaCSFunction(SetValue));
		L.RegFunction("Add", new LuaInterface.LuaCSFunction(Add));
		L.RegFunction("Remove", new LuaInterface.LuaCSFunction(Remove));
		L.RegFunction("UpdateCollision", new LuaInterface.LuaCSFunction(UpdateCollision));
		L.RegFunction("OnReset", new LuaInterface.LuaCSFunction(OnReset));
		// __eq and __tostring are metamethods, so Lua's == and tostring() on a wrapped group run
		// these callbacks instead of comparing or printing the raw userdata.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("EventDragTrigger", new LuaInterface.LuaCSFunction(get_EventDragTrigger), new LuaInterface.LuaCSFunction(set_EventDragTrigger));
		L.RegVar("ListUIDrag", new LuaInterface.LuaCSFunction(get_ListUIDrag), new LuaInterface.LuaCSFunction(set_ListUIDrag));
		L.RegVar("UpdateKey", new LuaInterface.LuaCSFunction(get_UpdateKey), new LuaInterface.LuaCSFunction(set_UpdateKey));
		// Target is registered with a null setter, so Lua can read it but any assignment to it has
		// no C# handler here.
		L.RegVar("Target", new LuaInterface.LuaCSFunction(get_Target), null);
		L.EndClass();
	}

	/// <summary>
	/// Expects exactly the group and a boolean. Any other argument count, or a non-boolean second
	/// argument, raises a Lua error before SetActive runs. It returns 0 because nothing is pushed
	/// back to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetActive(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIDragGroup>(L, 1);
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
	/// The second argument goes through ToVarObject, so any Lua value is accepted and handed to the
	/// group's SetValue as a plain object. Only the argument count and the receiver's type are
	/// checked here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIDragGroup>(L, 1);
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.SetValue(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Add and Remove have the same shape: the group, then a drag, both type-checked with
	/// CheckObject. They push nothing and return 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIDragGroup>(L, 1);
			ValsaTor.UIDrag arg0 = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 2);
			obj.Add(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Remove(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIDragGroup>(L, 1);
			ValsaTor.UIDrag arg0 = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 2);
			obj.Remove(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Chooses between two UpdateCollision overloads by the value in the third stack slot, since
	/// lua_gettop counts the receiver too. For example, group:UpdateCollision(drag, Vector2(3, 4))
	/// leaves 3 values with a Vector2 at position 3 and takes the first branch. A PointerEventData
	/// in that slot takes the second branch instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateCollision(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Vector2 is tested before PointerEventData, so a value that passes the first test
			// never reaches the second branch.
			if (count == 3 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.Vector2>(L, 3))
			{
				ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIDragGroup>(L, 1);
				ValsaTor.UIDrag arg0 = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 2);
				UnityEngine.Vector2 arg1 = LuaInterface.ToLua.ToVector2(L, 3);
				obj.UpdateCollision(arg0, arg1);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<UnityEngine.EventSystems.PointerEventData>(L, 3))
			{
				ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIDragGroup>(L, 1);
				ValsaTor.UIDrag arg0 = (ValsaTor.UIDrag)LuaInterface.ToLua.CheckObject<ValsaTor.UIDrag>(L, 2);
				// Uses the unchecked ToObject because CheckTypes has already confirmed the slot
				// holds a PointerEventData.
				UnityEngine.EventSystems.PointerEventData arg1 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.ToObject(L, 3);
				obj.UpdateCollision(arg0, arg1);
				return 0;
			}
			// Reached when the count is not 3, or the third value is of neither type, for example
			// a call passing only the drag. It raises a Lua error that names the method.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UIDragGroup.UpdateCollision");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnReset(System.IntPtr L)
	{
		try
		{
			// OnReset takes only the receiver; passing any extra argument is a count error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIDragGroup>(L, 1);
			obj.OnReset();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs Lua's == for two wrapped values. Both are cast to UnityEngine.Object, so the
	/// comparison uses Unity's overloaded operator, under which a destroyed object compares equal
	/// to null. A value of another type fails the cast and becomes a Lua error. It pushes one
	/// boolean and returns 1.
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
	/// Each field getter declares o outside the try so the catch can pass the receiver, along with
	/// a message about indexing a nil value, to toluaL_exception. No argument-count check is made
	/// in these accessors.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EventDragTrigger(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null receiver, or one that is not a UIDragGroup, throws here and is reported
			// through the catch.
			string ret = ((ValsaTor.UIDragGroup)o).EventDragTrigger;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EventDragTrigger on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ListUIDrag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// The list is pushed as a wrapped C# object, not converted to a Lua table, so Lua code
			// indexes it with the list's own members.
			System.Collections.Generic.List<ValsaTor.UIDrag> ret = ((ValsaTor.UIDragGroup)o).ListUIDrag;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ListUIDrag on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_UpdateKey(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			string ret = ((ValsaTor.UIDragGroup)o).UpdateKey;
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
			// Target is typed as UnityEngine.Object and pushed through the general Push rather
			// than a string or number push.
			UnityEngine.Object ret = ((ValsaTor.UIDragGroup)o).Target;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Target on a nil value");
		}
	}

	/// <summary>
	/// Each setter reads the receiver at position 1 and the new value at position 2. It assigns
	/// only after both reads succeed, so a failed read leaves the field unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_EventDragTrigger(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.EventDragTrigger = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index EventDragTrigger on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ListUIDrag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)o;
			// The new value must be a List<UIDrag>; CheckObject with the explicit type raises an
			// error for anything else before the group is touched.
			System.Collections.Generic.List<ValsaTor.UIDrag> arg0 = (System.Collections.Generic.List<ValsaTor.UIDrag>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<ValsaTor.UIDrag>));
			obj.ListUIDrag = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ListUIDrag on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_UpdateKey(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIDragGroup obj = (ValsaTor.UIDragGroup)o;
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
