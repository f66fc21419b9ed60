/// <summary>
/// Lua binding for IManager&lt;CameraMgr&gt;, registered as IManager_ValsaTor_CameraMgr with
/// IManager as its Lua base.
/// </summary>
public class ValsaTor_IManager_ValsaTor_CameraMgrWrap
{
	/// <summary>
	/// Creates the Lua class IManager_ValsaTor_CameraMgr; entries are attached between BeginClass
	/// and EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Binds IManager<CameraMgr> under that Lua name with IManager as its base.
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.CameraMgr>), typeof(ValsaTor.IManager), "IManager_ValsaTor_CameraMgr");
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaInterface.LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaInterface.LuaCSFunction(InitInstance));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Only get_Instance is registered; the null setter gives Lua no assignment path.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.CameraMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.CameraMgr>>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Native Lua callback for OnUpdate; it returns 0 results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnUpdate(System.IntPtr L)
	{
		try
		{
			// The receiver alone is expected, so an extra argument fails here rather than being
			// ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Raises a Lua error when slot 1 is not an IManager<CameraMgr>, before OnUpdate is
			// called.
			var obj = (ValsaTor.IManager<ValsaTor.CameraMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.CameraMgr>>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch(System.Exception e)
		{
			// The catch reports a C# exception as a Lua error instead of letting it pass back
			// through the native call.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.CameraMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.CameraMgr>>(L, 1);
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
			// Two values are needed: mgr:InitInstance(other) puts mgr in slot 1 and other in slot
			// 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			var obj = (ValsaTor.IManager<ValsaTor.CameraMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.CameraMgr>>(L, 1);
			var arg0 = (ValsaTor.IManager)LuaInterface.ToLua.CheckObject<ValsaTor.IManager>(L, 2);
			obj.InitInstance(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			// Failures in either check or in InitInstance surface here as a Lua error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// Reads the static Instance and leaves it on the stack as the one result.
			LuaInterface.ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.CameraMgr>.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
