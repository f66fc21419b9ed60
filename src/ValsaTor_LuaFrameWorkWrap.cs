/*
 * Exposes ValsaTor.LuaFrameWork to Lua through ToLua. Register declares the class with
 * IManager<LuaFrameWork> as its base and binds each Lua name to a static callback. Each callback
 * reads its arguments from the Lua stack, with the instance in slot 1 for method-style calls,
 * calls the matching C# member, and pushes any result back. Exceptions thrown inside a callback
 * are caught and turned into Lua errors by toluaL_exception, so they do not escape into native
 * code.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for ValsaTor.LuaFrameWork. Every callback returns the number of values it left on
/// the Lua stack.
/// </summary>
public class ValsaTor_LuaFrameWorkWrap
{
	/// <summary>
	/// Registrations must sit between BeginClass and EndClass so they land on this class's table.
	/// LFHandleEventMsg and LFHandleNetMsg get a null setter, so Lua can read them but cannot
	/// assign them.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.LuaFrameWork), typeof(ValsaTor.IManager<ValsaTor.LuaFrameWork>));
		L.RegFunction("OnUpdate", new LuaCSFunction(OnUpdate));
		L.RegFunction("CallLuaFunction", new LuaCSFunction(CallLuaFunction));
		L.RegFunction("InitialLua", new LuaCSFunction(InitialLua));
		L.RegFunction("GetLuaRefInfo", new LuaCSFunction(GetLuaRefInfo));
		L.RegFunction("LuaGC", new LuaCSFunction(LuaGC));
		L.RegFunction("GetLuaRefUnityObject", new LuaCSFunction(GetLuaRefUnityObject));
		L.RegFunction("New", _CreateValsaTor_LuaFrameWork);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("LFHandleEventMsg", get_LFHandleEventMsg, null);
		L.RegVar("LFHandleNetMsg", get_LFHandleNetMsg, null);
		L.EndClass();
	}

	/// <summary>
	/// Backs LuaFrameWork.New(), which accepts only a call with no arguments. A call such as
	/// LuaFrameWork.New(x) leaves one value on the stack and raises the ctor error. A colon call
	/// fails the same way, because it passes the class table as an argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValsaTor_LuaFrameWork(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ValsaTor.LuaFrameWork obj = new ValsaTor.LuaFrameWork();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.LuaFrameWork.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// CheckArgsCount(L, 1) demands exactly the instance, so Lua must call this as fw:OnUpdate(). A
	/// dot call without the instance, or any extra argument, raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.LuaFrameWork obj = (ValsaTor.LuaFrameWork)ToLua.CheckObject<ValsaTor.LuaFrameWork>(L, 1);
			obj.OnUpdate();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Expects two stack values: the instance and a string. Slot 2 goes through CheckString before
	/// the C# call, so a bad argument fails before CallLuaFunction runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CallLuaFunction(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ValsaTor.LuaFrameWork obj = (ValsaTor.LuaFrameWork)ToLua.CheckObject<ValsaTor.LuaFrameWork>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.CallLuaFunction(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The IEnumerator returned by InitialLua is not stepped here. It is pushed to Lua as an
	/// object, and the caller decides how to run it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitialLua(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.LuaFrameWork obj = (ValsaTor.LuaFrameWork)ToLua.CheckObject<ValsaTor.LuaFrameWork>(L, 1);
			System.Collections.IEnumerator o = obj.InitialLua();
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the text from GetLuaRefInfo to Lua as a single string result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaRefInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.LuaFrameWork obj = (ValsaTor.LuaFrameWork)ToLua.CheckObject<ValsaTor.LuaFrameWork>(L, 1);
			string o = obj.GetLuaRefInfo();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaGC(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.LuaFrameWork obj = (ValsaTor.LuaFrameWork)ToLua.CheckObject<ValsaTor.LuaFrameWork>(L, 1);
			obj.LuaGC();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Works like GetLuaRefInfo, pushing the string from GetLuaRefUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaRefUnityObject(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.LuaFrameWork obj = (ValsaTor.LuaFrameWork)ToLua.CheckObject<ValsaTor.LuaFrameWork>(L, 1);
			string o = obj.GetLuaRefUnityObject();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// ToObject reads slot 1 without a type check, so a nil or wrong object fails at the cast or
	/// member access and lands in the catch. o is declared before try so the catch can pass the
	/// possibly null instance to toluaL_exception along with the nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LFHandleEventMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFunction ret = ((ValsaTor.LuaFrameWork)o).LFHandleEventMsg;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LFHandleEventMsg on a nil value");
		}
	}

	/// <summary>
	/// Follows the same pattern as get_LFHandleEventMsg, pushing the stored LFHandleNetMsg
	/// LuaFunction through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LFHandleNetMsg(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaFunction ret = ((ValsaTor.LuaFrameWork)o).LFHandleNetMsg;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LFHandleNetMsg on a nil value");
		}
	}
}
