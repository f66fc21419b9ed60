/// <summary>
/// Lua binding for IManager&lt;AppUpgradeMgr&gt;, registered as IManager_ValsaTor_AppUpgradeMgr
/// with IManager as its Lua base.
/// </summary>
public class ValsaTor_IManager_ValsaTor_AppUpgradeMgrWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// IManager is passed as the base type, linking this Lua class to the one registered for
		// IManager.
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.AppUpgradeMgr>), typeof(ValsaTor.IManager), "IManager_ValsaTor_AppUpgradeMgr");
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaInterface.LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaInterface.LuaCSFunction(InitInstance));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// The null setter registers Instance with a getter only; nothing is registered for
		// assigning it from Lua.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// Invoked from native Lua. The int result counts the values left on the Lua stack, and here
	/// there are none.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		try
		{
			// Slot 1 is the receiver, as in obj:Dispose(). Any other argument count raises a Lua
			// error before Dispose runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.AppUpgradeMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AppUpgradeMgr>>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(System.Exception e)
		{
			// A C# exception, including a failed count or type check, is returned to Lua as a Lua
			// error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnUpdate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.AppUpgradeMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AppUpgradeMgr>>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.AppUpgradeMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AppUpgradeMgr>>(L, 1);
			obj.Init();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitInstance(System.IntPtr L)
	{
		try
		{
			// Two slots are required: the receiver, then the IManager given to InitInstance.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			var obj = (ValsaTor.IManager<ValsaTor.AppUpgradeMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AppUpgradeMgr>>(L, 1);
			var arg0 = (ValsaTor.IManager)LuaInterface.ToLua.CheckObject<ValsaTor.IManager>(L, 2);
			obj.InitInstance(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// Needs no receiver. It returns 1 because exactly one value, the static Instance, is
			// pushed.
			LuaInterface.ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.AppUpgradeMgr>.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
