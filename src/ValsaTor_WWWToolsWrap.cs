/*
 * Exposes ValsaTor.WWWTools to Lua: a no-argument New constructor, the DowdLoad method with two
 * callback overloads, and a readable and writable IsFinished flag. DowdLoad hands the IEnumerator
 * it gets from the tool back to Lua without iterating it here, leaving the caller to run it.
 */
using System;
using LuaInterface;


/// <summary>
/// Lua binding for ValsaTor.WWWTools, registered with IManager&lt;WWWTools&gt; as its base.
/// </summary>
public class ValsaTor_WWWToolsWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.WWWTools), typeof(ValsaTor.IManager<ValsaTor.WWWTools>));
		L.RegFunction("DowdLoad", new LuaCSFunction(DowdLoad));
		L.RegFunction("New", new LuaCSFunction(_CreateValsaTor_WWWTools));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("IsFinished", new LuaCSFunction(get_IsFinished), new LuaCSFunction(set_IsFinished));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValsaTor_WWWTools(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only New() with no arguments is accepted; New(x) raises a Lua error naming the
			// constructor.
			if (count == 0)
			{
				ValsaTor.WWWTools obj = new ValsaTor.WWWTools();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.WWWTools.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DowdLoad(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The overload is picked by stack size: 3 means the tool, a string and an
			// Action<byte[]> callback; 4 adds an Action<bool> callback.
			if (count == 3)
			{
				ValsaTor.WWWTools obj = (ValsaTor.WWWTools)ToLua.CheckObject<ValsaTor.WWWTools>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				// CheckDelegate turns the Lua function in slot 3 into an Action<byte[]> delegate.
				System.Action<System.Byte[]> arg1 = (System.Action<System.Byte[]>)ToLua.CheckDelegate<System.Action<System.Byte[]>>(L, 3);
				System.Collections.IEnumerator o = obj.DowdLoad(arg0, arg1);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 4)
			{
				ValsaTor.WWWTools obj = (ValsaTor.WWWTools)ToLua.CheckObject<ValsaTor.WWWTools>(L, 1);
				System.String arg0 = ToLua.CheckString(L, 2);
				System.Action<System.Byte[]> arg1 = (System.Action<System.Byte[]>)ToLua.CheckDelegate<System.Action<System.Byte[]>>(L, 3);
				System.Action<System.Boolean> arg2 = (System.Action<System.Boolean>)ToLua.CheckDelegate<System.Action<System.Boolean>>(L, 4);
				System.Collections.IEnumerator o = obj.DowdLoad(arg0, arg1, arg2);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				// Any other count, e.g. two arguments with no callback, raises a Lua error naming
				// DowdLoad.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.WWWTools.DowdLoad");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFinished(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.WWWTools obj = (ValsaTor.WWWTools)o;
			bool ret = obj.IsFinished;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFinished on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFinished(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.WWWTools obj = (ValsaTor.WWWTools)o;
			// The new value must be a Lua boolean; luaL_checkboolean checks slot 2 before
			// IsFinished is set.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsFinished = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFinished on a nil value");
		}
	}
}
