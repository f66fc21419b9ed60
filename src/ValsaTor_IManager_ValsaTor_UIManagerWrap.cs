/*
 * Makes IManager<UIManager> callable from Lua. Register opens a class with BeginClass, attaches
 * Dispose, OnUpdate, Init, InitInstance, __tostring and a read-only Instance property, then closes
 * it with EndClass. Members only attach to the class between those two calls. Each method callback
 * confirms the argument count and types on the Lua stack, calls the C# member, and returns 0
 * because nothing is pushed back.
 */
using System;
using LuaInterface;

public class ValsaTor_IManager_ValsaTor_UIManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.UIManager>), typeof(ValsaTor.IManager), "IManager_ValsaTor_UIManager");
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaCSFunction(InitInstance));
		// __tostring lets Lua's tostring on an instance use the shared ToLua conversion.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.IManager<ValsaTor.UIManager> obj = (ValsaTor.IManager<ValsaTor.UIManager>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.UIManager>>(L, 1);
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
			ValsaTor.IManager<ValsaTor.UIManager> obj = (ValsaTor.IManager<ValsaTor.UIManager>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.UIManager>>(L, 1);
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
			// Rejects any count other than one, so calling Init without the object, or with extra
			// values, errors.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.IManager<ValsaTor.UIManager> obj = (ValsaTor.IManager<ValsaTor.UIManager>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.UIManager>>(L, 1);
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
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.IManager<ValsaTor.UIManager> obj = (ValsaTor.IManager<ValsaTor.UIManager>)ToLua.CheckObject<ValsaTor.IManager<ValsaTor.UIManager>>(L, 1);
			// The argument is checked as the non-generic IManager, so any object passing that
			// check can be handed over.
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
			// A static read: the Lua stack is not inspected, and the returned 1 marks the one
			// pushed value.
			ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.UIManager>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
