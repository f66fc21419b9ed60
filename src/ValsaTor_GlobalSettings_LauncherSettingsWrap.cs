/*
 * Exposes LauncherSettings to Lua through ToLua. Register declares the Lua class with
 * SettingsGroup as its base and binds each Lua-visible name to one of the static callbacks below.
 * Lua calls these callbacks from native code. Each callback reads its arguments off the Lua stack
 * of the state pointer it receives, with the instance at index 1 and any new value at index 2, and
 * returns how many results it pushed. Getters push the current value, setters convert the Lua
 * value to the C# type and assign it, and each callback turns an exception into a Lua error
 * instead of letting it escape.
 */
using System;
using LuaInterface;

public class ValsaTor_GlobalSettings_LauncherSettingsWrap {
	/// <summary>
	/// Every RegFunction and RegVar call between BeginClass and EndClass attaches to
	/// LauncherSettings, so EndClass has to come last. Naming SettingsGroup as the base type links
	/// this class to the class registered by the SettingsGroup wrapper.
	/// </summary>
	public static void Register(LuaState L) {
		L.BeginClass(typeof(ValsaTor.GlobalSettings.LauncherSettings), typeof(ValsaTor.GlobalSettings.SettingsGroup), null);
		// New maps to the parameterless constructor callback. __tostring lets Lua's tostring use
		// ToLua.op_ToString on these objects.
		L.RegFunction("New", _CreateValsaTor_GlobalSettings_LauncherSettings);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a name with a getter and a setter. Reading obj.IsCheckVersion in Lua
		// runs get_IsCheckVersion, and assigning obj.IsCheckVersion = v runs set_IsCheckVersion.
		L.RegVar("IsCheckVersion", get_IsCheckVersion, set_IsCheckVersion);
		L.RegVar("IsDecompress", get_IsDecompress, set_IsDecompress);
		L.RegVar("IsFirstPlay", get_IsFirstPlay, set_IsFirstPlay);
		L.RegVar("EditorRunAb", get_EditorRunAb, set_EditorRunAb);
		L.RegVar("CompressInterval", get_CompressInterval, set_CompressInterval);
		L.RegVar("WWWInterval", get_WWWInterval, set_WWWInterval);
		L.RegVar("OperationInterval", get_OperationInterval, set_OperationInterval);
		L.RegVar("BuildTime", get_BuildTime, set_BuildTime);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method so it can be handed to native Lua code as a
	/// LuaCSFunction, which ahead-of-time compiled builds require.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValsaTor_GlobalSettings_LauncherSettings(IntPtr L) {
		try {
			// lua_gettop gives the number of arguments passed to New, and only zero is accepted.
			// LauncherSettings.New() returns a fresh instance, while LauncherSettings.New(1)
			// raises a Lua error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0) {
				ValsaTor.GlobalSettings.LauncherSettings obj = new ValsaTor.GlobalSettings.LauncherSettings();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else {
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.LauncherSettings.New");
			}
		}
		catch (Exception e) {
			// Catching here keeps a C# exception from crossing back into native Lua code, and
			// toluaL_exception reports it as a Lua error instead.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCheckVersion(IntPtr L) {
		object o = null;

		try {
			// ToObject does no type check. If index 1 is nil, the cast yields null and reading the
			// property throws; a value of another type fails at the cast. Either way the catch
			// reports the error together with o.
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			bool ret = obj.IsCheckVersion;
			// The value is pushed as a Lua boolean, so scripts see true or false rather than 1 or
			// 0.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsCheckVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDecompress(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			bool ret = obj.IsDecompress;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsDecompress on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFirstPlay(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			bool ret = obj.IsFirstPlay;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFirstPlay on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EditorRunAb(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			bool ret = obj.EditorRunAb;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EditorRunAb on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CompressInterval(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			float ret = obj.CompressInterval;
			// The float widens to a Lua number without loss, so a CompressInterval of 0.5 reads
			// back in Lua as exactly 0.5.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CompressInterval on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WWWInterval(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			float ret = obj.WWWInterval;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WWWInterval on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OperationInterval(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			float ret = obj.OperationInterval;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OperationInterval on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildTime(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			string ret = obj.BuildTime;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BuildTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsCheckVersion(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			// Argument 2 is checked as a boolean before anything is assigned, so a failed check
			// leaves the old value in place.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsCheckVersion = arg0;
			// Setters push nothing, so they return 0 results to Lua.
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsCheckVersion on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsDecompress(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsDecompress = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsDecompress on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFirstPlay(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsFirstPlay = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFirstPlay on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EditorRunAb(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.EditorRunAb = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EditorRunAb on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CompressInterval(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			// luaL_checknumber returns a double, which is narrowed to float. A Lua value of 0.1 is
			// stored as the nearest float, about 0.100000001, so reading it back does not give
			// exactly 0.1.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.CompressInterval = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CompressInterval on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WWWInterval(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.WWWInterval = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WWWInterval on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OperationInterval(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.OperationInterval = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OperationInterval on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BuildTime(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.LauncherSettings obj = (ValsaTor.GlobalSettings.LauncherSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.BuildTime = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BuildTime on a nil value");
		}
	}
}
