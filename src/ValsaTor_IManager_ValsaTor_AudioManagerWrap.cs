/// <summary>
/// Lua binding for IManager&lt;AudioManager&gt;, registered as IManager_ValsaTor_AudioManager
/// with IManager as its Lua base.
/// </summary>
public class ValsaTor_IManager_ValsaTor_AudioManagerWrap
{
	/// <summary>
	/// Adds IManager_ValsaTor_AudioManager to the Lua state. Each registration call here must
	/// follow BeginClass and precede EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// IManager<AudioManager> is the C# type bound, and IManager is given as its Lua base
		// class.
		L.BeginClass(typeof(ValsaTor.IManager<ValsaTor.AudioManager>), typeof(ValsaTor.IManager), "IManager_ValsaTor_AudioManager");
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(Dispose));
		L.RegFunction("OnUpdate", new LuaInterface.LuaCSFunction(OnUpdate));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("InitInstance", new LuaInterface.LuaCSFunction(InitInstance));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Instance gets a getter but a null setter.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// Entry point from native Lua. The int is the number of results pushed, none for Dispose.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(System.IntPtr L)
	{
		try
		{
			// Exactly one value, the receiver, must be on the stack. mgr:Dispose() passes it;
			// mgr.Dispose() does not and errors.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.AudioManager>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AudioManager>>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(System.Exception e)
		{
			// Turns any exception into a Lua error, so script code sees the failure as a raised
			// error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnUpdate(System.IntPtr L)
	{
		try
		{
			// Same one-argument rule as Dispose: OnUpdate takes no parameters beyond the receiver.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			var obj = (ValsaTor.IManager<ValsaTor.AudioManager>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AudioManager>>(L, 1);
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
			var obj = (ValsaTor.IManager<ValsaTor.AudioManager>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AudioManager>>(L, 1);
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
			// InitInstance needs a second stack value besides the receiver.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			var obj = (ValsaTor.IManager<ValsaTor.AudioManager>)LuaInterface.ToLua.CheckObject<ValsaTor.IManager<ValsaTor.AudioManager>>(L, 1);
			// Slot 2 is checked as IManager, the non-generic base, so any object accepted as
			// IManager may be passed.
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
			// Pushes the static Instance; returning 1 tells Lua one value was produced.
			LuaInterface.ToLua.PushObject(L, ValsaTor.IManager<ValsaTor.AudioManager>.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
