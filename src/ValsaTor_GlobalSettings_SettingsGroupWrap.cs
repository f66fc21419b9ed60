/*
 * Exposes SettingsGroup to Lua as a class derived from System.Object, with only a parameterless
 * New and __tostring; the other settings wrappers name it as their base.
 */
using System;
using LuaInterface;

public class ValsaTor_GlobalSettings_SettingsGroupWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(ValsaTor.GlobalSettings.SettingsGroup), typeof(System.Object), null);
		L.RegFunction("New", _CreateValsaTor_GlobalSettings_SettingsGroup);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValsaTor_GlobalSettings_SettingsGroup(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			// Passing any argument to New makes luaL_throw raise a Lua error instead of
			// constructing an object.
			if (count == 0) {
				ValsaTor.GlobalSettings.SettingsGroup obj = new ValsaTor.GlobalSettings.SettingsGroup();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else {
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.SettingsGroup.New");
			}
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
