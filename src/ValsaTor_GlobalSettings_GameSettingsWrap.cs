/*
 * Exposes the game's GameSettings class to Lua scripts through the ToLua binding layer. Register
 * builds a Lua class table for GameSettings with SettingsGroup as its base, and maps method names,
 * a constructor, __tostring and property get/set pairs onto the static callbacks below. Each
 * callback reads its arguments from the Lua stack, where index 1 holds the instance and later
 * indices hold the arguments, converts them to C# types and calls the matching member. It then
 * pushes any result and returns how many values it pushed. Every callback catches exceptions and
 * turns them into Lua errors with toluaL_exception, so a failure surfaces in the calling script.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Static holder for the callbacks bound to GameSettings; it keeps no state of its own, and every
/// call works only on the instance and values passed on the Lua stack.
/// </summary>
public class ValsaTor_GlobalSettings_GameSettingsWrap
{
	/// <summary>
	/// Registers the whole GameSettings surface on the given state; all RegFunction and RegVar
	/// calls must sit between BeginClass and EndClass so they land in this class table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing SettingsGroup as the base type lets Lua lookups that miss on this table fall
		// through to the members registered for SettingsGroup.
		L.BeginClass(typeof(ValsaTor.GlobalSettings.GameSettings), typeof(ValsaTor.GlobalSettings.SettingsGroup));

		// Methods are called from Lua with colon syntax, such as settings:GetCompoundListToJson(),
		// so the instance arrives at stack index 1 and explicit arguments start at index 2.
		L.RegFunction("GetCompoundListToJson", new LuaCSFunction(GetCompoundListToJson));
		L.RegFunction("GetCompoundRecordToJson", new LuaCSFunction(GetCompoundRecordToJson));
		L.RegFunction("SetCompoundListFromJson", new LuaCSFunction(SetCompoundListFromJson));
		L.RegFunction("SetCompoundRecordFromJson", new LuaCSFunction(SetCompoundRecordFromJson));
		L.RegFunction("SetTreeSaveInfoFromJson", new LuaCSFunction(SetTreeSaveInfoFromJson));
		L.RegFunction("GetTreeSaveInfoToJson", new LuaCSFunction(GetTreeSaveInfoToJson));
		// The next four entries take or return numbers; their callbacks cast Lua numbers to int,
		// so fractional values passed from Lua are truncated before reaching GameSettings.
		L.RegFunction("SetCompoundData", new LuaCSFunction(SetCompoundData));
		L.RegFunction("SetCompoundRecord", new LuaCSFunction(SetCompoundRecord));
		L.RegFunction("SetWithdrawData", new LuaCSFunction(SetWithdrawData));
		L.RegFunction("GetWithdrawData", new LuaCSFunction(GetWithdrawData));
		// Lua scripts build an instance with GameSettings.New(), which reaches the parameterless
		// constructor; any argument makes the call fail.
		L.RegFunction("New", new LuaCSFunction(_CreateValsaTor_GlobalSettings_GameSettings));
		// Gives instances a printable form in Lua by routing tostring through the library's shared
		// op_ToString callback.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, so reading settings.devType calls get_devType
		// and assigning to it calls set_devType; a field left out here cannot be reached from Lua.
		L.RegVar("devType", new LuaCSFunction(get_devType), new LuaCSFunction(set_devType));
		L.RegVar("IsLogined", new LuaCSFunction(get_IsLogined), new LuaCSFunction(set_IsLogined));
		L.RegVar("IsBind", new LuaCSFunction(get_IsBind), new LuaCSFunction(set_IsBind));
		L.RegVar("Money", new LuaCSFunction(get_Money), new LuaCSFunction(set_Money));
		L.RegVar("Diamond", new LuaCSFunction(get_Diamond), new LuaCSFunction(set_Diamond));
		L.RegVar("IdiomLevel", new LuaCSFunction(get_IdiomLevel), new LuaCSFunction(set_IdiomLevel));
		L.RegVar("IdiomHintNum", new LuaCSFunction(get_IdiomHintNum), new LuaCSFunction(set_IdiomHintNum));
		L.RegVar("PlayerLevel", new LuaCSFunction(get_PlayerLevel), new LuaCSFunction(set_PlayerLevel));
		L.RegVar("CompoundNum", new LuaCSFunction(get_CompoundNum), new LuaCSFunction(set_CompoundNum));
		L.RegVar("Name", new LuaCSFunction(get_Name), new LuaCSFunction(set_Name));
		L.RegVar("HeadUrl", new LuaCSFunction(get_HeadUrl), new LuaCSFunction(set_HeadUrl));
		L.RegVar("TeachGuideId", new LuaCSFunction(get_TeachGuideId), new LuaCSFunction(set_TeachGuideId));
		L.RegVar("TeachStepId", new LuaCSFunction(get_TeachStepId), new LuaCSFunction(set_TeachStepId));
		L.RegVar("FishNum", new LuaCSFunction(get_FishNum), new LuaCSFunction(set_FishNum));
		L.RegVar("LastBoxTime", new LuaCSFunction(get_LastBoxTime), new LuaCSFunction(set_LastBoxTime));
		L.RegVar("TodayDiamond", new LuaCSFunction(get_TodayDiamond), new LuaCSFunction(set_TodayDiamond));
		L.RegVar("TotalDiamond", new LuaCSFunction(get_TotalDiamond), new LuaCSFunction(set_TotalDiamond));
		L.RegVar("TruntableFreeNum", new LuaCSFunction(get_TruntableFreeNum), new LuaCSFunction(set_TruntableFreeNum));
		L.RegVar("TreeInfo", new LuaCSFunction(get_TreeInfo), new LuaCSFunction(set_TreeInfo));
		L.RegVar("CompoundList", new LuaCSFunction(get_CompoundList), new LuaCSFunction(set_CompoundList));
		L.RegVar("RecordCompoundList", new LuaCSFunction(get_RecordCompoundList), new LuaCSFunction(set_RecordCompoundList));
		L.RegVar("WithdrawList", new LuaCSFunction(get_WithdrawList), new LuaCSFunction(set_WithdrawList));
		L.RegVar("DiamondRecordList", new LuaCSFunction(get_DiamondRecordList), new LuaCSFunction(set_DiamondRecordList));
		// Closes the class table opened by BeginClass; without it the registrations would not be
		// finished and later classes could end up in the wrong table.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as callable from native code, which ahead-of-time
	/// compiled platforms need before a managed method can be handed to the Lua runtime as a
	/// function pointer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateValsaTor_GlobalSettings_GameSettings(IntPtr L)
	{
		try
		{
			// The number of values on the stack equals the number of arguments given to New, since
			// a constructor call has no instance at index 1.
			int count = LuaDLL.lua_gettop(L);

			// Only the zero-argument form is supported; GameSettings.New() yields count 0 and
			// creates an object, while GameSettings.New(1) yields count 1 and takes the error
			// branch.
			if (count == 0)
			{
				ValsaTor.GlobalSettings.GameSettings obj = new ValsaTor.GlobalSettings.GameSettings();
				// The new object is pushed as userdata, and the return value 1 tells Lua that one
				// result is on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message, so the script sees a normal
				// error instead of a nil result.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.GameSettings.New");
			}
		}
		catch (Exception e)
		{
			// Any exception thrown by the constructor becomes a Lua error here, keeping managed
			// exceptions from escaping into the native Lua call.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCompoundListToJson(IntPtr L)
	{
		try
		{
			// Exactly one stack value, the instance, is allowed; a call that passes any extra
			// argument raises an argument-count error before the instance is touched.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when index 1 is nil or not a GameSettings, which is
			// how calling with a dot instead of a colon gets reported.
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			string o = obj.GetCompoundListToJson();
			// The JSON text returned by GameSettings is pushed as a Lua string, and the method
			// reports one result.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCompoundRecordToJson(IntPtr L)
	{
		try
		{
			// Same shape as GetCompoundListToJson: one instance argument in, one string out.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			string o = obj.GetCompoundRecordToJson();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetCompoundListFromJson(IntPtr L)
	{
		try
		{
			// Two stack values are required: the instance at index 1 and the JSON text at index 2.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			// CheckString raises a Lua error when index 2 cannot be read as a string, so a table
			// or boolean passed by mistake never reaches the parser.
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetCompoundListFromJson(arg0);
			// Returning 0 tells Lua the call produces no results, so a script that captures the
			// return value gets nil.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetCompoundRecordFromJson(IntPtr L)
	{
		try
		{
			// Mirrors SetCompoundListFromJson: instance plus one JSON string, and nothing is
			// returned to Lua.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetCompoundRecordFromJson(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTreeSaveInfoFromJson(IntPtr L)
	{
		try
		{
			// Takes the instance and a JSON string; the parsed tree state goes into GameSettings,
			// and the TreeInfo getter below exposes it.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetTreeSaveInfoFromJson(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTreeSaveInfoToJson(IntPtr L)
	{
		try
		{
			// One instance argument; the JSON form of the tree state comes back as a single Lua
			// string.
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			string o = obj.GetTreeSaveInfoToJson();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetCompoundData(IntPtr L)
	{
		try
		{
			// Three stack values: the instance followed by two numbers.
			ToLua.CheckArgsCount(L, 3);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			// luaL_checknumber returns a double, and the cast truncates toward zero, so 2.9
			// becomes 2 and -1.5 becomes -1; a value beyond the int range gives an unspecified
			// result in an unchecked conversion.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.SetCompoundData(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetCompoundRecord(IntPtr L)
	{
		try
		{
			// Same argument shape as SetCompoundData, instance plus two numbers, each truncated to
			// int.
			ToLua.CheckArgsCount(L, 3);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.SetCompoundRecord(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetWithdrawData(IntPtr L)
	{
		try
		{
			// Four stack values: the instance and three numbers, each truncated to int as in
			// SetCompoundData.
			ToLua.CheckArgsCount(L, 4);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			obj.SetWithdrawData(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetWithdrawData(IntPtr L)
	{
		try
		{
			// Two stack values: the instance and one number, truncated to int, that selects which
			// entry GetWithdrawData returns.
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			ValsaTor.GlobalSettings.EventStruct o = obj.GetWithdrawData(arg0);
			// The EventStruct result is pushed as a ToLua object so scripts can read its bound
			// members, and the call reports one result.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_devType(IntPtr L)
	{
		// The instance variable is declared before the try so the catch block can pass it to
		// toluaL_exception, which uses it to decide whether to report the nil-index message.
		object o = null;

		try
		{
			// ToObject does not check the type; a nil instance leaves o null, so the member access
			// below throws and the catch reports "attempt to index devType on a nil value".
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// The cast above throws when index 1 holds some other kind of object, and that
			// exception also goes through the catch.
			DevType ret = obj.devType;
			// ToLua.Push is used because devType has the DevType type rather than a primitive
			// type, so it is not pushed as a plain number or string like the other fields.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index devType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsLogined(IntPtr L)
	{
		object o = null;

		try
		{
			// Like every getter in this class, this reads the instance at index 1 without a type
			// check and pushes exactly one value.
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			bool ret = obj.IsLogined;
			// A C# bool becomes a Lua boolean, so scripts get true or false rather than 1 or 0.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLogined on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsBind(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			bool ret = obj.IsBind;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsBind on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Money(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// The uint is pushed as a Lua number, which is a double here; every uint value fits
			// exactly because doubles hold whole numbers up to 2 to the 53rd power.
			uint ret = obj.Money;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Money on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Diamond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// Diamond follows the same uint-to-number path as Money.
			uint ret = obj.Diamond;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Diamond on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IdiomLevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int ret = obj.IdiomLevel;
			// int fields are pushed with lua_pushinteger; the getters from IdiomLevel through
			// TruntableFreeNum, apart from the two double fields, use this path.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IdiomLevel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IdiomHintNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int ret = obj.IdiomHintNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IdiomHintNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PlayerLevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int ret = obj.PlayerLevel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayerLevel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CompoundNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int ret = obj.CompoundNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CompoundNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			string ret = obj.Name;
			// The string field is pushed as-is; its behaviour when the field is null depends on
			// lua_pushstring in the library layer.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Name on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeadUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			string ret = obj.HeadUrl;
			// HeadUrl is pushed through the same string path as Name.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeadUrl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TeachGuideId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int ret = obj.TeachGuideId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TeachGuideId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TeachStepId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int ret = obj.TeachStepId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TeachStepId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FishNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int ret = obj.FishNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FishNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastBoxTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// LastBoxTime is an int field, so it is pushed as a Lua integer like the counters
			// above it.
			int ret = obj.LastBoxTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastBoxTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TodayDiamond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// TodayDiamond is a double, so lua_pushnumber keeps its fractional part, unlike the
			// int fields.
			double ret = obj.TodayDiamond;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TodayDiamond on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TotalDiamond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// TotalDiamond uses the same double path as TodayDiamond.
			double ret = obj.TotalDiamond;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TotalDiamond on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TruntableFreeNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int ret = obj.TruntableFreeNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TruntableFreeNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TreeInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			ValsaTor.GlobalSettings.TreeSaveInfo ret = obj.TreeInfo;
			// The TreeSaveInfo value is pushed as a ToLua object, so scripts can read its
			// registered members but do not get a plain Lua table.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TreeInfo on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CompoundList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			List<int> ret = obj.CompoundList;
			// The list is pushed with PushSealed rather than converted element by element into a
			// Lua table, so Lua works with it through the members bound for List<int>.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CompoundList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RecordCompoundList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			List<int> ret = obj.RecordCompoundList;
			// RecordCompoundList is exposed the same way as CompoundList.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RecordCompoundList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WithdrawList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			List<ValsaTor.GlobalSettings.EventStruct> ret = obj.WithdrawList;
			// The EventStruct list is handed to Lua the same way as the int lists; single entries
			// can also be fetched by number through GetWithdrawData.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WithdrawList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DiamondRecordList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			List<ValsaTor.GlobalSettings.DiamondRecordInfo> ret = obj.DiamondRecordList;
			// DiamondRecordList follows the same list-pushing path as WithdrawList.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DiamondRecordList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_devType(IntPtr L)
	{
		// Setters declare the instance before the try for the same reason as the getters: the
		// catch needs it to build the nil-index message.
		object o = null;

		try
		{
			// For a property assignment from Lua, index 1 is the instance and index 2 is the new
			// value.
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// The non-generic CheckObject raises a Lua error when the value is not a DevType, so a
			// plain number or string is refused.
			DevType arg0 = (DevType)ToLua.CheckObject(L, 2, typeof(DevType));
			obj.devType = arg0;
			// Setters push nothing and return 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index devType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsLogined(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// luaL_checkboolean takes only a Lua boolean at index 2; a number or nil raises a Lua
			// error, so scripts cannot rely on truthiness here.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsLogined = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLogined on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsBind(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsBind = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsBind on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Money(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// The double from Lua is cast to uint, truncating toward zero so 3.7 becomes 3;
			// negative values or values above the uint range give an unspecified result in an
			// unchecked conversion.
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.Money = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Money on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Diamond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// Diamond uses the same uint conversion as Money, with the same handling of fractional
			// and out-of-range values.
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.Diamond = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Diamond on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IdiomLevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// The int setters from here through TruntableFreeNum, apart from the two double
			// fields, truncate the incoming number toward zero, so 5.99 is stored as 5.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.IdiomLevel = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IdiomLevel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IdiomHintNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.IdiomHintNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IdiomHintNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PlayerLevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.PlayerLevel = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayerLevel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CompoundNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CompoundNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CompoundNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// CheckString raises a Lua error when index 2 is not a string value.
			string arg0 = ToLua.CheckString(L, 2);
			obj.Name = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Name on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HeadUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// HeadUrl uses the same string check as Name.
			string arg0 = ToLua.CheckString(L, 2);
			obj.HeadUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeadUrl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TeachGuideId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.TeachGuideId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TeachGuideId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TeachStepId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.TeachStepId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TeachStepId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FishNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.FishNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FishNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LastBoxTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// LastBoxTime is stored as an int, so a fractional value passed from Lua loses its
			// fractional part.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LastBoxTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastBoxTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TodayDiamond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// luaL_checknumber already returns a double, so the cast changes nothing, and
			// fractional values are kept unlike in the int setters.
			double arg0 = (double)LuaDLL.luaL_checknumber(L, 2);
			obj.TodayDiamond = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TodayDiamond on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TotalDiamond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// TotalDiamond keeps the full double value, as TodayDiamond does.
			double arg0 = (double)LuaDLL.luaL_checknumber(L, 2);
			obj.TotalDiamond = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TotalDiamond on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TruntableFreeNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// The free count is stored as an int after truncation toward zero.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.TruntableFreeNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TruntableFreeNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TreeInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// The generic CheckObject raises a Lua error unless index 2 holds a TreeSaveInfo
			// object; a plain Lua table with matching keys is rejected.
			ValsaTor.GlobalSettings.TreeSaveInfo arg0 = (ValsaTor.GlobalSettings.TreeSaveInfo)ToLua.CheckObject<ValsaTor.GlobalSettings.TreeSaveInfo>(L, 2);
			obj.TreeInfo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TreeInfo on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CompoundList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// Index 2 must already be a List<int> userdata, such as one obtained from a getter or
			// built on the C# side; a Lua array table fails the type check.
			List<int> arg0 = (List<int>)ToLua.CheckObject(L, 2, typeof(List<int>));
			obj.CompoundList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CompoundList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RecordCompoundList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// RecordCompoundList takes the same List<int> userdata as CompoundList and rejects
			// plain Lua tables.
			List<int> arg0 = (List<int>)ToLua.CheckObject(L, 2, typeof(List<int>));
			obj.RecordCompoundList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RecordCompoundList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WithdrawList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// Index 2 must be a List of EventStruct objects; any other list or table raises a Lua
			// error.
			List<ValsaTor.GlobalSettings.EventStruct> arg0 = (List<ValsaTor.GlobalSettings.EventStruct>)ToLua.CheckObject(L, 2, typeof(List<ValsaTor.GlobalSettings.EventStruct>));
			obj.WithdrawList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WithdrawList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_DiamondRecordList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings.GameSettings obj = (ValsaTor.GlobalSettings.GameSettings)o;
			// Index 2 must be a List of DiamondRecordInfo objects, checked the same way as the
			// other list setters.
			List<ValsaTor.GlobalSettings.DiamondRecordInfo> arg0 = (List<ValsaTor.GlobalSettings.DiamondRecordInfo>)ToLua.CheckObject(L, 2, typeof(List<ValsaTor.GlobalSettings.DiamondRecordInfo>));
			obj.DiamondRecordList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DiamondRecordList on a nil value");
		}
	}
}
