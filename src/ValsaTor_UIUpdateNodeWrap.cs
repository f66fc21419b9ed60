/*
 * Bridges ValsaTor.UIUpdateNode into a Lua state. Register maps Lua names to the static callbacks
 * below: methods through RegFunction, and the UpdateKey, Target, Sibling and Child members through
 * getter and setter pairs. Method callbacks check argument count and types with ToLua helpers,
 * call the node, and push any result. Property callbacks instead fetch the instance with
 * ToLua.ToObject and cast it, so a self of the wrong type shows up as a cast exception. Every
 * callback catches exceptions and returns the result of LuaDLL.toluaL_exception, which raises them
 * as Lua errors.
 */
using System;
using LuaInterface;


/// <summary>
/// Exposes ValsaTor.UIUpdateNode to Lua through tolua. Each callback reads its arguments from the
/// Lua stack and returns the number of values it pushed back.
/// </summary>
public class ValsaTor_UIUpdateNodeWrap
{
	/// <summary>
	/// All RegFunction and RegVar calls fall between BeginClass and EndClass, which scope them to
	/// UIUpdateNode with System.Object as its registered base.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.UIUpdateNode), typeof(System.Object));
		L.RegFunction("GetSibling", new LuaCSFunction(GetSibling));
		L.RegFunction("GetChild", new LuaCSFunction(GetChild));
		L.RegFunction("AttachedAsSibling", new LuaCSFunction(AttachedAsSibling));
		L.RegFunction("AttachedAsChild", new LuaCSFunction(AttachedAsChild));
		L.RegFunction("Release", new LuaCSFunction(Release));
		L.RegFunction("ToString", new LuaCSFunction(ToString));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		// Lua constructs nodes with New(...), and the two-argument rule is enforced in
		// _CreateValsaTor_UIUpdateNode.
		L.RegFunction("New", new LuaCSFunction(_CreateValsaTor_UIUpdateNode));
		// __tostring uses ToLua's shared op_ToString, separate from the ToString callback above
		// that Lua calls as a method.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, so reading node.UpdateKey in Lua calls
		// get_UpdateKey and assigning it calls set_UpdateKey.
		L.RegVar("UpdateKey", new LuaCSFunction(get_UpdateKey), new LuaCSFunction(set_UpdateKey));
		L.RegVar("Target", new LuaCSFunction(get_Target), new LuaCSFunction(set_Target));
		L.RegVar("Sibling", new LuaCSFunction(get_Sibling), new LuaCSFunction(set_Sibling));
		L.RegVar("Child", new LuaCSFunction(get_Child), new LuaCSFunction(set_Child));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValsaTor_UIUpdateNode(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments on the stack; New takes no self, so a valid
			// call has exactly two.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				System.String arg0 = ToLua.CheckString(L, 1);
				// CheckObject validates slot 2 as a UnityEngine.Object before the cast.
				UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.CheckObject<UnityEngine.Object>(L, 2);
				ValsaTor.UIUpdateNode obj = new ValsaTor.UIUpdateNode(arg0, arg1);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any other count, such as New() or New(a, b, c), raises a Lua error naming the
				// constructor.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.UIUpdateNode.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSibling(IntPtr L)
	{
		try
		{
			// Exactly one argument, the node itself, as passed by Lua's colon syntax
			// node:GetSibling().
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 1);
			ValsaTor.UIUpdateNode o = obj.GetSibling();
			// Returning 1 tells Lua that the single pushed node is the call's result.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChild(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 1);
			ValsaTor.UIUpdateNode o = obj.GetChild();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachedAsSibling(IntPtr L)
	{
		try
		{
			// Two arguments: the receiving node in slot 1 and the node to attach in slot 2, both
			// type-checked.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 1);
			ValsaTor.UIUpdateNode arg0 = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 2);
			obj.AttachedAsSibling(arg0);
			// Returning 0 means no value is left on the stack as a result for Lua.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachedAsChild(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 1);
			ValsaTor.UIUpdateNode arg0 = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 2);
			obj.AttachedAsChild(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Release(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 1);
			obj.Release();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 1);
			string o = obj.ToString();
			// The string result goes back with lua_pushstring as a Lua string, not as an object
			// reference.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateKey(IntPtr L)
	{
		// o is declared before try so the catch can pass whatever was fetched to toluaL_exception
		// together with the nil-index message.
		object o = null;

		try
		{
			// ToObject does no type check; a self of another type makes the following cast throw.
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)o;
			string ret = obj.UpdateKey;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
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
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)o;
			UnityEngine.Object ret = obj.Target;
			// Target is a UnityEngine.Object, so it goes through ToLua.Push rather than the
			// PushObject used for node values.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Target on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Sibling(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)o;
			ValsaTor.UIUpdateNode ret = obj.Sibling;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Sibling on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Child(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)o;
			ValsaTor.UIUpdateNode ret = obj.Child;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Child on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpdateKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)o;
			// CheckString validates the new value in slot 2 before it is stored.
			string arg0 = ToLua.CheckString(L, 2);
			obj.UpdateKey = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Target(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)o;
			// The new target in slot 2 is type-checked as a UnityEngine.Object before assignment.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.CheckObject<UnityEngine.Object>(L, 2);
			obj.Target = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Target on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Sibling(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)o;
			ValsaTor.UIUpdateNode arg0 = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 2);
			obj.Sibling = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Sibling on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Child(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateNode obj = (ValsaTor.UIUpdateNode)o;
			ValsaTor.UIUpdateNode arg0 = (ValsaTor.UIUpdateNode)ToLua.CheckObject<ValsaTor.UIUpdateNode>(L, 2);
			obj.Child = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Child on a nil value");
		}
	}
}
