/*
 * Exposes InputManager to Lua with a zero-argument constructor New and its own OnUpdate,
 * registering IManager<InputManager> as its base type. New pushes the new object back to Lua. Any
 * call whose arguments do not match raises a Lua error.
 */
using System;
using LuaInterface;

public class ValsaTor_InputManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.InputManager), typeof(ValsaTor.IManager<ValsaTor.InputManager>), null);
		L.RegFunction("OnUpdate", new LuaCSFunction(OnUpdate));
		L.RegFunction("New", new LuaCSFunction(_CreateValsaTor_InputManager));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateValsaTor_InputManager(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only an empty argument list matches, so InputManager.New(x) reaches the throw
			// branch.
			if (count == 0)
			{
				ValsaTor.InputManager obj = new ValsaTor.InputManager();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.InputManager.New");
			}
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
			// Exactly one value, the receiver, checked as an InputManager.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.InputManager obj = (ValsaTor.InputManager)ToLua.CheckObject<ValsaTor.InputManager>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
