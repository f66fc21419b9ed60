/*
 * Binds the TreeSaveInfo type to Lua as a plain object with a no-argument constructor and seven
 * integer members: MaxPlayerLevel, MaxHomeLevel, MaxTreeLevel, TreeEndTime, CdIndex, TreeLevel and
 * HomeLevel. Each getter takes the instance from stack index 1 and pushes the int as a Lua
 * integer. Each setter takes the instance from index 1 and a number from index 2, truncates it to
 * int and assigns it. Failures in any callback become Lua errors carrying the member name.
 */
using LuaInterface;

public class ValsaTor_GlobalSettings_TreeSaveInfoWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// System.Object is given as the base, so no other registered class supplies members for
		// this type.
		L.BeginClass(typeof(ValsaTor.GlobalSettings.TreeSaveInfo), typeof(System.Object));
		L.RegFunction("New", _CreateValsaTor_GlobalSettings_TreeSaveInfo);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("MaxPlayerLevel", get_MaxPlayerLevel, set_MaxPlayerLevel);
		L.RegVar("MaxHomeLevel", get_MaxHomeLevel, set_MaxHomeLevel);
		L.RegVar("MaxTreeLevel", get_MaxTreeLevel, set_MaxTreeLevel);
		L.RegVar("TreeEndTime", get_TreeEndTime, set_TreeEndTime);
		L.RegVar("CdIndex", get_CdIndex, set_CdIndex);
		L.RegVar("TreeLevel", get_TreeLevel, set_TreeLevel);
		L.RegVar("HomeLevel", get_HomeLevel, set_HomeLevel);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateValsaTor_GlobalSettings_TreeSaveInfo(System.IntPtr L)
	{
		try
		{
			// The constructor accepts only zero arguments; any other count goes to the error
			// branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ValsaTor.GlobalSettings.TreeSaveInfo obj = new ValsaTor.GlobalSettings.TreeSaveInfo();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returns 1 for the single pushed instance.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.TreeSaveInfo.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxPlayerLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does not check the type; if index 1 is not a TreeSaveInfo, the next line's
			// cast throws and the catch reports it.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int ret = obj.MaxPlayerLevel;
			// The int is pushed as a Lua integer, so scripts see a whole number.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// Passing o lets the error name the member when the target was nil.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index MaxPlayerLevel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxHomeLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int ret = obj.MaxHomeLevel;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index MaxHomeLevel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MaxTreeLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int ret = obj.MaxTreeLevel;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index MaxTreeLevel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreeEndTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int ret = obj.TreeEndTime;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index TreeEndTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CdIndex(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int ret = obj.CdIndex;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index CdIndex on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TreeLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int ret = obj.TreeLevel;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index TreeLevel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HomeLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int ret = obj.HomeLevel;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index HomeLevel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaxPlayerLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			// luaL_checknumber raises a Lua error if index 2 is not a number. The int cast then
			// drops any fraction toward zero, so 3.7 stores 3 and -2.5 stores -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.MaxPlayerLevel = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index MaxPlayerLevel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaxHomeLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			// Same conversion as the other setters, so assigning 10.9 stores 10.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.MaxHomeLevel = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index MaxHomeLevel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MaxTreeLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			// The target comes from index 1 and the value from index 2, matching Lua's
			// info.MaxTreeLevel = n.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.MaxTreeLevel = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index MaxTreeLevel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TreeEndTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// TreeEndTime is stored as an int, so a Lua number with a fractional part loses it
			// here, as in the other setters.
			obj.TreeEndTime = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index TreeEndTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CdIndex(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Assigned with the same truncation as the other fields; the setter itself applies no
			// range check.
			obj.CdIndex = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index CdIndex on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TreeLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// No result is pushed, so the callback returns 0.
			obj.TreeLevel = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index TreeLevel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HomeLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.TreeSaveInfo obj = (ValsaTor.GlobalSettings.TreeSaveInfo)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The last of the seven setters, following the same index 1 target and index 2 number
			// pattern.
			obj.HomeLevel = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index HomeLevel on a nil value");
		}
	}
}
