/*
 * Lets Lua create DotSettings objects with New and read or write their FirstOpenGame flag through
 * a getter and a setter that both work on the object in stack slot 1.
 */
using LuaInterface;
using System;
using static ValsaTor.GlobalSettings;

public class ValsaTor_GlobalSettings_DotSettingsWrap
{
	public static void Register(LuaState L)
	{
		// SettingsGroup is named as the base here, where the other wrappers use object, so the Lua
		// class is registered as derived from it.
		L.BeginClass(typeof(DotSettings), typeof(ValsaTor.GlobalSettings.SettingsGroup), null);
		L.RegFunction("New", new LuaCSFunction(_CreateValsaTor_GlobalSettings_DotSettings));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("FirstOpenGame", new LuaCSFunction(get_FirstOpenGame), new LuaCSFunction(set_FirstOpenGame));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateValsaTor_GlobalSettings_DotSettings(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Any argument count other than zero ends in the throw below.
			if (count == 0)
			{
				DotSettings obj = new DotSettings();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.DotSettings.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FirstOpenGame(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DotSettings obj = (DotSettings)o;
			bool ret = obj.FirstOpenGame;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FirstOpenGame on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FirstOpenGame(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			DotSettings obj = (DotSettings)o;
			// luaL_checkboolean takes the new value from slot 2; the setter then returns zero
			// because it pushes nothing.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.FirstOpenGame = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FirstOpenGame on a nil value");
		}
	}
}
