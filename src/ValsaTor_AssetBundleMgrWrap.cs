/*
 * Exposes an asset-bundle manager to Lua: Register builds the Lua class table, and each static
 * callback serves one Lua call. Every callback reads the manager from stack slot 1 and its
 * arguments from the later slots, then calls the matching manager method. It then pushes the
 * result and returns how many values it pushed, 0 or 1. Any C# exception is caught and turned into
 * a Lua error, so no managed exception crosses into the native Lua runtime. Register must run
 * before Lua code can use the class.
 */
using LuaInterface;
using System;
using UnityEngine;
using ValsaTor;
public class ValsaTor_AssetBundleMgrWrap
{
	/// <summary>
	/// Every RegFunction has to sit between BeginClass and EndClass, because each one attaches to
	/// the class table that BeginClass opened. The Lua-visible name is the string; the delegate is
	/// the callback that runs when Lua calls it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// IManager<AssetBundleMgr> is given as the base type, so members registered for that base
		// can also be reached from AssetBundleMgr in Lua.
		L.BeginClass(typeof(AssetBundleMgr), typeof(IManager<AssetBundleMgr>));
		L.RegFunction("LoadManifest", new LuaCSFunction(ValsaTor_AssetBundleMgrWrap.LoadManifest));
		L.RegFunction("OnUpdate", new LuaCSFunction(ValsaTor_AssetBundleMgrWrap.OnUpdate));
		L.RegFunction("GetBundleName", new LuaCSFunction(ValsaTor_AssetBundleMgrWrap.GetBundleName));
		L.RegFunction("ReleaseRef", new LuaCSFunction(ValsaTor_AssetBundleMgrWrap.ReleaseRef));
		L.RegFunction("LoadObject", new LuaCSFunction(ValsaTor_AssetBundleMgrWrap.LoadObject));
		L.RegFunction("LoadBundle", new LuaCSFunction(ValsaTor_AssetBundleMgrWrap.LoadBundle));
		L.RegFunction("LoadBundleAsyn", new LuaCSFunction(ValsaTor_AssetBundleMgrWrap.LoadBundleAsyn));
		L.RegFunction("New", new LuaCSFunction(ValsaTor_AssetBundleMgrWrap._CreateValsaTor_AssetBundleMgr));
		// Lets Lua's tostring() work on a manager instance through ToLua's shared formatter.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}
	/// <summary>
	/// Runs for AssetBundleMgr.New(); the attribute allows this static method to be called back
	/// from native code on AOT platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateValsaTor_AssetBundleMgr(IntPtr L)
	{
		int result;
		try
		{
			// The constructor takes no arguments, so New() succeeds with an empty stack (top 0),
			// while New(x) has top 1 and raises the "invalid arguments" Lua error.
			if (LuaDLL.lua_gettop(L) == 0)
			{
				AssetBundleMgr o = new AssetBundleMgr();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.AssetBundleMgr.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadManifest(IntPtr L)
	{
		int result;
		try
		{
			// The count includes the instance. mgr:LoadManifest() passes exactly one value;
			// calling mgr.LoadManifest() without the colon passes zero and fails this check.
			ToLua.CheckArgsCount(L, 1);
			AssetBundleMgr assetBundleMgr = (AssetBundleMgr)ToLua.CheckObject<AssetBundleMgr>(L, 1);
			assetBundleMgr.LoadManifest();
			// A result of 0 tells Lua the call returns nothing.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnUpdate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AssetBundleMgr assetBundleMgr = (AssetBundleMgr)ToLua.CheckObject<AssetBundleMgr>(L, 1);
			assetBundleMgr.OnUpdate();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBundleName(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are required: the manager, then the asset name whose bundle name is
			// wanted.
			ToLua.CheckArgsCount(L, 2);
			AssetBundleMgr assetBundleMgr = (AssetBundleMgr)ToLua.CheckObject<AssetBundleMgr>(L, 1);
			string name = ToLua.CheckString(L, 2);
			string bundleName = assetBundleMgr.GetBundleName(name);
			LuaDLL.lua_pushstring(L, bundleName);
			// One value, the bundle name string, is left on the stack for Lua.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReleaseRef(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AssetBundleMgr assetBundleMgr = (AssetBundleMgr)ToLua.CheckObject<AssetBundleMgr>(L, 1);
			string name = ToLua.CheckString(L, 2);
			// Nothing is returned to Lua; the name is only handed on to the manager.
			assetBundleMgr.ReleaseRef(name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadObject(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AssetBundleMgr assetBundleMgr = (AssetBundleMgr)ToLua.CheckObject<AssetBundleMgr>(L, 1);
			string abName = ToLua.CheckString(L, 2);
			// The unload mode is a C# enum, so it is read as a boxed object of type ABUnLoadType
			// and unboxed. This slot is required here, with no default.
			ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
			UnityEngine.Object obj = assetBundleMgr.LoadObject(abName, unLoadType);
			ToLua.Push(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadBundle(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AssetBundleMgr assetBundleMgr = (AssetBundleMgr)ToLua.CheckObject<AssetBundleMgr>(L, 1);
			string name = ToLua.CheckString(L, 2);
			ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
			AssetBundle o = assetBundleMgr.LoadBundle(name, unLoadType);
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadBundleAsyn(IntPtr L)
	{
		int result;
		try
		{
			// Five slots: manager, bundle name, progress callback, completion callback and unload
			// mode. For example, mgr:LoadBundleAsyn("ui", onProg, onDone, mode) gives a top of 5.
			ToLua.CheckArgsCount(L, 5);
			AssetBundleMgr assetBundleMgr = (AssetBundleMgr)ToLua.CheckObject<AssetBundleMgr>(L, 1);
			string name = ToLua.CheckString(L, 2);
			// The Lua functions in slots 3 and 4 are turned into C# delegates that the manager can
			// call back during and after the load.
			DelegateFloatMethod progressFunction = (DelegateFloatMethod)ToLua.CheckDelegate<DelegateFloatMethod>(L, 3);
			DelegateMethod completeFunction = (DelegateMethod)ToLua.CheckDelegate<DelegateMethod>(L, 4);
			ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 5, typeof(ABUnLoadType));
			Coroutine o = assetBundleMgr.LoadBundleAsyn(name, progressFunction, completeFunction, unLoadType);
			// The Coroutine handle is pushed back to Lua, so the caller gets the running load as
			// its one result.
			ToLua.PushSealed<Coroutine>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
