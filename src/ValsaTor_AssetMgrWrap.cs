/*
 * Exposes a general asset manager to Lua through one static callback per method, all registered on
 * one class table by Register. Each callback finds the manager in stack slot 1 and reads its
 * arguments from the slots after it. The Load* callbacks count the stack to choose between two
 * call forms: with the unload mode given, or with a default filled in. One value is pushed for
 * loaders and none for actions. Every callback turns C# exceptions into Lua errors instead of
 * letting them escape into the native runtime.
 */
using LuaInterface;
using System;
using UnityEngine;
using ValsaTor;
public class ValsaTor_AssetMgrWrap
{
	/// <summary>
	/// The Lua names are the RegFunction strings. Each must be registered between BeginClass and
	/// EndClass, or it will not land on the AssetMgr table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// IManager<AssetMgr> is registered as the base type, so the base's members can be reached
		// from AssetMgr instances in Lua.
		L.BeginClass(typeof(AssetMgr), typeof(IManager<AssetMgr>));
		L.RegFunction("Recover", new LuaCSFunction(ValsaTor_AssetMgrWrap.Recover));
		L.RegFunction("OnUpdate", new LuaCSFunction(ValsaTor_AssetMgrWrap.OnUpdate));
		L.RegFunction("Init", new LuaCSFunction(ValsaTor_AssetMgrWrap.Init));
		L.RegFunction("LoadEntity", new LuaCSFunction(ValsaTor_AssetMgrWrap.LoadEntity));
		L.RegFunction("LoadEffect", new LuaCSFunction(ValsaTor_AssetMgrWrap.LoadEffect));
		L.RegFunction("LoadUI", new LuaCSFunction(ValsaTor_AssetMgrWrap.LoadUI));
		L.RegFunction("LoadSound", new LuaCSFunction(ValsaTor_AssetMgrWrap.LoadSound));
		L.RegFunction("LoadScene", new LuaCSFunction(ValsaTor_AssetMgrWrap.LoadScene));
		L.RegFunction("LoadMap", new LuaCSFunction(ValsaTor_AssetMgrWrap.LoadMap));
		L.RegFunction("LoadAtlas", new LuaCSFunction(ValsaTor_AssetMgrWrap.LoadAtlas));
		L.RegFunction("LoadTexture", new LuaCSFunction(ValsaTor_AssetMgrWrap.LoadTexture));
		L.RegFunction("SaveLocalTexture", new LuaCSFunction(ValsaTor_AssetMgrWrap.SaveLocalTexture));
		L.RegFunction("LoadLocalTexture", new LuaCSFunction(ValsaTor_AssetMgrWrap.LoadLocalTexture));
		L.RegFunction("Dispose", new LuaCSFunction(ValsaTor_AssetMgrWrap.Dispose));
		L.RegFunction("New", new LuaCSFunction(ValsaTor_AssetMgrWrap._CreateValsaTor_AssetMgr));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}
	/// <summary>
	/// Runs for AssetMgr.New(). It only accepts an empty stack; any argument raises the "invalid
	/// arguments to ctor" Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateValsaTor_AssetMgr(IntPtr L)
	{
		int result;
		try
		{
			if (LuaDLL.lua_gettop(L) == 0)
			{
				AssetMgr o = new AssetMgr();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.AssetMgr.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Recover(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two slots are allowed, the manager and the GameObject to hand back to it; a
			// third argument raises an error.
			ToLua.CheckArgsCount(L, 2);
			AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
			// The second argument must be a GameObject, or CheckObject raises a Lua error, which
			// is caught below.
			GameObject go = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			assetMgr.Recover(go);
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
			AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
			assetMgr.OnUpdate();
			// Returns no values; the whole effect happens inside the manager's OnUpdate.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
			assetMgr.Init();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadEntity(IntPtr L)
	{
		int result;
		try
		{
			// The stack top chooses the overload. mgr:LoadEntity("hero") gives 2 and takes the
			// default branch. mgr:LoadEntity("hero", mode) gives 3 and uses the given mode. Any
			// other count, such as a missing name, raises a Lua error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string abName = ToLua.CheckString(L, 2);
				// With no mode from Lua, UN_LOAD_IN_NO_REF is filled in.
				GameObject o = assetMgr.LoadEntity(abName, ABUnLoadType.UN_LOAD_IN_NO_REF);
				ToLua.PushSealed(L, o);
				result = 1;
			}
			else if (num == 3)
			{
				// Same reads as the two-slot branch, plus the unload mode enum from slot 3.
				AssetMgr assetMgr2 = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string abName2 = ToLua.CheckString(L, 2);
				ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
				GameObject o2 = assetMgr2.LoadEntity(abName2, unLoadType);
				ToLua.PushSealed(L, o2);
				result = 1;
			}
			else
			{
				// No branch matched, so the call is rejected with a method-specific message and
				// nothing is pushed.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.AssetMgr.LoadEntity");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadEffect(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string name = ToLua.CheckString(L, 2);
				// Follows LoadEntity's pattern: two slots use UN_LOAD_IN_NO_REF, three slots use
				// the caller's mode.
				GameObject o = assetMgr.LoadEffect(name, ABUnLoadType.UN_LOAD_IN_NO_REF);
				ToLua.PushSealed(L, o);
				result = 1;
			}
			else if (num == 3)
			{
				AssetMgr assetMgr2 = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string name2 = ToLua.CheckString(L, 2);
				ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
				GameObject o2 = assetMgr2.LoadEffect(name2, unLoadType);
				ToLua.PushSealed(L, o2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.AssetMgr.LoadEffect");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadUI(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string abName = ToLua.CheckString(L, 2);
				// UI prefabs come back as a GameObject; two slots default to UN_LOAD_IN_NO_REF.
				GameObject o = assetMgr.LoadUI(abName, ABUnLoadType.UN_LOAD_IN_NO_REF);
				ToLua.PushSealed(L, o);
				result = 1;
			}
			else if (num == 3)
			{
				AssetMgr assetMgr2 = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string abName2 = ToLua.CheckString(L, 2);
				ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
				GameObject o2 = assetMgr2.LoadUI(abName2, unLoadType);
				ToLua.PushSealed(L, o2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.AssetMgr.LoadUI");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadSound(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string abName = ToLua.CheckString(L, 2);
				// The sound loader also returns a GameObject, not an audio clip, and it is pushed
				// as such.
				GameObject o = assetMgr.LoadSound(abName, ABUnLoadType.UN_LOAD_IN_NO_REF);
				ToLua.PushSealed(L, o);
				result = 1;
			}
			else if (num == 3)
			{
				AssetMgr assetMgr2 = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string abName2 = ToLua.CheckString(L, 2);
				ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
				GameObject o2 = assetMgr2.LoadSound(abName2, unLoadType);
				ToLua.PushSealed(L, o2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.AssetMgr.LoadSound");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadScene(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string name = ToLua.CheckString(L, 2);
				// The scene load returns a GameObject as well, with the same two- or three-slot
				// dispatch.
				GameObject o = assetMgr.LoadScene(name, ABUnLoadType.UN_LOAD_IN_NO_REF);
				ToLua.PushSealed(L, o);
				result = 1;
			}
			else if (num == 3)
			{
				AssetMgr assetMgr2 = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string name2 = ToLua.CheckString(L, 2);
				ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
				GameObject o2 = assetMgr2.LoadScene(name2, unLoadType);
				ToLua.PushSealed(L, o2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.AssetMgr.LoadScene");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadMap(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string name = ToLua.CheckString(L, 2);
				// A map comes back as a TextAsset. It is pushed through the general Push rather
				// than PushSealed.
				TextAsset o = assetMgr.LoadMap(name, ABUnLoadType.UN_LOAD_IN_NO_REF);
				ToLua.Push(L, o);
				result = 1;
			}
			else if (num == 3)
			{
				AssetMgr assetMgr2 = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string name2 = ToLua.CheckString(L, 2);
				ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
				TextAsset o2 = assetMgr2.LoadMap(name2, unLoadType);
				ToLua.Push(L, o2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.AssetMgr.LoadMap");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadAtlas(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string abName = ToLua.CheckString(L, 2);
				// Unlike the other loaders, the two-slot atlas form defaults to DO_NOT_UN_LOAD
				// rather than UN_LOAD_IN_NO_REF. An atlas loaded without a mode is therefore kept
				// loaded.
				UIAtlas o = assetMgr.LoadAtlas(abName, ABUnLoadType.DO_NOT_UN_LOAD);
				ToLua.Push(L, o);
				result = 1;
			}
			else if (num == 3)
			{
				AssetMgr assetMgr2 = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string abName2 = ToLua.CheckString(L, 2);
				ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
				UIAtlas o2 = assetMgr2.LoadAtlas(abName2, unLoadType);
				ToLua.Push(L, o2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.AssetMgr.LoadAtlas");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadTexture(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string name = ToLua.CheckString(L, 2);
				// Textures default to UN_LOAD_IN_NO_REF, like entities, and the Texture2D is
				// pushed as the single result.
				Texture2D o = assetMgr.LoadTexture(name, ABUnLoadType.UN_LOAD_IN_NO_REF);
				ToLua.PushSealed(L, o);
				result = 1;
			}
			else if (num == 3)
			{
				AssetMgr assetMgr2 = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
				string name2 = ToLua.CheckString(L, 2);
				ABUnLoadType unLoadType = (ABUnLoadType)ToLua.CheckObject(L, 3, typeof(ABUnLoadType));
				Texture2D o2 = assetMgr2.LoadTexture(name2, unLoadType);
				ToLua.PushSealed(L, o2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.AssetMgr.LoadTexture");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SaveLocalTexture(IntPtr L)
	{
		int result;
		try
		{
			// Three slots in a fixed order: the manager, then the image bytes, then the file name.
			// Swapping the last two fails the type checks.
			ToLua.CheckArgsCount(L, 3);
			AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
			// Slot 2 is read as a byte array, so Lua passes the raw data here, not a texture
			// object.
			byte[] bytes = ToLua.CheckByteBuffer(L, 2);
			string fileName = ToLua.CheckString(L, 3);
			assetMgr.SaveLocalTexture(bytes, fileName);
			// Saving returns nothing to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadLocalTexture(IntPtr L)
	{
		int result;
		try
		{
			// The local loader takes only a path, with no unload mode and no optional form;
			// exactly two slots are required.
			ToLua.CheckArgsCount(L, 2);
			AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
			string path = ToLua.CheckString(L, 2);
			Texture2D o = assetMgr.LoadLocalTexture(path);
			ToLua.PushSealed(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AssetMgr assetMgr = (AssetMgr)ToLua.CheckObject<AssetMgr>(L, 1);
			// Releases the manager's resources; the Lua call gets no return value.
			assetMgr.Dispose();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
