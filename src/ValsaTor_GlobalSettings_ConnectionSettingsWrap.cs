/*
 * Exposes ValsaTor.GlobalSettings.ConnectionSettings to Lua through tolua. Register adds the type
 * as a Lua class based on SettingsGroup, with a constructor, a string conversion and one getter
 * (plus a setter for most) per property name. Each callback gets the raw Lua state and reads the
 * instance from stack slot 1. Setters also read the new value from slot 2, then push a result back
 * or push nothing. The callbacks share no state beyond the instance Lua passes in, and each one
 * turns any exception into a Lua error before returning to native code. Register must run on the
 * LuaState before any script uses the class.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and no fields, so every call works purely from what is on the Lua
/// stack at that moment.
/// </summary>
public class ValsaTor_GlobalSettings_ConnectionSettingsWrap
{
	/// <summary>
	/// Builds the Lua-side class. Every RegFunction and RegVar must sit between BeginClass and
	/// EndClass, because they add to the class that BeginClass opened.
	/// </summary>
	public static void Register(LuaState L)
	{
		// The second type argument records SettingsGroup as the base class, so this class is
		// linked to that type's registration rather than standing alone.
		L.BeginClass(typeof(ValsaTor.GlobalSettings.ConnectionSettings), typeof(ValsaTor.GlobalSettings.SettingsGroup));
		// Lua code creates instances through New, which maps to the zero-argument constructor
		// callback below.
		L.RegFunction("New", _CreateValsaTor_GlobalSettings_ConnectionSettings);
		// Lua's tostring on an instance goes through ToLua's shared op_ToString handler rather
		// than a handler written for this type.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a Lua field name with a getter and a setter: reading
		// obj.SERVER_ADDR_EDITOR in Lua calls the getter, and assigning to it calls the setter.
		L.RegVar("SERVER_ADDR_EDITOR", get_SERVER_ADDR_EDITOR, set_SERVER_ADDR_EDITOR);
		L.RegVar("SERVER_ADDR_DEVICE", get_SERVER_ADDR_DEVICE, set_SERVER_ADDR_DEVICE);
		L.RegVar("SERVER_API_HTTPS_AUTH", get_SERVER_API_HTTPS_AUTH, set_SERVER_API_HTTPS_AUTH);
		L.RegVar("SERVER_API_HTTPS_SYNC", get_SERVER_API_HTTPS_SYNC, set_SERVER_API_HTTPS_SYNC);
		L.RegVar("SERVER_API_HTTPS_SYNC_STATE", get_SERVER_API_HTTPS_SYNC_STATE, set_SERVER_API_HTTPS_SYNC_STATE);
		L.RegVar("SERVER_API_HTTPS_GET_GOLD", get_SERVER_API_HTTPS_GET_GOLD, set_SERVER_API_HTTPS_GET_GOLD);
		L.RegVar("SERVER_API_HTTPS_GET_RMB", get_SERVER_API_HTTPS_GET_RMB, set_SERVER_API_HTTPS_GET_RMB);
		L.RegVar("SERVER_API_HTTPS_GET_GOLD_HISTORY", get_SERVER_API_HTTPS_GET_GOLD_HISTORY, set_SERVER_API_HTTPS_GET_GOLD_HISTORY);
		L.RegVar("SERVER_API_HTTPS_VERTIFY", get_SERVER_API_HTTPS_VERTIFY, set_SERVER_API_HTTPS_VERTIFY);
		L.RegVar("SERVER_API_HTTPS_GET_USERINFO", get_SERVER_API_HTTPS_GET_USERINFO, set_SERVER_API_HTTPS_GET_USERINFO);
		L.RegVar("SERVER_API_HTTPS_BIND_WECHAT", get_SERVER_API_HTTPS_BIND_WECHAT, set_SERVER_API_HTTPS_BIND_WECHAT);
		L.RegVar("SERVER_API_HTTPS_LUCKYDRAW", get_SERVER_API_HTTPS_LUCKYDRAW, set_SERVER_API_HTTPS_LUCKYDRAW);
		L.RegVar("SERVER_API_HTTPS_GET_TIME", get_SERVER_API_HTTPS_GET_TIME, set_SERVER_API_HTTPS_GET_TIME);
		// The pairs from here on mix string, bool, double, long and int values; each callback
		// below uses the push or check call that matches its property type.
		L.RegVar("Token", get_Token, set_Token);
		L.RegVar("OsName", get_OsName, set_OsName);
		L.RegVar("AppPackageName", get_AppPackageName, set_AppPackageName);
		L.RegVar("AppVersion", get_AppVersion, set_AppVersion);
		L.RegVar("Openid", get_Openid, set_Openid);
		L.RegVar("Unionid", get_Unionid, set_Unionid);
		L.RegVar("HeadUrl", get_HeadUrl, set_HeadUrl);
		L.RegVar("IsVertify", get_IsVertify, set_IsVertify);
		L.RegVar("IsGuest", get_IsGuest, set_IsGuest);
		L.RegVar("IsNewUser", get_IsNewUser, set_IsNewUser);
		L.RegVar("UserId", get_UserId, set_UserId);
		// RegisterTime and LastPushUserTime are doubles and cross to Lua as plain numbers.
		L.RegVar("RegisterTime", get_RegisterTime, set_RegisterTime);
		L.RegVar("LastPushUserTime", get_LastPushUserTime, set_LastPushUserTime);
		// IsUpdate is held as a long despite its name, so Lua sees and must assign an integer
		// here, not a boolean.
		L.RegVar("IsUpdate", get_IsUpdate, set_IsUpdate);
		L.RegVar("UpdateMode", get_UpdateMode, set_UpdateMode);
		L.RegVar("UpdateType", get_UpdateType, set_UpdateType);
		L.RegVar("UpdateUrl", get_UpdateUrl, set_UpdateUrl);
		// SERVER_ADDR, DeviceId and Time are registered with a null setter, so Lua can read them,
		// but this wrapper gives Lua no way to assign them.
		L.RegVar("SERVER_ADDR", get_SERVER_ADDR, null);
		L.RegVar("DeviceId", get_DeviceId, null);
		L.RegVar("Time", get_Time, null);
		// Closes the class opened by BeginClass; no registration for this type may come after it.
		L.EndClass();
	}

	/// <summary>
	/// Backs ConnectionSettings.New. MonoPInvokeCallback marks the static method as a native
	/// callback so ahead-of-time Mono builds can hand it to the Lua C library. The returned int is
	/// the number of values left on the Lua stack for the caller.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateValsaTor_GlobalSettings_ConnectionSettings(IntPtr L)
	{
		try
		{
			// lua_gettop returns how many arguments Lua passed. ConnectionSettings.New() arrives
			// with 0. ConnectionSettings:New() passes the class table itself as an argument, so
			// count is 1 and the call fails.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				var obj = new ValsaTor.GlobalSettings.ConnectionSettings();
				// PushObject wraps the new instance for Lua, so later field reads and writes on it
				// reach the getters and setters registered above.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument count other than zero raises a Lua error that names the
				// constructor, instead of ignoring the extra values.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.ConnectionSettings.New");
			}
		}
		catch (Exception e)
		{
			// Converts a managed exception from the constructor into a Lua error, so the exception
			// does not leave the native callback.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter for SERVER_ADDR_EDITOR. Lua places the receiver in slot 1, the cast recovers the C#
	/// instance, and the string value is pushed back as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_ADDR_EDITOR(IntPtr L)
	{
		// o starts as null so the catch block can always pass it along, even when ToObject throws
		// before o is assigned.
		object o = null;

		try
		{
			// A nil receiver comes back as null. C# accepts a cast of null, so the failure shows
			// up one line later as a null dereference on the property read.
			o = ToLua.ToObject(L, 1);
			// A receiver of some other C# type fails here with an InvalidCastException, which the
			// catch block also turns into a Lua error.
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_ADDR_EDITOR;
			LuaDLL.lua_pushstring(L, ret);
			// Returning 1 tells Lua that exactly one value was pushed.
			return 1;
		}
		catch(Exception e)
		{
			// Both the receiver and a nil-index message go to toluaL_exception, which builds the
			// Lua error for whichever failure occurred.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_ADDR_EDITOR on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_ADDR_DEVICE: reads the string from the slot-1 instance and pushes it as
	/// the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_ADDR_DEVICE(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_ADDR_DEVICE;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_ADDR_DEVICE on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_AUTH, using the same slot-1 cast-and-push steps as the getters
	/// above.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_AUTH(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_AUTH;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_AUTH on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_SYNC; the property's string goes onto the Lua stack unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_SYNC(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_SYNC;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_SYNC on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_SYNC_STATE, which is a field separate from
	/// SERVER_API_HTTPS_SYNC, with its own getter and setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_SYNC_STATE(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_SYNC_STATE;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_SYNC_STATE on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_GET_GOLD; returns one string value to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_GET_GOLD(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_GET_GOLD;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_GOLD on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_GET_RMB; a nil receiver ends in the catch block with this
	/// property's name in the message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_GET_RMB(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_GET_RMB;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_RMB on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_GET_GOLD_HISTORY, separate from SERVER_API_HTTPS_GET_GOLD
	/// despite the shared prefix.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_GET_GOLD_HISTORY(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_GET_GOLD_HISTORY;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_GOLD_HISTORY on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_VERTIFY; the name is spelled this way in both C# and Lua, so
	/// scripts must use the same spelling.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_VERTIFY(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_VERTIFY;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_VERTIFY on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_GET_USERINFO, pushing the stored string as the only result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_GET_USERINFO(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_GET_USERINFO;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_USERINFO on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_BIND_WECHAT, using the same cast-then-push steps as the other
	/// string getters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_BIND_WECHAT(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_BIND_WECHAT;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_BIND_WECHAT on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_LUCKYDRAW; returns one string value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_LUCKYDRAW(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_LUCKYDRAW;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_LUCKYDRAW on a nil value");
		}
	}

	/// <summary>
	/// Getter for SERVER_API_HTTPS_GET_TIME; this holds a string setting and is not the read-only
	/// Time field registered last.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_API_HTTPS_GET_TIME(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_API_HTTPS_GET_TIME;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_TIME on a nil value");
		}
	}

	/// <summary>
	/// Getter for Token; the string is pushed as stored, with no conversion on the way to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Token(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.Token;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Token on a nil value");
		}
	}

	/// <summary>
	/// Getter for OsName, pushed to Lua as a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_OsName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.OsName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OsName on a nil value");
		}
	}

	/// <summary>
	/// Getter for AppPackageName, pushed to Lua as a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AppPackageName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.AppPackageName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppPackageName on a nil value");
		}
	}

	/// <summary>
	/// Getter for AppVersion. It is a string, so Lua gets the text as stored rather than a number
	/// to compare.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AppVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.AppVersion;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppVersion on a nil value");
		}
	}

	/// <summary>
	/// Getter for Openid; one string result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Openid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.Openid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Openid on a nil value");
		}
	}

	/// <summary>
	/// Getter for Unionid; one string result, kept separate from Openid.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Unionid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.Unionid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Unionid on a nil value");
		}
	}

	/// <summary>
	/// Getter for HeadUrl; returns the stored string unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_HeadUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.HeadUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeadUrl on a nil value");
		}
	}

	/// <summary>
	/// Getter for IsVertify; lua_pushboolean hands Lua a real true or false, not 1 or 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_IsVertify(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.IsVertify;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsVertify on a nil value");
		}
	}

	/// <summary>
	/// Getter for IsGuest, pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_IsGuest(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.IsGuest;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsGuest on a nil value");
		}
	}

	/// <summary>
	/// Getter for IsNewUser, pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_IsNewUser(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.IsNewUser;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsNewUser on a nil value");
		}
	}

	/// <summary>
	/// Getter for UserId. It is a string, not a number, so Lua code that compares it with numbers
	/// must convert it first.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_UserId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.UserId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UserId on a nil value");
		}
	}

	/// <summary>
	/// Getter for RegisterTime; lua_pushnumber passes the double through as a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_RegisterTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.RegisterTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RegisterTime on a nil value");
		}
	}

	/// <summary>
	/// Getter for LastPushUserTime, pushed as a Lua number just like RegisterTime.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_LastPushUserTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.LastPushUserTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastPushUserTime on a nil value");
		}
	}

	/// <summary>
	/// Getter for IsUpdate. The long goes through tolua_pushint64 instead of lua_pushnumber, so it
	/// never passes through a double, which holds integers exactly only up to 2^53.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_IsUpdate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.IsUpdate;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsUpdate on a nil value");
		}
	}

	/// <summary>
	/// Getter for UpdateMode; the int is pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_UpdateMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.UpdateMode;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateMode on a nil value");
		}
	}

	/// <summary>
	/// Getter for UpdateType, pushed as an integer like UpdateMode.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_UpdateType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.UpdateType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateType on a nil value");
		}
	}

	/// <summary>
	/// Getter for UpdateUrl; one string result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_UpdateUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.UpdateUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateUrl on a nil value");
		}
	}

	/// <summary>
	/// Read-only getter for SERVER_ADDR; Register pairs it with no setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SERVER_ADDR(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.SERVER_ADDR;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_ADDR on a nil value");
		}
	}

	/// <summary>
	/// Read-only getter for DeviceId, pushed as a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_DeviceId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.DeviceId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DeviceId on a nil value");
		}
	}

	/// <summary>
	/// Read-only getter for Time. The value reaches Lua as a string, so comparing it with a number
	/// using &lt; raises a Lua error unless it is converted first.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Time(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			var ret = obj.Time;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Time on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_ADDR_EDITOR: slot 1 holds the receiver and slot 2 the value being
	/// assigned. CheckString runs before the write, so a rejected value leaves the property
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_ADDR_EDITOR(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			// Slot 2 is the right-hand side of the Lua assignment obj.SERVER_ADDR_EDITOR = value.
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_ADDR_EDITOR = arg0;
			// Returning 0 pushes nothing, since a Lua assignment produces no values.
			return 0;
		}
		catch(Exception e)
		{
			// A failure on the receiver or on the value both end here and become a Lua error using
			// this property's message.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_ADDR_EDITOR on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_ADDR_DEVICE; the value in slot 2 is checked as a string before the
	/// assignment.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_ADDR_DEVICE(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_ADDR_DEVICE = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_ADDR_DEVICE on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_AUTH; the value is validated first and then stored, returning no
	/// results.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_AUTH(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_AUTH = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_AUTH on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_SYNC; it does not touch SERVER_API_HTTPS_SYNC_STATE.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_SYNC(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_SYNC = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_SYNC on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_SYNC_STATE, with the same check-then-assign order.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_SYNC_STATE(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_SYNC_STATE = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_SYNC_STATE on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_GET_GOLD; a non-string value in slot 2 stops the call before the
	/// write.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_GET_GOLD(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_GET_GOLD = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_GOLD on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_GET_RMB; stores the checked string on the slot-1 instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_GET_RMB(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_GET_RMB = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_RMB on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_GET_GOLD_HISTORY; stores the checked string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_GET_GOLD_HISTORY(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_GET_GOLD_HISTORY = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_GOLD_HISTORY on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_VERTIFY, which expects the same spelling as its getter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_VERTIFY(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_VERTIFY = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_VERTIFY on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_GET_USERINFO; check first, then assign.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_GET_USERINFO(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_GET_USERINFO = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_USERINFO on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_BIND_WECHAT; stores the checked string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_BIND_WECHAT(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_BIND_WECHAT = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_BIND_WECHAT on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_LUCKYDRAW; stores the checked string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_LUCKYDRAW(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_LUCKYDRAW = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_LUCKYDRAW on a nil value");
		}
	}

	/// <summary>
	/// Setter for SERVER_API_HTTPS_GET_TIME; it does not change the read-only Time field.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SERVER_API_HTTPS_GET_TIME(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.SERVER_API_HTTPS_GET_TIME = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SERVER_API_HTTPS_GET_TIME on a nil value");
		}
	}

	/// <summary>
	/// Setter for Token; the new string replaces the old one only after CheckString accepts slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Token(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Token = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Token on a nil value");
		}
	}

	/// <summary>
	/// Setter for OsName; stores the checked string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OsName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.OsName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OsName on a nil value");
		}
	}

	/// <summary>
	/// Setter for AppPackageName; stores the checked string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AppPackageName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.AppPackageName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppPackageName on a nil value");
		}
	}

	/// <summary>
	/// Setter for AppVersion, stored as a string, so a Lua number passed here is handled by
	/// CheckString rather than kept as a number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AppVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.AppVersion = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppVersion on a nil value");
		}
	}

	/// <summary>
	/// Setter for Openid; stores the checked string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Openid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Openid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Openid on a nil value");
		}
	}

	/// <summary>
	/// Setter for Unionid; stores the checked string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Unionid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Unionid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Unionid on a nil value");
		}
	}

	/// <summary>
	/// Setter for HeadUrl; stores the checked string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HeadUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.HeadUrl = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeadUrl on a nil value");
		}
	}

	/// <summary>
	/// Setter for IsVertify. luaL_checkboolean reads slot 2 as a boolean before the property is
	/// written.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsVertify(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsVertify = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsVertify on a nil value");
		}
	}

	/// <summary>
	/// Setter for IsGuest, read from slot 2 as a boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsGuest(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsGuest = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsGuest on a nil value");
		}
	}

	/// <summary>
	/// Setter for IsNewUser, read from slot 2 as a boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsNewUser(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsNewUser = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsNewUser on a nil value");
		}
	}

	/// <summary>
	/// Setter for UserId. It expects a string, matching the getter, which pushes a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UserId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.UserId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UserId on a nil value");
		}
	}

	/// <summary>
	/// Setter for RegisterTime. luaL_checknumber raises a Lua error for values that are not numbers
	/// and accepts numeric strings, so "12.5" is stored as 12.5.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RegisterTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			// The cast only restates the double type that luaL_checknumber already returns, so no
			// precision is lost here.
			double arg0 = (double)LuaDLL.luaL_checknumber(L, 2);
			obj.RegisterTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RegisterTime on a nil value");
		}
	}

	/// <summary>
	/// Setter for LastPushUserTime; like RegisterTime, it takes any Lua number, fractions included.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LastPushUserTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			double arg0 = (double)LuaDLL.luaL_checknumber(L, 2);
			obj.LastPushUserTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastPushUserTime on a nil value");
		}
	}

	/// <summary>
	/// Setter for IsUpdate. tolua_checkint64 reads slot 2 as a long, so the full 64-bit range
	/// survives, matching the int64 push in the getter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsUpdate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.IsUpdate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsUpdate on a nil value");
		}
	}

	/// <summary>
	/// Setter for UpdateMode; the Lua number is narrowed to an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdateMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			// The (int) cast truncates toward zero, so 3.9 becomes 3 and -1.5 becomes -1. Outside
			// the int range, this unchecked conversion gives an unspecified result in C#.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UpdateMode = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateMode on a nil value");
		}
	}

	/// <summary>
	/// Setter for UpdateType, narrowed to an int in the same way as UpdateMode.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdateType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			// Truncates like UpdateMode: 2.99 is stored as 2, not rounded up to 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UpdateType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateType on a nil value");
		}
	}

	/// <summary>
	/// Setter for UpdateUrl, the last writable field. CheckString accepts the value before it is
	/// stored, and the call returns no results.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdateUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.ConnectionSettings obj = (ValsaTor.GlobalSettings.ConnectionSettings)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.UpdateUrl = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateUrl on a nil value");
		}
	}
}
