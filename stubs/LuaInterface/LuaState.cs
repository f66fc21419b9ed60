// Stand-in for the ToLua runtime (LuaInterface): LuaState, one Lua 5.4 state (KeraLua) with the class
// registration the wraps use (BeginModule/BeginClass/RegFunction/RegVar/EndClass), the stack calls
// LuaFrameWork makes, and the call trampoline that carries C# errors out as Lua errors.
//
// Every C# function reaches Lua as a C closure over one trampoline; a registered function is further
// wrapped in a small Lua function that raises error(msg) when the C# side returned the error sentinel,
// so no Lua error is ever raised from inside a C# frame. A class is a Lua table (placed in the current
// module) plus an instance metatable holding funcs, gets, sets and base (the nearest registered base
// type's metatable).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
	public enum LuaGCOptions
	{
		LUA_GCCOLLECT = 2,
	}

	public class LuaState
	{
		const string Runtime = @"
local ERR, log = ...
local error, type, tostring, select, setmetatable, rawset = error, type, tostring, select, setmetatable, rawset
local concat, traceback = table.concat, debug.traceback

-- Tail-called by every wrapper, so level 2 is the script that made the call.
local function pass(first, ...)
	if first == ERR then error((...), 2) end
	return first, ...
end

local function wrap(raw)
	return function(...) return pass(raw(...)) end
end

local function index(mt, o, k)
	local m = mt
	repeat
		local f = m.funcs[k]
		if f ~= nil then return f end
		local g = m.gets[k]
		if g ~= nil then return pass(g(o)) end
		m = m.base
	until m == nil
	if mt.geti ~= nil and type(k) == 'number' then return pass(mt.geti(o, k)) end
	return nil
end

local function newindex(mt, o, k, v, free)
	local m = mt
	repeat
		local s = m.sets[k]
		if s ~= nil then return pass(s(o, v)) end
		if m.gets[k] ~= nil then error(""property '"" .. tostring(k) .. ""' is read-only"", 2) end
		m = m.base
	until m == nil
	if free then return rawset(o, k, v) end
	error(""field or property '"" .. tostring(k) .. ""' does not exist"", 2)
end

local function newclass(cls, gc, eq, tostr)
	local mt = { funcs = {}, gets = {}, sets = {}, __cs = true, __gc = gc, __eq = eq, __tostring = tostr }
	mt.__index = function(o, k) return index(mt, o, k) end
	mt.__newindex = function(o, k, v) return newindex(mt, o, k, v) end
	if cls ~= nil then
		setmetatable(cls, {
			__index = function(t, k) return index(mt, t, k) end,
			__newindex = function(t, k, v) return newindex(mt, t, k, v, true) end,
		})
	end
	return mt
end

local function handler(e)
	return { msg = tostring(e), tb = traceback('', 2) }
end

print = function(...)
	local n = select('#', ...)
	local t = { ... }
	for i = 1, n do t[i] = tostring(t[i]) end
	log(concat(t, '\t', 1, n))
end

return wrap, newclass, handler, setmetatable({}, { __mode = 'v' })
";

		static readonly ConcurrentDictionary<Lua, LuaState> states = new ConcurrentDictionary<Lua, LuaState>();
		static readonly Dictionary<LuaCSFunction, int> functionIds = new Dictionary<LuaCSFunction, int>();
		static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
		static readonly KeraLua.LuaFunction trampoline = Trampoline;
		static volatile LuaState mainState;

		internal readonly Lua lua;
		internal readonly ObjectTranslator translator = new ObjectTranslator();
		internal readonly int errRef, uboxRef;
		readonly int wrapRef, newclassRef, handlerRef, objectMeta;
		readonly Dictionary<Type, int> metas = new Dictionary<Type, int>();
		readonly ConcurrentDictionary<Type, int> metaCache = new ConcurrentDictionary<Type, int>();
		readonly ConcurrentQueue<int> releasedRefs = new ConcurrentQueue<int>();
		Type classBase;

		public LuaState()
		{
			lua = new Lua(true);
			lua.Encoding = Encoding.UTF8;
			states[lua] = this;
			mainState = this;

			lua.NewTable();
			lua.PushCopy(-1);
			errRef = lua.Ref(LuaRegistry.Index);
			lua.LoadString(Runtime, "=tolua");
			lua.Insert(-2);
			PushCSFunction(Log);
			Invoke(2, 4);
			uboxRef = lua.Ref(LuaRegistry.Index);
			handlerRef = lua.Ref(LuaRegistry.Index);
			newclassRef = lua.Ref(LuaRegistry.Index);
			wrapRef = lua.Ref(LuaRegistry.Index);

			// Objects whose type (and every base) has no wrap get a metatable with no members;
			// arrays get Length, a 0-based indexer and #.
			objectMeta = NewMeta(false);
			metas[typeof(object)] = objectMeta;
			int arrayMeta = NewMeta(false);
			metas[typeof(Array)] = arrayMeta;
			lua.RawGetInteger(LuaRegistry.Index, arrayMeta);
			SetBase(objectMeta);
			lua.GetField(-1, "gets");
			PushCSFunction(ArrayLength);
			lua.SetField(-2, "Length");
			lua.Pop(1);
			PushCSFunction(ArrayIndex);
			lua.SetField(-2, "geti");
			PushCSFunction(ArrayLength);
			lua.SetField(-2, "__len");
			lua.Pop(1);
		}

		/// <summary>The translator of the state L belongs to; IntPtr.Zero gives the main (last created) state's.</summary>
		public static ObjectTranslator GetTranslator(IntPtr L)
		{
			return (L == IntPtr.Zero ? mainState : Of(L)).translator;
		}

		internal static LuaState Of(IntPtr L)
		{
			return states[Lua.FromIntPtr(L).MainThread];
		}

		/// <summary>Bindings and the base library are ready once constructed; nothing is left to start.</summary>
		public void Start()
		{
		}

		public void DoFile(string fileName)
		{
			int top = lua.GetTop();

			try
			{
				if (!LuaDLL.luaL_dofile(lua.Handle, fileName))
				{
					throw new LuaException(lua.ToString(-1, false), LuaException.GetLastError());
				}
			}
			finally
			{
				lua.SetTop(top);
			}
		}

		/// <summary>The global function name (dotted names walk tables), or null.</summary>
		public LuaFunction GetFunction(string name, bool beLogMiss = true)
		{
			int top = lua.GetTop();
			lua.CheckStack(2);
			lua.PushGlobalTable();

			foreach (string part in name.Split('.'))
			{
				if (lua.Type(-1) != LuaType.Table)
				{
					break;
				}

				lua.PushString(part);
				lua.RawGet(-2);
				lua.Remove(-2);
			}

			LuaFunction func = null;

			if (lua.Type(-1) == LuaType.Function)
			{
				func = new LuaFunction(this, lua.Ref(LuaRegistry.Index));
			}
			else if (beLogMiss)
			{
				UnityEngine.Debug.Log("Lua function " + name + " does not exist");
			}

			lua.SetTop(top);
			return func;
		}

		/// <summary>Calls the global Lua function Update(delta, unscaledDelta) if the scripts define one.</summary>
		public void LuaUpdate(float delta, float unscaledDelta)
		{
			Collect();
			int top = lua.GetTop();
			lua.CheckStack(4);
			lua.PushGlobalTable();
			lua.PushString("Update");
			lua.RawGet(-2);

			if (lua.Type(-1) == LuaType.Function)
			{
				LuaDLL.lua_pushnumber(lua.Handle, delta);
				LuaDLL.lua_pushnumber(lua.Handle, unscaledDelta);

				if (!TracedCall(lua, 2, 0))
				{
					string msg = lua.ToString(-1, false);
					lua.SetTop(top);
					throw new LuaException(msg, LuaException.GetLastError());
				}
			}

			lua.SetTop(top);
		}

		/// <summary>Releases the references of LuaFunctions that were garbage collected without Dispose.</summary>
		public void Collect()
		{
			int reference;

			while (releasedRefs.TryDequeue(out reference))
			{
				lua.Unref(LuaRegistry.Index, reference);
			}
		}

		public int LuaGC(LuaGCOptions what, int data)
		{
			return lua.GarbageCollector((LuaGC)what, data);
		}

		public IntPtr LuaGetL()
		{
			return lua.Handle;
		}

		public int LuaGetTop()
		{
			return lua.GetTop();
		}

		public void LuaSetTop(int top)
		{
			lua.SetTop(top);
		}

		public void LuaGetGlobal(string name)
		{
			lua.CheckStack(2);
			lua.GetGlobal(name);
		}

		public void LuaSetGlobal(string name)
		{
			lua.SetGlobal(name);
		}

		public void LuaGetField(int index, string key)
		{
			lua.CheckStack(2);
			lua.GetField(index, key);
		}

		public void LuaSetField(int index, string key)
		{
			lua.SetField(index, key);
		}

		public void LuaCreateTable(int narr, int nrec)
		{
			lua.CheckStack(2);
			lua.CreateTable(narr, nrec);
		}

		public void LuaPushValue(int index)
		{
			lua.CheckStack(2);
			lua.PushCopy(index);
		}

		public void LuaRemove(int index)
		{
			lua.Remove(index);
		}

		public bool LuaIsNil(int index)
		{
			return lua.IsNil(index);
		}

		public string LuaToString(int index)
		{
			return lua.ToString(index, false);
		}

		/// <summary>Pushes the named table of the current module (creating it), or the global table for null.</summary>
		public void BeginModule(string name)
		{
			lua.CheckStack(4);

			if (name == null)
			{
				lua.PushGlobalTable();
			}
			else
			{
				PushSubTable(name);
			}
		}

		public void EndModule()
		{
			lua.Pop(1);
		}

		/// <summary>
		/// Starts the class of type t, placed in the current module under name (t.Name by default).
		/// Its members fall back to the nearest registered type among baseType and its bases.
		/// </summary>
		public void BeginClass(Type t, Type baseType, string name = null)
		{
			lua.CheckStack(8);
			PushSubTable(name ?? t.Name);
			int meta = NewMeta(true);
			metas[t] = meta;
			metaCache.Clear();
			lua.RawGetInteger(LuaRegistry.Index, meta);
			classBase = baseType ?? typeof(object);
		}

		/// <summary>Adds a function; names starting with __ become metamethods of the instances.</summary>
		public void RegFunction(string name, LuaCSFunction func)
		{
			if (name.StartsWith("__"))
			{
				PushWrapped(func);
				lua.SetField(-2, name);
			}
			else
			{
				lua.GetField(-1, "funcs");
				PushWrapped(func);
				lua.SetField(-2, name);
				lua.Pop(1);
			}
		}

		/// <summary>Adds a field: get is called with the object (or class table) at 1, set with it at 1 and the value at 2.</summary>
		public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
		{
			if (get != null)
			{
				lua.GetField(-1, "gets");
				PushCSFunction(get);
				lua.SetField(-2, name);
				lua.Pop(1);
			}

			if (set != null)
			{
				lua.GetField(-1, "sets");
				PushCSFunction(set);
				lua.SetField(-2, name);
				lua.Pop(1);
			}
		}

		public void EndClass()
		{
			SetBase(MetaOf(classBase));
			lua.Pop(2);
		}

		/// <summary>The registry reference of the metatable for objects of type t.</summary>
		internal int MetaOf(Type t)
		{
			int meta;

			if (metaCache.TryGetValue(t, out meta))
			{
				return meta;
			}

			meta = objectMeta;

			for (Type walk = t; walk != null; walk = walk.BaseType)
			{
				int found;

				if (metas.TryGetValue(walk, out found))
				{
					meta = found;
					break;
				}
			}

			metaCache[t] = meta;
			return meta;
		}

		/// <summary>
		/// Calls the function below the nargs arguments on top with a traceback handler. True with
		/// nresults results in its place, or false with the error text there.
		/// </summary>
		internal bool TracedCall(Lua lua, int nargs, int nresults)
		{
			int func = lua.GetTop() - nargs;
			lua.CheckStack(2);
			lua.RawGetInteger(LuaRegistry.Index, handlerRef);
			lua.Insert(func);

			if (lua.PCall(nargs, nresults, func) == LuaStatus.OK)
			{
				lua.Remove(func);
				return true;
			}

			if (lua.Type(-1) == LuaType.Table)
			{
				lua.GetField(-1, "tb");
				LuaException.SetLastError(lua.ToString(-1, false));
				lua.GetField(-2, "msg");
				lua.Replace(func);
				lua.SetTop(func);
			}
			else
			{
				LuaException.SetLastError(null);
				lua.Replace(func);
			}

			return false;
		}

		internal void ReleaseLater(int reference)
		{
			releasedRefs.Enqueue(reference);
		}

		/// <summary>Pushes a C# function as a C closure over the trampoline.</summary>
		internal void PushCSFunction(LuaCSFunction func)
		{
			int id;

			lock (functions)
			{
				if (!functionIds.TryGetValue(func, out id))
				{
					id = functions.Count;
					functions.Add(func);
					functionIds[func] = id;
				}
			}

			lua.PushInteger(id);
			lua.PushCClosure(trampoline, 1);
		}

		/// <summary>Pushes a Lua function that calls func and raises its error, if any, from Lua.</summary>
		void PushWrapped(LuaCSFunction func)
		{
			lua.RawGetInteger(LuaRegistry.Index, wrapRef);
			PushCSFunction(func);
			Invoke(1, 1);
		}

		/// <summary>Creates an instance metatable (with the class table on top when cls), returns its reference.</summary>
		int NewMeta(bool cls)
		{
			lua.RawGetInteger(LuaRegistry.Index, newclassRef);

			if (cls)
			{
				lua.PushCopy(-2);
			}
			else
			{
				lua.PushNil();
			}

			PushCSFunction(CollectObject);
			PushCSFunction(Equal);
			PushWrapped(ToLua.op_ToString);
			Invoke(4, 1);
			return lua.Ref(LuaRegistry.Index);
		}

		/// <summary>Sets base of the metatable on top to the metatable meta.</summary>
		void SetBase(int meta)
		{
			lua.RawGetInteger(LuaRegistry.Index, meta);
			lua.SetField(-2, "base");
		}

		void PushSubTable(string name)
		{
			lua.PushString(name);

			if (lua.RawGet(-2) != LuaType.Table)
			{
				lua.Pop(1);
				lua.NewTable();
				lua.PushString(name);
				lua.PushCopy(-2);
				lua.RawSet(-4);
			}
		}

		void Invoke(int nargs, int nresults)
		{
			if (lua.PCall(nargs, nresults, 0) != LuaStatus.OK)
			{
				throw new LuaException(lua.ToString(-1, false));
			}
		}

		static int Trampoline(IntPtr L)
		{
			Lua lua = Lua.FromIntPtr(L);
			LuaCSFunction func;

			lock (functions)
			{
				func = functions[(int)lua.ToInteger(Lua.UpValueIndex(1))];
			}

			int count;

			try
			{
				count = func(L);
			}
			catch (Exception e)
			{
				count = LuaDLL.toluaL_exception(L, e);
			}

			if (count >= 0)
			{
				return count;
			}

			lua.RawGetInteger(LuaRegistry.Index, Of(L).errRef);
			lua.Insert(-2);
			return 2;
		}

		/// <summary>__gc: drops the object unless a newer userdata already stands for it.</summary>
		static int CollectObject(IntPtr L)
		{
			Lua lua = Lua.FromIntPtr(L);
			LuaState state = Of(L);
			int index = Marshal.ReadInt32(lua.ToUserData(1));
			lua.RawGetInteger(LuaRegistry.Index, state.uboxRef);
			bool replaced = lua.RawGetInteger(-1, index) != LuaType.Nil;
			lua.Pop(2);

			if (!replaced)
			{
				state.translator.RemoveObject(index);
			}

			return 0;
		}

		static int Equal(IntPtr L)
		{
			LuaDLL.lua_pushboolean(L, Equals(ToLua.ToObject(L, 1), ToLua.ToObject(L, 2)));
			return 1;
		}

		static int ArrayLength(IntPtr L)
		{
			Array array = (Array)ToLua.ToObject(L, 1);
			LuaDLL.lua_pushinteger(L, array.Length);
			return 1;
		}

		static int ArrayIndex(IntPtr L)
		{
			Array array = (Array)ToLua.ToObject(L, 1);
			ToLua.Push(L, array.GetValue((int)LuaDLL.luaL_checknumber(L, 2)));
			return 1;
		}

		static int Log(IntPtr L)
		{
			UnityEngine.Debug.Log(ToLua.ToString(L, 1));
			return 0;
		}
	}
}
