// Stand-in for the ToLua runtime (LuaInterface): ToLua and TypeChecker, the value conversions the
// wraps use. C# objects go to Lua as userdata (one per object while Lua holds it, kept in a weak
// cache keyed by the translator index); numbers, strings, bools and enums (as integers) as Lua
// values; byte[] as a Lua string; Vector2/3/4 and Color as tables {x=,y=,z=,w=} / {r=,g=,b=,a=}.
// The To*/Check* readers take the same forms back. Check* throw LuaException on a mismatch.
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
	public static class ToLua
	{
		static readonly ConcurrentDictionary<Type, Func<LuaFunction, Delegate>> delegateFactories = new ConcurrentDictionary<Type, Func<LuaFunction, Delegate>>();

		/// <summary>Registers how a Lua function becomes a delegate of type T (see DelegateFactory).</summary>
		public static void RegDelegate<T>(Func<LuaFunction, T> create) where T : Delegate
		{
			delegateFactories[typeof(T)] = func => create(func);
		}

		public static void CheckArgsCount(IntPtr L, int count)
		{
			int n = LuaDLL.lua_gettop(L);

			if (n != count)
			{
				throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
			}
		}

		/// <summary>The C# object of a userdata made by Push, else null. No type check.</summary>
		public static object ToObject(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);
			pos = lua.AbsIndex(pos);

			if (lua.Type(pos) != LuaType.UserData || !lua.GetMetaTable(pos))
			{
				return null;
			}

			lua.PushString("__cs");
			lua.RawGet(-2);
			bool ours = lua.ToBoolean(-1);
			lua.Pop(2);
			return ours ? LuaState.Of(L).translator.GetObject(Marshal.ReadInt32(lua.ToUserData(pos))) : null;
		}

		/// <summary>Any Lua value as C#: numbers as double, functions as LuaFunction, tables kept by reference.</summary>
		public static object ToVarObject(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);

			switch (lua.Type(pos))
			{
				case LuaType.Number:
					return lua.ToNumber(pos);
				case LuaType.String:
					return lua.ToString(pos, false);
				case LuaType.Boolean:
					return lua.ToBoolean(pos);
				case LuaType.Function:
					return new LuaFunction(LuaState.Of(L), Ref(lua, pos));
				case LuaType.Table:
					return new LuaTableRef(LuaState.Of(L), Ref(lua, pos));
				case LuaType.UserData:
					return ToObject(L, pos);
				default:
					return null;
			}
		}

		public static object[] ToParamsObject(IntPtr L, int pos, int count)
		{
			object[] list = new object[Math.Max(count, 0)];

			for (int i = 0; i < list.Length; i++)
			{
				list[i] = ToVarObject(L, pos + i);
			}

			return list;
		}

		/// <summary>A string or number as string, anything else null.</summary>
		public static string ToString(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);
			LuaType type = lua.Type(pos);
			return type == LuaType.String || type == LuaType.Number ? lua.ToString(pos, false) : null;
		}

		/// <summary>A string or number as string, nil as null; anything else is an error.</summary>
		public static string CheckString(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (lua.IsNoneOrNil(pos))
			{
				return null;
			}

			if (!lua.IsStringOrNumber(pos))
			{
				throw LuaDLL.ArgError(lua, pos, "string");
			}

			return lua.ToString(pos, false);
		}

		public static string[] CheckStringArray(IntPtr L, int pos)
		{
			return (string[])CheckObject(L, pos, typeof(string[]));
		}

		public static T[] CheckObjectArray<T>(IntPtr L, int pos)
		{
			return (T[])CheckObject(L, pos, typeof(T[]));
		}

		public static byte[] CheckByteBuffer(IntPtr L, int pos)
		{
			return (byte[])CheckObject(L, pos, typeof(byte[]));
		}

		public static object CheckObject<T>(IntPtr L, int pos)
		{
			return CheckObject(L, pos, typeof(T));
		}

		/// <summary>The value at pos as type (nil gives null for a reference type); an error if it is not one.</summary>
		public static object CheckObject(IntPtr L, int pos, Type type)
		{
			object value;

			if (!TryGet(L, pos, type, out value))
			{
				object obj = ToObject(L, pos);
				Lua lua = Lua.FromIntPtr(L);
				string got = obj != null ? obj.GetType().FullName : lua.TypeName(lua.Type(pos));
				throw new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, type.FullName, got));
			}

			return value;
		}

		/// <summary>A Lua function as a delegate of type T (built by the factory DelegateFactory registered), nil as null.</summary>
		public static Delegate CheckDelegate<T>(IntPtr L, int pos)
		{
			if (Lua.FromIntPtr(L).Type(pos) == LuaType.Function && !delegateFactories.ContainsKey(typeof(T)))
			{
				throw new LuaException("no delegate factory for " + typeof(T).FullName + " (DelegateFactory.Init)");
			}

			return (Delegate)CheckObject(L, pos, typeof(T));
		}

		public static Vector2 ToVector2(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (lua.Type(pos) == LuaType.Table)
			{
				return new Vector2(Field(lua, pos, "x", 0), Field(lua, pos, "y", 0));
			}

			object obj = ToObject(L, pos);
			return obj is Vector2 ? (Vector2)obj : default(Vector2);
		}

		public static Vector3 ToVector3(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (lua.Type(pos) == LuaType.Table)
			{
				return new Vector3(Field(lua, pos, "x", 0), Field(lua, pos, "y", 0), Field(lua, pos, "z", 0));
			}

			object obj = ToObject(L, pos);
			return obj is Vector3 ? (Vector3)obj : default(Vector3);
		}

		public static Vector4 ToVector4(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (lua.Type(pos) == LuaType.Table)
			{
				return new Vector4(Field(lua, pos, "x", 0), Field(lua, pos, "y", 0), Field(lua, pos, "z", 0), Field(lua, pos, "w", 0));
			}

			object obj = ToObject(L, pos);
			return obj is Vector4 ? (Vector4)obj : default(Vector4);
		}

		/// <summary>A table {r=,g=,b=,a=}; a missing alpha is 1.</summary>
		public static Color ToColor(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);

			if (lua.Type(pos) == LuaType.Table)
			{
				return new Color(Field(lua, pos, "r", 0), Field(lua, pos, "g", 0), Field(lua, pos, "b", 0), Field(lua, pos, "a", 1));
			}

			object obj = ToObject(L, pos);
			return obj is Color ? (Color)obj : default(Color);
		}

		public static void Push(IntPtr L, object obj)
		{
			Lua lua = Lua.FromIntPtr(L);

			switch (obj)
			{
				case null:
					lua.PushNil();
					return;
				case string s:
					lua.PushString(s);
					return;
				case bool b:
					lua.PushBoolean(b);
					return;
				case Enum e:
					lua.PushInteger(Convert.ToInt64(e));
					return;
				case byte[] bytes:
					lua.PushBuffer(bytes);
					return;
				case Vector2 v2:
					PushTable(L, "x", v2.x, "y", v2.y);
					return;
				case Vector3 v3:
					PushTable(L, "x", v3.x, "y", v3.y, "z", v3.z);
					return;
				case Vector4 v4:
					PushTable(L, "x", v4.x, "y", v4.y, "z", v4.z, "w", v4.w);
					return;
				case Color c:
					PushTable(L, "r", c.r, "g", c.g, "b", c.b, "a", c.a);
					return;
				case LuaFunction func:
					func.PushSelf(lua);
					return;
				case LuaTableRef table:
					table.PushSelf(lua);
					return;
				case UnityEngine.Object uobj when uobj == null:
					// A destroyed engine object reads as nil, as Unity's own null check says.
					lua.PushNil();
					return;
			}

			TypeCode code = Type.GetTypeCode(obj.GetType());

			if (code >= TypeCode.SByte && code <= TypeCode.UInt64)
			{
				lua.PushInteger(Convert.ToInt64(obj));
			}
			else if (code >= TypeCode.Single && code <= TypeCode.Decimal)
			{
				LuaDLL.lua_pushnumber(L, Convert.ToDouble(obj));
			}
			else
			{
				PushUserData(lua, LuaState.Of(L), obj);
			}
		}

		public static void PushObject(IntPtr L, object obj)
		{
			Push(L, obj);
		}

		public static void PushSealed<T>(IntPtr L, T obj)
		{
			Push(L, obj);
		}

		/// <summary>__tostring: the object's ToString().</summary>
		public static int op_ToString(IntPtr L)
		{
			object obj = ToObject(L, 1);
			LuaDLL.lua_pushstring(L, obj != null ? obj.ToString() : "null");
			return 1;
		}

		/// <summary>Reads the value at pos as type t; false if it is not one.</summary>
		internal static bool TryGet(IntPtr L, int pos, Type t, out object value)
		{
			Lua lua = Lua.FromIntPtr(L);
			pos = lua.AbsIndex(pos);
			value = null;

			if (t == typeof(object))
			{
				value = ToVarObject(L, pos);
				return true;
			}

			Type u = Nullable.GetUnderlyingType(t) ?? t;

			switch (lua.Type(pos))
			{
				case LuaType.None:
				case LuaType.Nil:
					return !t.IsValueType || u != t;
				case LuaType.Number:
					TypeCode code = Type.GetTypeCode(u);

					if (u.IsEnum)
					{
						value = Enum.ToObject(u, (long)lua.ToNumber(pos));
					}
					else if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
					{
						double d = lua.ToNumber(pos);
						value = Convert.ChangeType(code >= TypeCode.Single ? d : Math.Truncate(d), u);
					}

					return value != null;
				case LuaType.String:
					if (t == typeof(string))
					{
						value = lua.ToString(pos, false);
					}
					else if (t == typeof(byte[]))
					{
						value = lua.ToBuffer(pos, false);
					}

					return value != null;
				case LuaType.Boolean:
					if (u == typeof(bool))
					{
						value = lua.ToBoolean(pos);
					}

					return value != null;
				case LuaType.Table:
					if (u == typeof(Vector2))
					{
						value = ToVector2(L, pos);
					}
					else if (u == typeof(Vector3))
					{
						value = ToVector3(L, pos);
					}
					else if (u == typeof(Vector4))
					{
						value = ToVector4(L, pos);
					}
					else if (u == typeof(Color))
					{
						value = ToColor(L, pos);
					}
					else if (t.IsArray)
					{
						value = ToArray(L, lua, pos, t.GetElementType());
					}

					return value != null;
				case LuaType.Function:
					Func<LuaFunction, Delegate> create;

					if (t == typeof(LuaFunction))
					{
						value = new LuaFunction(LuaState.Of(L), Ref(lua, pos));
					}
					else if (delegateFactories.TryGetValue(t, out create))
					{
						value = create(new LuaFunction(LuaState.Of(L), Ref(lua, pos)));
					}

					return value != null;
				case LuaType.UserData:
					object obj = ToObject(L, pos);

					if (obj != null && u.IsInstanceOfType(obj))
					{
						value = obj;
					}

					return value != null;
				default:
					return false;
			}
		}

		/// <summary>A Lua sequence as an array of element type, or null if an element does not convert.</summary>
		static Array ToArray(IntPtr L, Lua lua, int pos, Type element)
		{
			int n = lua.RawLen(pos);
			Array array = Array.CreateInstance(element, n);
			lua.CheckStack(2);

			for (int i = 0; i < n; i++)
			{
				object item;
				lua.RawGetInteger(pos, i + 1);
				bool ok = TryGet(L, -1, element, out item);
				lua.Pop(1);

				if (!ok)
				{
					return null;
				}

				array.SetValue(item, i);
			}

			return array;
		}

		static void PushUserData(Lua lua, LuaState state, object obj)
		{
			int index;
			lua.RawGetInteger(LuaRegistry.Index, state.uboxRef);

			if (state.translator.TryGetIndex(obj, out index))
			{
				if (lua.RawGetInteger(-1, index) == LuaType.UserData)
				{
					lua.Remove(-2);
					return;
				}

				lua.Pop(1);
			}

			// A collection step here may finalize an old userdata of obj (dropping it from the
			// translator), so obj is added only once the new block exists.
			IntPtr block = lua.NewUserData(sizeof(int));
			index = state.translator.AddObject(obj);
			Marshal.WriteInt32(block, index);
			lua.RawGetInteger(LuaRegistry.Index, state.MetaOf(obj.GetType()));
			lua.SetMetaTable(-2);
			lua.PushCopy(-1);
			lua.RawSetInteger(-3, index);
			lua.Remove(-2);
		}

		static void PushTable(IntPtr L, params object[] fields)
		{
			Lua lua = Lua.FromIntPtr(L);
			lua.CreateTable(0, fields.Length / 2);

			for (int i = 0; i < fields.Length; i += 2)
			{
				LuaDLL.lua_pushnumber(L, (float)fields[i + 1]);
				lua.SetField(-2, (string)fields[i]);
			}
		}

		static float Field(Lua lua, int pos, string key, float missing)
		{
			pos = lua.AbsIndex(pos);
			lua.PushString(key);
			lua.RawGet(pos);
			float value = lua.IsNumber(-1) ? (float)lua.ToNumber(-1) : missing;
			lua.Pop(1);
			return value;
		}

		static int Ref(Lua lua, int pos)
		{
			lua.PushCopy(pos);
			return lua.Ref(LuaRegistry.Index);
		}
	}

	public static class TypeChecker
	{
		/// <summary>True if the value at pos can be read as T1 (the conversion CheckObject would make).</summary>
		public static bool CheckTypes<T1>(IntPtr L, int pos)
		{
			object value;
			return ToLua.TryGet(L, pos, typeof(T1), out value);
		}

		public static bool CheckTypes<T1, T2>(IntPtr L, int pos)
		{
			return CheckTypes<T1>(L, pos) && CheckTypes<T2>(L, pos + 1);
		}
	}
}
