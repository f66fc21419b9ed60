/*
 * Exposes the GlobalSettings asset type to Lua. Register binds the static Save, Load and New
 * functions, an equality and a tostring metamethod, and the property accessors, each to one of the
 * static callbacks below. Each callback receives the interpreter state pointer. It reads its
 * arguments off the Lua stack, calls the matching C# member, pushes any result back, and returns
 * how many values it pushed. Instance is static, while Connection, Launch, Game, Task, Dot and
 * UnSerialize are read from the object at stack index 1. Every callback catches exceptions and
 * turns them into Lua errors, so none escapes into the native caller.
 */
using LuaInterface;

public class ValsaTor_GlobalSettingsWrap
{
	/// <summary>
	/// Must run on the LuaState before scripts use GlobalSettings. The registrations between
	/// BeginClass and EndClass attach to this class, and ScriptableObject is named as its base
	/// type.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ValsaTor.GlobalSettings), typeof(UnityEngine.ScriptableObject));
		L.RegFunction("Save", Save);
		L.RegFunction("Load", Load);
		L.RegFunction("New", _CreateValsaTor_GlobalSettings);
		L.RegFunction("__eq", op_Equality);
		// Uses the library's shared tostring handler rather than one written for this type.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, set_Instance);
		L.RegVar("Connection", get_Connection, set_Connection);
		L.RegVar("Launch", get_Launch, set_Launch);
		L.RegVar("Game", get_Game, set_Game);
		L.RegVar("Task", get_Task, set_Task);
		L.RegVar("Dot", get_Dot, set_Dot);
		// Passing null as the setter leaves UnSerialize readable but not assignable from Lua.
		L.RegVar("UnSerialize", get_UnSerialize, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets the static method be handed to native Lua as a callback under
	/// ahead-of-time compilation, where a delegate could not otherwise be marshalled.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateValsaTor_GlobalSettings(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments on the stack, so New() creates one object
			// while New(1) takes the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ValsaTor.GlobalSettings obj = new ValsaTor.GlobalSettings();
				LuaInterface.ToLua.Push(L, obj);
				// Returns 1 because exactly one value, the new object, was pushed.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ValsaTor.GlobalSettings.New");
			}
		}
		catch(System.Exception e)
		{
			// Converts any managed exception into a Lua error, so it does not cross the native
			// boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Save(System.IntPtr L)
	{
		try
		{
			// Save and Load take no Lua arguments; CheckArgsCount raises an error before the
			// static call runs if any are passed.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ValsaTor.GlobalSettings.Save();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Load(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ValsaTor.GlobalSettings.Load();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does not check the type, so a value that is not a UnityEngine.Object makes
			// the cast throw, and the catch reports that as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded == rather than reference identity, so Unity's
			// rules apply, including a destroyed object comparing equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// A static property, so no self argument is read from the stack.
			LuaInterface.ToLua.Push(L, ValsaTor.GlobalSettings.Instance);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Connection(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Index 1 holds the object being indexed. o is declared outside the try so the catch
			// can pass it to toluaL_exception and report a nil target with the attempt-to-index
			// message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.ConnectionSettings ret = obj.Connection;
			// One value is pushed, hence the return of 1.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Connection on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Launch(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.LauncherSettings ret = obj.Launch;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Launch on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Game(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.GameSettings ret = obj.Game;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Game on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Task(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.TaskSettings ret = obj.Task;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Task on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Dot(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.DotSettings ret = obj.Dot;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Dot on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UnSerialize(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.UnSerializeSettings ret = obj.UnSerialize;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index UnSerialize on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Instance(System.IntPtr L)
	{
		try
		{
			// For this static property the new value sits at stack index 2. CheckObject raises an
			// error when that value is not a GlobalSettings.
			ValsaTor.GlobalSettings.Instance = (ValsaTor.GlobalSettings)LuaInterface.ToLua.CheckObject<ValsaTor.GlobalSettings>(L, 2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Connection(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			// Matches Lua's obj.Connection = value, with the target at index 1 and the value at
			// index 2. Only the value is type-checked by CheckObject; a wrong target type surfaces
			// as a cast exception instead.
			ValsaTor.GlobalSettings.ConnectionSettings arg0 = (ValsaTor.GlobalSettings.ConnectionSettings)LuaInterface.ToLua.CheckObject<ValsaTor.GlobalSettings.ConnectionSettings>(L, 2);
			obj.Connection = arg0;
			// Returns 0 because an assignment pushes nothing back to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Connection on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Launch(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.LauncherSettings arg0 = (ValsaTor.GlobalSettings.LauncherSettings)LuaInterface.ToLua.CheckObject<ValsaTor.GlobalSettings.LauncherSettings>(L, 2);
			obj.Launch = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Launch on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Game(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.GameSettings arg0 = (ValsaTor.GlobalSettings.GameSettings)LuaInterface.ToLua.CheckObject<ValsaTor.GlobalSettings.GameSettings>(L, 2);
			obj.Game = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Game on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Task(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.TaskSettings arg0 = (ValsaTor.GlobalSettings.TaskSettings)LuaInterface.ToLua.CheckObject<ValsaTor.GlobalSettings.TaskSettings>(L, 2);
			obj.Task = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Task on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Dot(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.GlobalSettings obj = (ValsaTor.GlobalSettings)o;
			ValsaTor.GlobalSettings.DotSettings arg0 = (ValsaTor.GlobalSettings.DotSettings)LuaInterface.ToLua.CheckObject<ValsaTor.GlobalSettings.DotSettings>(L, 2);
			obj.Dot = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Dot on a nil value");
		}
	}
}
