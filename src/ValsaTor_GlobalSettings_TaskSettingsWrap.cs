/*
 * Exposes TaskSettings to Lua with SettingsGroup as its base type. GetTask, SetTaskProgress and
 * CompleteTask forward Lua calls to the instance methods, and RegVar accessors read and write
 * lastDailyRefresh, signIndex, lasiSignTime and m_taskList. Method callbacks check the argument
 * count and the type of the instance at index 1, convert numbers to int, and then call through.
 * Property accessors take index 1 unchecked and rely on the catch to report a nil or mistyped
 * receiver. Every callback reports exceptions as Lua errors.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class ValsaTor_GlobalSettings_TaskSettingsWrap {
	/// <summary>
	/// The methods are called from Lua with colon syntax, such as settings:CompleteTask(3), so the
	/// instance arrives as argument 1 ahead of the listed parameters.
	/// </summary>
	public static void Register(LuaState L) {
		L.BeginClass(typeof(ValsaTor.GlobalSettings.TaskSettings), typeof(ValsaTor.GlobalSettings.SettingsGroup), null);
		L.RegFunction("GetTask", GetTask);
		L.RegFunction("SetTaskProgress", SetTaskProgress);
		L.RegFunction("CompleteTask", CompleteTask);
		L.RegFunction("New", _CreateValsaTor_GlobalSettings_TaskSettings);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("lastDailyRefresh", get_lastDailyRefresh, set_lastDailyRefresh);
		L.RegVar("signIndex", get_signIndex, set_signIndex);
		L.RegVar("lasiSignTime", get_lasiSignTime, set_lasiSignTime);
		L.RegVar("m_taskList", get_m_taskList, set_m_taskList);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValsaTor_GlobalSettings_TaskSettings(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			if (count == 0) {
				ValsaTor.GlobalSettings.TaskSettings obj = new ValsaTor.GlobalSettings.TaskSettings();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else {
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.TaskSettings.New");
			}
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTask(IntPtr L) {
		try {
			// Two arguments are required, the instance and the task index; any other count is
			// rejected before anything is read.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject<TaskSettings> rejects a receiver that is not a TaskSettings. The
			// property accessors below instead cast whatever ToObject returns.
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.TaskSettings>(L, 1);
			// The int cast truncates toward zero, so GetTask(2.7) asks for task 2 and -0.5 becomes
			// 0.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			ValsaTor.GlobalSettings.EventStruct o = obj.GetTask(arg0);
			// The EventStruct returned by GetTask is pushed with PushObject as the single result.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTaskProgress(IntPtr L) {
		try {
			// Four arguments are required: the instance plus three numbers. Each number is
			// truncated to int the same way as in GetTask and passed in the order Lua gave them.
			ToLua.CheckArgsCount(L, 4);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.TaskSettings>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			obj.SetTaskProgress(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompleteTask(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.TaskSettings>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CompleteTask(arg0);
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastDailyRefresh(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)o;
			int ret = obj.lastDailyRefresh;
			// int fields are pushed with lua_pushinteger, so Lua receives whole numbers.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index lastDailyRefresh on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_signIndex(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)o;
			int ret = obj.signIndex;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index signIndex on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lasiSignTime(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)o;
			int ret = obj.lasiSignTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index lasiSignTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_taskList(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)o;
			List<ValsaTor.GlobalSettings.EventStruct> ret = obj.m_taskList;
			// The list is pushed as userdata through PushSealed rather than being converted into a
			// Lua table.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_taskList on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastDailyRefresh(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)o;
			// The same truncating cast applies here, so assigning lastDailyRefresh = 10.9 stores
			// 10. C# leaves the result undefined for doubles outside the int range under an
			// unchecked cast.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.lastDailyRefresh = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index lastDailyRefresh on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_signIndex(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.signIndex = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index signIndex on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lasiSignTime(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.lasiSignTime = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index lasiSignTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_taskList(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TaskSettings obj = (ValsaTor.GlobalSettings.TaskSettings)o;
			// Argument 2 must pass CheckObject for the List of EventStruct type before it replaces
			// m_taskList.
			List<ValsaTor.GlobalSettings.EventStruct> arg0 = (List<ValsaTor.GlobalSettings.EventStruct>)ToLua.CheckObject(L, 2, typeof(List<ValsaTor.GlobalSettings.EventStruct>));
			obj.m_taskList = arg0;
			return 0;
		}
		catch (Exception e) {
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_taskList on a nil value");
		}
	}
}
