/*
 * Exposes ValsaTor.MessageMgr to Lua, so scripts can create the manager, initialise it, register
 * receivers for an EventMsgType and send messages. Each callback checks its stack slots, with the
 * instance in slot 1, converts the Lua values to C# types and forwards the call. Exceptions become
 * Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for ValsaTor.MessageMgr. Only New pushes a result; the other callbacks return 0
/// values.
/// </summary>
public class ValsaTor_MessageMgrWrap
{
	/// <summary>
	/// AddReceicer is registered under exactly that spelling, so Lua code must use the same name.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.MessageMgr), typeof(ValsaTor.IManager<ValsaTor.MessageMgr>));
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("AddReceicer", new LuaCSFunction(AddReceicer));
		L.RegFunction("SendArgs", new LuaCSFunction(SendArgs));
		L.RegFunction("Send", new LuaCSFunction(Send));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("New", _CreateValsaTor_MessageMgr);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// New accepts no arguments. Any value on the stack raises the ctor error, including the class
	/// table from a colon call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateValsaTor_MessageMgr(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ValsaTor.MessageMgr obj = new ValsaTor.MessageMgr();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.MessageMgr.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.MessageMgr obj = (ValsaTor.MessageMgr)ToLua.CheckObject<ValsaTor.MessageMgr>(L, 1);
			obj.Init();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs exactly three slots: the instance, an EventMsgType in slot 2, and a value in slot 3
	/// that CheckDelegate turns into a DelegateMsgMethod. This lets a Lua function serve as the
	/// receiver.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddReceicer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ValsaTor.MessageMgr obj = (ValsaTor.MessageMgr)ToLua.CheckObject<ValsaTor.MessageMgr>(L, 1);
			ValsaTor.EventMsgType arg0 = (ValsaTor.EventMsgType)ToLua.CheckObject(L, 2, typeof(ValsaTor.EventMsgType));
			ValsaTor.DelegateMsgMethod arg1 = (ValsaTor.DelegateMsgMethod)ToLua.CheckDelegate<ValsaTor.DelegateMsgMethod>(L, 3);
			obj.AddReceicer(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unlike Send, this callback has no fixed argument count. Slots 1 to 3 are the instance, the
	/// type and the first payload, and everything from slot 4 on becomes the params array. For
	/// mgr:SendArgs(t, a, b, c) the stack holds 5 values, so count - 3 = 2 and arg2 holds b and c.
	/// For mgr:SendArgs(t, a), count is 3 and no extra values are taken.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendArgs(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			ValsaTor.MessageMgr obj = (ValsaTor.MessageMgr)ToLua.CheckObject<ValsaTor.MessageMgr>(L, 1);
			ValsaTor.EventMsgType arg0 = (ValsaTor.EventMsgType)ToLua.CheckObject(L, 2, typeof(ValsaTor.EventMsgType));
			object arg1 = ToLua.ToVarObject(L, 3);
			object[] arg2 = ToLua.ToParamsObject(L, 4, count - 3);
			obj.SendArgs(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes exactly four slots: the instance, the type and two payload values. Each payload is
	/// read with ToVarObject as the C# object matching its Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Send(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			ValsaTor.MessageMgr obj = (ValsaTor.MessageMgr)ToLua.CheckObject<ValsaTor.MessageMgr>(L, 1);
			ValsaTor.EventMsgType arg0 = (ValsaTor.EventMsgType)ToLua.CheckObject(L, 2, typeof(ValsaTor.EventMsgType));
			object arg1 = ToLua.ToVarObject(L, 3);
			object arg2 = ToLua.ToVarObject(L, 4);
			obj.Send(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ValsaTor.MessageMgr obj = (ValsaTor.MessageMgr)ToLua.CheckObject<ValsaTor.MessageMgr>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
