/*
 * Exposes ValsaTor.UIView to Lua in the same pattern. Register names each callback; method
 * callbacks check argument count and types before calling the view; property callbacks read or
 * write ViewType, CloseDelay and ListContents on the instance fetched from slot 1. Values are
 * converted at the boundary: the view type as an integer from GetViewType or as the enum through
 * ViewType, the delay as a Lua number narrowed to float, and the contents as an array. Errors in
 * any callback are caught and returned as Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;


/// <summary>
/// Lua binding for ValsaTor.UIView. It is registered with UIUpdateGroup as its base, so tolua
/// looks up members not listed here in that type's binding.
/// </summary>
public class ValsaTor_UIViewWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.UIView), typeof(ValsaTor.UIUpdateGroup));
		L.RegFunction("SetViewToTop", new LuaCSFunction(SetViewToTop));
		L.RegFunction("SetViewToBottom", new LuaCSFunction(SetViewToBottom));
		L.RegFunction("GetViewType", new LuaCSFunction(GetViewType));
		L.RegFunction("InvokeShowEvent", new LuaCSFunction(InvokeShowEvent));
		L.RegFunction("Show", new LuaCSFunction(Show));
		L.RegFunction("Close", new LuaCSFunction(Close));
		L.RegFunction("Hide", new LuaCSFunction(Hide));
		L.RegFunction("ShowContent", new LuaCSFunction(ShowContent));
		L.RegFunction("CloseContent", new LuaCSFunction(CloseContent));
		// __eq makes Lua's == call op_Equality when two views are compared.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("ViewType", new LuaCSFunction(get_ViewType), new LuaCSFunction(set_ViewType));
		L.RegVar("CloseDelay", new LuaCSFunction(get_CloseDelay), new LuaCSFunction(set_CloseDelay));
		L.RegVar("ListContents", new LuaCSFunction(get_ListContents), new LuaCSFunction(set_ListContents));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetViewToTop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)ToLua.CheckObject<ValsaTor.UIView>(L, 1);
			obj.SetViewToTop();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetViewToBottom(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)ToLua.CheckObject<ValsaTor.UIView>(L, 1);
			obj.SetViewToBottom();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetViewType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)ToLua.CheckObject<ValsaTor.UIView>(L, 1);
			// GetViewType returns an int, pushed as a Lua integer; the ViewType property returns
			// the enum instead.
			int o = obj.GetViewType();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InvokeShowEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)ToLua.CheckObject<ValsaTor.UIView>(L, 1);
			obj.InvokeShowEvent();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)ToLua.CheckObject<ValsaTor.UIView>(L, 1);
			obj.Show();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)ToLua.CheckObject<ValsaTor.UIView>(L, 1);
			obj.Close();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Hide(IntPtr L)
	{
		try
		{
			// Two arguments: the view and the flag, which luaL_checkboolean requires to be a
			// boolean.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIView obj = (ValsaTor.UIView)ToLua.CheckObject<ValsaTor.UIView>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.Hide(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowContent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIView obj = (ValsaTor.UIView)ToLua.CheckObject<ValsaTor.UIView>(L, 1);
			// The content is named by the string in slot 2, checked by CheckString.
			string arg0 = ToLua.CheckString(L, 2);
			obj.ShowContent(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseContent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIView obj = (ValsaTor.UIView)ToLua.CheckObject<ValsaTor.UIView>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.CloseContent(arg0);
			return 0;
		}
		catch(Exception e)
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
			// Both operands are cast to UnityEngine.Object without a type check, so comparing with
			// a non-Unity object throws an InvalidCastException that becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == applies here: it compares identity and treats destroyed
			// objects as null, so two destroyed views compare equal.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ViewType(IntPtr L)
	{
		object o = null;

		try
		{
			// The view is fetched with ToObject and cast, so a non-UIView self throws and is
			// reported with the ViewType nil-index message.
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)o;
			ValsaTor.UIView.UIViewType ret = obj.ViewType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ViewType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CloseDelay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)o;
			float ret = obj.CloseDelay;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CloseDelay on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ListContents(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)o;
			ValsaTor.UIContent[] ret = obj.ListContents;
			// The whole array goes to Lua as one value through ToLua.Push.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ListContents on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ViewType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)o;
			// CheckObject with the enum's Type validates slot 2 before the unboxing cast to
			// UIViewType.
			ValsaTor.UIView.UIViewType arg0 = (ValsaTor.UIView.UIViewType)ToLua.CheckObject(L, 2, typeof(ValsaTor.UIView.UIViewType));
			obj.ViewType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ViewType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CloseDelay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)o;
			// luaL_checknumber yields a double; the cast to float drops precision, e.g. 0.1 is
			// stored as about 0.100000001.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.CloseDelay = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CloseDelay on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ListContents(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIView obj = (ValsaTor.UIView)o;
			// CheckObjectArray converts the Lua value in slot 2 into a UIContent[] before it
			// replaces ListContents.
			ValsaTor.UIContent[] arg0 = ToLua.CheckObjectArray<ValsaTor.UIContent>(L, 2);
			obj.ListContents = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ListContents on a nil value");
		}
	}
}
