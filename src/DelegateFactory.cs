using System;
using LuaInterface;
using ValsaTor;

/// <summary>
/// Tells ToLua.CheckDelegate how each delegate type the wraps take is built from a Lua function:
/// the delegate calls the function with its arguments (a Lua error comes back as a LuaException).
/// </summary>
public static class DelegateFactory
{
	public static void Init()
	{
		ToLua.RegDelegate<DelegateMethod>(func => param => func.Call(param));
		ToLua.RegDelegate<DelegateFloatMethod>(func => value => func.Call(value));
		ToLua.RegDelegate<DelegateMsgMethod>(func => (key, param) => func.Call(key, param));
		ToLua.RegDelegate<DelegateVector2Method>(func => value => func.Call(value));
		ToLua.RegDelegate<DelegateRefreshBagGrid>(func => (index, item) => func.Call(index, item));
		ToLua.RegDelegate<DeletePagingGridPageChange>(func => page => func.Call(page));
		ToLua.RegDelegate<Action<bool>>(func => value => func.Call(value));
		ToLua.RegDelegate<Action<byte[]>>(func => bytes => func.Call(bytes));
	}
}
