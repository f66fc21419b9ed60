/// <summary>
/// Lua binding for IManager&lt;CompressMgr&gt;, registered as IManager_ValsaTor_CompressMgr with
/// IManager as its Lua base.
/// </summary>
public class ValsaTor_IManager_ValsaTor_CompressMgrWrap
{
	/// <summary>
	/// Registers IManager_ValsaTor_CompressMgr. BeginClass opens the class and EndClass closes it,
	/// so every entry between them attaches to it.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// The generic type IManager<CompressMgr> is bound, with IManager named as its Lua base.
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.CompressMgr>), typeof(ValsaTor.IManager), "IManager_ValsaTor_CompressMgr");
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaInterface.LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaInterface.LuaCSFunction(InitInstance));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Instance gets a getter only, since the setter argument is null.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// Called from native Lua; the result 0 means Dispose returns nothing to the script.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that slot 1 holds an IManager<CompressMgr> and raises a Lua
			// error otherwise.
			var obj = (ValsaTor.IManager<ValsaTor.CompressMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.CompressMgr>>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnUpdate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.CompressMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.CompressMgr>>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Init follows the same pattern: one receiver and no results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// mgr:Init() passes the one value required; mgr:Init(1) passes two and fails the count
			// check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.CompressMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.CompressMgr>>(L, 1);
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
			// The receiver and one IManager argument are required.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			var obj = (ValsaTor.IManager<ValsaTor.CompressMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.CompressMgr>>(L, 1);
			// Slot 2 is checked against the non-generic IManager, not IManager<CompressMgr>.
			var arg0 = (ValsaTor.IManager)LuaInterface.ToLua.CheckObject<ValsaTor.IManager>(L, 2);
			obj.InitInstance(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			// Any exception from the checks or from InitInstance becomes a Lua error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// The static Instance is pushed; returning 1 reports that single value to Lua.
			LuaInterface.ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.CompressMgr>.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
