// Stand-in for the ToLua runtime (LuaInterface): LuaFunction, a Lua function held by C# through a
// registry reference. Calls run under pcall with a traceback handler; a Lua error comes back as a
// LuaException. (LuaTableRef is the same for a table that reaches C# as a plain object.)
using System;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
	public class LuaFunction : IDisposable
	{
		readonly LuaState state;
		readonly Stack<int> callTops = new Stack<int>();
		int reference;

		internal LuaFunction(LuaState state, int reference)
		{
			this.state = state;
			this.reference = reference;
		}

		~LuaFunction()
		{
			// Finalizers run on another thread: the state releases the reference on its own thread.
			if (reference != 0)
			{
				state.ReleaseLater(reference);
			}
		}

		public void Dispose()
		{
			if (reference != 0)
			{
				state.lua.Unref(LuaRegistry.Index, reference);
				reference = 0;
			}

			GC.SuppressFinalize(this);
		}

		/// <summary>Calls the function with args, discarding its results.</summary>
		public void Call(params object[] args)
		{
			BeginPCall();

			try
			{
				foreach (object arg in args)
				{
					Push(arg);
				}

				PCall();
			}
			finally
			{
				EndPCall();
			}
		}

		/// <summary>Pushes the function; arguments follow with Push, then PCall, then EndPCall.</summary>
		public void BeginPCall()
		{
			Lua lua = state.lua;
			callTops.Push(lua.GetTop());
			lua.CheckStack(2);
			PushSelf(lua);
		}

		public void Push(object arg)
		{
			state.lua.CheckStack(8);
			ToLua.Push(state.lua.Handle, arg);
		}

		public void PCall()
		{
			Lua lua = state.lua;
			int top = callTops.Peek();

			if (!state.TracedCall(lua, lua.GetTop() - top - 1, -1))
			{
				string msg = lua.ToString(-1, false);
				lua.SetTop(top);
				throw new LuaException(msg, LuaException.GetLastError());
			}
		}

		/// <summary>Drops the results (and anything left by a failed call) back to BeginPCall's top.</summary>
		public void EndPCall()
		{
			if (callTops.Count > 0)
			{
				state.lua.SetTop(callTops.Pop());
			}
		}

		internal void PushSelf(Lua lua)
		{
			if (reference == 0)
			{
				throw new LuaException("attempt to use a disposed LuaFunction");
			}

			lua.RawGetInteger(LuaRegistry.Index, reference);
		}
	}

	internal sealed class LuaTableRef
	{
		readonly LuaState state;
		readonly int reference;

		internal LuaTableRef(LuaState state, int reference)
		{
			this.state = state;
			this.reference = reference;
		}

		~LuaTableRef()
		{
			state.ReleaseLater(reference);
		}

		internal void PushSelf(Lua lua)
		{
			lua.RawGetInteger(LuaRegistry.Index, reference);
		}
	}
}
