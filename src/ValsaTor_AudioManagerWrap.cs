/*
 * Exposes an audio manager to Lua. There is a no-argument constructor, Init, Play by key, and a
 * Root property backed by a getter and setter callback. Each callback reads the manager from slot
 * 1 and converts C# exceptions into Lua errors.
 */
using LuaInterface;
using System;
using ValsaTor;
public class ValsaTor_AudioManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AudioManager), typeof(IManager<AudioManager>));
		L.RegFunction("Init", new LuaCSFunction(ValsaTor_AudioManagerWrap.Init));
		L.RegFunction("Play", new LuaCSFunction(ValsaTor_AudioManagerWrap.Play));
		L.RegFunction("New", new LuaCSFunction(ValsaTor_AudioManagerWrap._CreateValsaTor_AudioManager));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar binds Root as a property, so reading mgr.Root calls get_Root and assigning
		// mgr.Root = go calls set_Root.
		L.RegVar("Root", new LuaCSFunction(ValsaTor_AudioManagerWrap.get_Root), new LuaCSFunction(ValsaTor_AudioManagerWrap.set_Root));
		L.EndClass();
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateValsaTor_AudioManager(IntPtr L)
	{
		int result;
		try
		{
			if (LuaDLL.lua_gettop(L) == 0)
			{
				AudioManager o = new AudioManager();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.AudioManager.New");
			}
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
			AudioManager audioManager = (AudioManager)ToLua.CheckObject<AudioManager>(L, 1);
			audioManager.Init();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Play(IntPtr L)
	{
		int result;
		try
		{
			// Two slots: the manager and the string key passed on to Play.
			ToLua.CheckArgsCount(L, 2);
			AudioManager audioManager = (AudioManager)ToLua.CheckObject<AudioManager>(L, 1);
			string key = ToLua.CheckString(L, 2);
			audioManager.Play(key);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Root(IntPtr L)
	{
		// obj is declared outside the try so the catch block can pass whatever was read from slot
		// 1 to the error handler.
		object obj = null;
		int result;
		try
		{
			// ToObject does not check the type, so a wrong object fails at the cast and a nil one
			// fails when Root is read. Either failure lands in the catch block.
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GameObject root = ((AudioManager)obj).Root;
			ToLua.PushSealed(L, root);
			result = 1;
		}
		catch (Exception e)
		{
			// The instance and a nil-index message go to the handler, so a call on nil can be
			// reported as indexing Root on a nil value.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Root on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Root(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AudioManager audioManager = (AudioManager)obj;
			// The new value must be a GameObject; any other type raises an error before Root is
			// changed.
			UnityEngine.GameObject root = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			audioManager.Root = root;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Root on a nil value");
		}
		return result;
	}
}
