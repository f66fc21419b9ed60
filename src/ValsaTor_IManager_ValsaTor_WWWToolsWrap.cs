/*
 * Lua binding for IManager<WWWTools>. Each exported member is a static callback that pulls
 * arguments from the Lua stack by position, invokes the C# member, and returns the number of
 * values left for Lua. Registration happens in Register between BeginClass and EndClass. Method
 * callbacks expect the object at slot 1 and raise a Lua error for a wrong count, a wrong type or
 * any thrown exception.
 */
using System;
using LuaInterface;

public class ValsaTor_IManager_ValsaTor_WWWToolsWrap
{
	public static void Register(LuaState L)
	{
		// Links the class in Lua to IManager as its base, under the given name.
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.WWWTools>), typeof(ValsaTor.IManager), "IManager_ValsaTor_WWWTools");
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaCSFunction(InitInstance));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		try
		{
			// A single stack value, the object to dispose, is required.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.IManager<ValsaTor.WWWTools> obj = (ValsaTor.IManager<ValsaTor.WWWTools>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.WWWTools>>(L, 1);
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
			ValsaTor.IManager<ValsaTor.WWWTools> obj = (ValsaTor.IManager<ValsaTor.WWWTools>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.WWWTools>>(L, 1);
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
			ValsaTor.IManager<ValsaTor.WWWTools> obj = (ValsaTor.IManager<ValsaTor.WWWTools>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.WWWTools>>(L, 1);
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
			// The count includes the receiver, so the Lua call has one explicit argument:
			// obj:InitInstance(mgr).
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.IManager<ValsaTor.WWWTools> obj = (ValsaTor.IManager<ValsaTor.WWWTools>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.WWWTools>>(L, 1);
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
			// Pushes the static Instance as it currently stands and reports one result.
			ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.WWWTools>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
