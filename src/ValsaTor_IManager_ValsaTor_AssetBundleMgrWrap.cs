/// <summary>
/// Lua binding for IManager&lt;AssetBundleMgr&gt;, registered as IManager_ValsaTor_AssetBundleMgr
/// with IManager as its Lua base.
/// </summary>
public class ValsaTor_IManager_ValsaTor_AssetBundleMgrWrap
{
	/// <summary>
	/// Registers the Lua class IManager_ValsaTor_AssetBundleMgr. The function and variable entries
	/// attach to it because they come after BeginClass and before EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// The second type names IManager as the Lua base of this class.
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.AssetBundleMgr>), typeof(ValsaTor.IManager), "IManager_ValsaTor_AssetBundleMgr");
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaInterface.LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaInterface.LuaCSFunction(InitInstance));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// A null setter leaves Instance readable from Lua with no assignment handler.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.AssetBundleMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AssetBundleMgr>>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Called from native Lua through the LuaCSFunction delegate. It returns 0 since OnUpdate
	/// pushes nothing back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnUpdate(System.IntPtr L)
	{
		try
		{
			// Rejects any call that does not pass exactly the receiver. For example,
			// mgr:OnUpdate() passes one value, while mgr.OnUpdate() passes none and fails here.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error if slot 1 is not an IManager<AssetBundleMgr>, so the
			// call below only runs on a checked object.
			var obj = (ValsaTor.IManager<ValsaTor.AssetBundleMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AssetBundleMgr>>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch(System.Exception e)
		{
			// Converts the exception into a Lua error raised in the calling script.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.AssetBundleMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AssetBundleMgr>>(L, 1);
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
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			var obj = (ValsaTor.IManager<ValsaTor.AssetBundleMgr>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AssetBundleMgr>>(L, 1);
			// The second value must be an IManager; it is passed straight into InitInstance.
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
			// The static Instance is read and pushed as the single return value.
			LuaInterface.ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.AssetBundleMgr>.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
