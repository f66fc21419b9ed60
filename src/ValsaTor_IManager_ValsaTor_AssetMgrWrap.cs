/// <summary>
/// Lua binding for IManager&lt;AssetMgr&gt;, registered as IManager_ValsaTor_AssetMgr with
/// IManager as its Lua base.
/// </summary>
public class ValsaTor_IManager_ValsaTor_AssetMgrWrap
{
	/// <summary>
	/// Sets up IManager_ValsaTor_AssetMgr in Lua: four methods, __tostring and the Instance
	/// variable, all between BeginClass and EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// The Lua class is keyed by the C# type IManager<AssetMgr> and given IManager as its base.
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.AssetMgr>), typeof(ValsaTor.IManager), "IManager_ValsaTor_AssetMgr");
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaInterface.LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaInterface.LuaCSFunction(InitInstance));
		// Lets tostring() in Lua produce text for a wrapped manager through the library's shared
		// handler.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Getter only: the null argument registers no setter for Instance.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.AssetMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AssetMgr>>(L, 1);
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
			var obj = (ValsaTor.IManager<ValsaTor.AssetMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AssetMgr>>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Native callback for Lua. It leaves no values on the stack, hence the 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// Only the receiver is allowed, so mgr:Init() passes the count check and mgr:Init(x)
			// fails it.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Slot 1 must hold an IManager<AssetMgr>; otherwise a Lua error is raised before Init
			// is reached.
			var obj = (ValsaTor.IManager<ValsaTor.AssetMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AssetMgr>>(L, 1);
			obj.Init();
			return 0;
		}
		catch(System.Exception e)
		{
			// Errors from Init itself reach Lua the same way as argument errors.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitInstance(System.IntPtr L)
	{
		try
		{
			// Receiver plus one argument; mgr:InitInstance(other) supplies exactly these two.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			var obj = (ValsaTor.IManager<ValsaTor.AssetMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AssetMgr>>(L, 1);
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
			// No argument check here: the getter reads the static Instance and pushes it as the
			// one result.
			LuaInterface.ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.AssetMgr>.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
