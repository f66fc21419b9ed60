/*
 * Exposes IManager<TimeMgr> to Lua using the same pattern as the other manager bindings. Register
 * ties each Lua name to a callback. Each method callback validates the stack, forwards to the C#
 * member and returns its result count. Lua callers pass the object first for Dispose, OnUpdate,
 * Init and InitInstance, while Instance needs no object. Failures are raised as Lua errors.
 */
using System;
using LuaInterface;

public class ValsaTor_IManager_ValsaTor_TimeMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.TimeMgr>), typeof(ValsaTor.IManager), "IManager_ValsaTor_TimeMgr");
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaCSFunction(InitInstance));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Instance gets a getter only; the null slot means Lua has no way to assign it.
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.IManager<ValsaTor.TimeMgr> obj = (ValsaTor.IManager<ValsaTor.TimeMgr>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.TimeMgr>>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnUpdate(IntPtr L)
	{
		try
		{
			// The receiver is the only argument; CheckObject raises a Lua error if slot 1 is not
			// an IManager<TimeMgr>.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.IManager<ValsaTor.TimeMgr> obj = (ValsaTor.IManager<ValsaTor.TimeMgr>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.TimeMgr>>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch (Exception e)
		{
			// Hands the exception to Lua as an error instead of letting it cross into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.IManager<ValsaTor.TimeMgr> obj = (ValsaTor.IManager<ValsaTor.TimeMgr>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.TimeMgr>>(L, 1);
			obj.Init();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int InitInstance(IntPtr L)
	{
		try
		{
			// Requires two values, the receiver and then the manager.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.IManager<ValsaTor.TimeMgr> obj = (ValsaTor.IManager<ValsaTor.TimeMgr>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.TimeMgr>>(L, 1);
			ValsaTor.IManager arg0 = (ValsaTor.IManager)ToLua.CheckObject<ValsaTor.IManager>(L, 2);
			obj.InitInstance(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.TimeMgr>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
