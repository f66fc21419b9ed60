/*
 * Exposes HttpManager to Lua. New builds one with no arguments, and PostLogin, PostStrings,
 * UpdateData and GetServerTime each check an exact argument count and take the manager from stack
 * index 1. Each converts the remaining arguments and calls the instance method of the same name.
 * None of them pushes a result, so Lua sees outcomes through the Action<bool> callbacks or through
 * later state, not through return values.
 */
using LuaInterface;

public class ValsaTor_HttpManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registers IManager<HttpManager> as the base type.
		L.BeginClass(typeof(ValsaTor.HttpManager), typeof(ValsaTor.IManager<ValsaTor.HttpManager>));
		L.RegFunction("PostLogin", PostLogin);
		L.RegFunction("PostStrings", PostStrings);
		L.RegFunction("UpdateData", UpdateData);
		L.RegFunction("GetServerTime", GetServerTime);
		L.RegFunction("New", _CreateValsaTor_HttpManager);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateValsaTor_HttpManager(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ValsaTor.HttpManager obj = new ValsaTor.HttpManager();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.HttpManager.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostLogin(System.IntPtr L)
	{
		try
		{
			// The count of 2 includes the manager itself, so Lua calls manager:PostLogin(fn).
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.HttpManager obj = (ValsaTor.HttpManager)LuaInterface.ToLua.CheckObject<ValsaTor.HttpManager>(L, 1);
			// CheckDelegate turns the Lua function at index 2 into an Action<bool> and raises an
			// error for a non-function value.
			System.Action<System.Boolean> arg0 = (System.Action<System.Boolean>)LuaInterface.ToLua.CheckDelegate<System.Action<System.Boolean>>(L, 2);
			obj.PostLogin(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PostStrings(System.IntPtr L)
	{
		try
		{
			// Five stack slots: the manager plus four arguments, of which index 3 must convert to
			// a string array.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			ValsaTor.HttpManager obj = (ValsaTor.HttpManager)LuaInterface.ToLua.CheckObject<ValsaTor.HttpManager>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.String[] arg1 = LuaInterface.ToLua.CheckStringArray(L, 3);
			System.Action<System.Boolean> arg2 = (System.Action<System.Boolean>)LuaInterface.ToLua.CheckDelegate<System.Action<System.Boolean>>(L, 4);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
			obj.PostStrings(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.HttpManager obj = (ValsaTor.HttpManager)LuaInterface.ToLua.CheckObject<ValsaTor.HttpManager>(L, 1);
			// The second argument must resolve to a System.Collections.Hashtable; otherwise
			// CheckObject raises a Lua error.
			System.Collections.Hashtable arg0 = (System.Collections.Hashtable)LuaInterface.ToLua.CheckObject<System.Collections.Hashtable>(L, 2);
			obj.UpdateData(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetServerTime(System.IntPtr L)
	{
		try
		{
			// Only the manager is expected, so Lua calls manager:GetServerTime() with nothing
			// else.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ValsaTor.HttpManager obj = (ValsaTor.HttpManager)LuaInterface.ToLua.CheckObject<ValsaTor.HttpManager>(L, 1);
			obj.GetServerTime();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
