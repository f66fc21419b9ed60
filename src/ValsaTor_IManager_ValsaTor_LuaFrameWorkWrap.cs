/*
 * Wraps IManager<LuaFrameWork> for Lua through ToLua. Register declares it with IManager as Lua
 * base and binds Dispose, OnUpdate, Init and InitInstance, plus __tostring and a getter-only
 * Instance. The method wrappers each take the receiver from stack slot 1, which means Lua uses
 * colon calls, and they demand an exact argument count. They call the C# method and return 0 since
 * they push nothing, while any exception is rethrown into Lua as an error.
 */
using System;
using LuaInterface;

public class ValsaTor_IManager_ValsaTor_LuaFrameWorkWrap
{
	/// <summary>
	/// Must complete before Lua code refers to IManager_ValsaTor_LuaFrameWork, since the class
	/// table is built between BeginClass and EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.LuaFrameWork>), typeof(ValsaTor.IManager), "IManager_ValsaTor_LuaFrameWork");
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaCSFunction(InitInstance));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The null setter leaves Instance read-only on the Lua side.
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.IManager<ValsaTor.LuaFrameWork> obj = (ValsaTor.IManager<ValsaTor.LuaFrameWork>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.LuaFrameWork>>(L, 1);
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
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.IManager<ValsaTor.LuaFrameWork> obj = (ValsaTor.IManager<ValsaTor.LuaFrameWork>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.LuaFrameWork>>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.IManager<ValsaTor.LuaFrameWork> obj = (ValsaTor.IManager<ValsaTor.LuaFrameWork>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.LuaFrameWork>>(L, 1);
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
			// Two stack values are required: the receiver in slot 1 and, in slot 2, an IManager
			// that fails the check if it is of another type.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.IManager<ValsaTor.LuaFrameWork> obj = (ValsaTor.IManager<ValsaTor.LuaFrameWork>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.LuaFrameWork>>(L, 1);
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
			// Instance is static, so no receiver is read; the single pushed value gives the return
			// of 1.
			ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.LuaFrameWork>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
