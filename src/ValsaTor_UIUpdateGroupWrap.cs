/// <summary>
/// Lua binding for ValsaTor.UIUpdateGroup. Every entry point returns the number of values it
/// pushed onto the Lua stack.
/// </summary>
public class ValsaTor_UIUpdateGroupWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Declares the wrapped type with MonoBehaviour as its base, so Lua code can reach
		// inherited MonoBehaviour members through this class's metatable. Every RegFunction and
		// RegVar call below must stay between BeginClass and EndClass.
		L.BeginClass(typeof(ValsaTor.UIUpdateGroup), typeof(UnityEngine.MonoBehaviour));
		// Each Lua-visible name maps to one static entry point below. The Lua name and the C#
		// method name match here, except for the metamethods at the end.
		L.RegFunction("SetActive", SetActive);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("SetKValue", SetKValue);
		L.RegFunction("SetKActive", SetKActive);
		L.RegFunction("AddUI", AddUI);
		L.RegFunction("CreateUI", CreateUI);
		L.RegFunction("MapDynamicUIUpdateKey", MapDynamicUIUpdateKey);
		L.RegFunction("RemoveUI", RemoveUI);
		L.RegFunction("CheckUI", CheckUI);
		L.RegFunction("GetUI", GetUI);
		L.RegFunction("OnReset", OnReset);
		L.RegFunction("SetPosition", SetPosition);
		L.RegFunction("GetPosition", GetPosition);
		L.RegFunction("GetAnchoredPosition", GetAnchoredPosition);
		L.RegFunction("SetAnchoredPosition", SetAnchoredPosition);
		L.RegFunction("FitContentSize", FitContentSize);
		L.RegFunction("ShowSubContent", ShowSubContent);
		L.RegFunction("CloseSubContent", CloseSubContent);
		L.RegFunction("BuildUIUpdateList", BuildUIUpdateList);
		L.RegFunction("PrintGroup", PrintGroup);
		L.RegFunction("Refresh", Refresh);
		// Lua calls __eq only when both operands are userdata, and it uses op_Equality to compare
		// them.
		L.RegFunction("__eq", op_Equality);
		// Lua's tostring() goes through the shared ToLua helper rather than a method in this
		// class.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Read-write property. Lua assignments to SubListContents go through set_SubListContents.
		L.RegVar("SubListContents", get_SubListContents, set_SubListContents);
		// Passing null as the setter makes ListUpdateUI read-only from Lua. Lua can still change
		// the returned list's contents, because the getter hands over the list object itself.
		L.RegVar("ListUpdateUI", get_ListUpdateUI, null);
		L.RegVar("rectTransform", get_rectTransform, null);
		L.RegVar("UpdateKey", get_UpdateKey, set_UpdateKey);
		L.RegVar("Target", get_Target, null);
		L.RegVar("IsAlreadyMapList", get_IsAlreadyMapList, set_IsAlreadyMapList);
		// Closes the class definition opened by BeginClass. No members can be added after this
		// call.
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as callable from native Lua code, which ahead-of-time compiled Unity
	/// builds need for native callbacks. Each wrapper returns the number of results it left on the
	/// stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetActive(System.IntPtr L)
	{
		try
		{
			// Raises a Lua error unless exactly two values are on the stack: the receiver at slot
			// 1 and the flag at slot 2. A call written as obj:SetActive(true) supplies both.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			// A non-boolean value at slot 2 raises a Lua error instead of being coerced. For
			// example, 1 or nil is rejected, not read as true or false.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetActive(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			// Every exception thrown by the checks or by the wrapped call is turned into a Lua
			// error here, so it never unwinds into native Lua code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			// Converts whatever Lua value sits at slot 2 into a C# object without checking its
			// type. What values are accepted is left entirely to UIUpdateGroup.SetValue.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.SetValue(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetKValue(System.IntPtr L)
	{
		try
		{
			// Three slots are needed: the receiver, a string key and a value of any type.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			object arg1 = LuaInterface.ToLua.ToVarObject(L, 3);
			obj.SetKValue(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetKActive(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Unlike SetKValue's value argument, this flag must be a real Lua boolean.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.SetKActive(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddUI(System.IntPtr L)
	{
		try
		{
			// The overload is picked from the raw stack size alone. That works because the two
			// AddUI overloads differ only in argument count.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// With two values, the single-argument overload runs. With three, the trailing boolean
			// selects the two-argument overload. CheckObject then still enforces the types in each
			// branch.
			if (count == 2)
			{
				ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
				ValsaTor.IUIUpdatable arg0 = (ValsaTor.IUIUpdatable)LuaInterface.ToLua.CheckObject<ValsaTor.IUIUpdatable>(L, 2);
				obj.AddUI(arg0);
				return 0;
			}
			else if (count == 3)
			{
				ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
				ValsaTor.IUIUpdatable arg0 = (ValsaTor.IUIUpdatable)LuaInterface.ToLua.CheckObject<ValsaTor.IUIUpdatable>(L, 2);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
				obj.AddUI(arg0, arg1);
				return 0;
			}
			else
			{
				// Any other count, such as a call with only the receiver, raises this Lua error
				// naming the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UIUpdateGroup.AddUI");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreateUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The created UIItem is pushed back to Lua as the single return value.
			ValsaTor.UIItem o = obj.CreateUI(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int MapDynamicUIUpdateKey(System.IntPtr L)
	{
		try
		{
			// Four slots are needed: the receiver, two strings and an IUIUpdatable. The two
			// strings are passed on in stack order.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			ValsaTor.IUIUpdatable arg2 = (ValsaTor.IUIUpdatable)LuaInterface.ToLua.CheckObject<ValsaTor.IUIUpdatable>(L, 4);
			obj.MapDynamicUIUpdateKey(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveUI(System.IntPtr L)
	{
		try
		{
			// Two overloads share each argument count, so the count alone cannot decide. Each
			// branch below also tests the types at slot 2 onward, and the first branch that
			// matches wins.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The IUIUpdatable test comes before the string test. Reordering these branches would
			// change which overload handles any value that passes both tests.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<ValsaTor.IUIUpdatable>(L, 2))
			{
				ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
				// ToObject is used without a check because CheckTypes has just confirmed the type.
				// The receiver at slot 1 is still fully checked.
				ValsaTor.IUIUpdatable arg0 = (ValsaTor.IUIUpdatable)LuaInterface.ToLua.ToObject(L, 2);
				obj.RemoveUI(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<System.String>(L, 2))
			{
				// This branch removes by string key instead of by object reference.
				ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				obj.RemoveUI(arg0);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<ValsaTor.IUIUpdatable, System.Boolean>(L, 2))
			{
				// This is the three-argument form: an IUIUpdatable followed by a boolean.
				// CheckTypes with two type parameters starting at slot 2 has validated slots 2 and
				// 3 together.
				ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
				ValsaTor.IUIUpdatable arg0 = (ValsaTor.IUIUpdatable)LuaInterface.ToLua.ToObject(L, 2);
				// lua_toboolean is enough here because slot 3 is already known to be a boolean.
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 3);
				obj.RemoveUI(arg0, arg1);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<System.String, System.Boolean>(L, 2))
			{
				ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				bool arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 3);
				obj.RemoveUI(arg0, arg1);
				return 0;
			}
			else
			{
				// This is reached for counts other than two or three, or when slot 2 is neither an
				// IUIUpdatable nor a string of the matching form.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UIUpdateGroup.RemoveUI");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CheckUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			bool o = obj.CheckUI(arg0);
			// The result becomes a native Lua boolean rather than boxed userdata.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The result is pushed under its runtime type, so Lua sees the concrete UI object's
			// members and not only those of UnityEngine.Object.
			UnityEngine.Object o = obj.GetUI(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnReset(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			obj.OnReset();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			// The Lua value at slot 2 is converted into a Vector3 struct. Later changes to the Lua
			// value do not affect the position that was set.
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.SetPosition(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			// Vector3 is a struct, so Lua receives a copy. Changing it does not move the group
			// until it is passed back through SetPosition.
			UnityEngine.Vector3 o = obj.GetPosition();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAnchoredPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			UnityEngine.Vector2 o = obj.GetAnchoredPosition();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAnchoredPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			// This uses the 2D form, matching the Vector2 returned by GetAnchoredPosition.
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			obj.SetAnchoredPosition(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FitContentSize(System.IntPtr L)
	{
		try
		{
			// The parameterless overload runs with one stack value, and the int overload runs with
			// two.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
				obj.FitContentSize();
				return 0;
			}
			else if (count == 2)
			{
				ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
				// luaL_checknumber returns a double, and the C# cast truncates it toward zero. For
				// example, 2.7 arrives as 2 and -1.5 as -1.
				int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				obj.FitContentSize(arg0);
				return 0;
			}
			else
			{
				// Any other argument count raises this error without calling FitContentSize.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ValsaTor.UIUpdateGroup.FitContentSize");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowSubContent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ShowSubContent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CloseSubContent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.CloseSubContent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuildUIUpdateList(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			obj.BuildUIUpdateList();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PrintGroup(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			obj.PrintGroup();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Refresh(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)LuaInterface.ToLua.CheckObject<ValsaTor.UIUpdateGroup>(L, 1);
			obj.Refresh();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both operands are cast to UnityEngine.Object. Comparing with a value that is not a
			// Unity object throws InvalidCastException, which the catch below turns into a Lua
			// error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal
			// to null rather than only by reference.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SubListContents(System.IntPtr L)
	{
		// o is declared outside the try block so that the catch can pass it along. That lets the
		// error report distinguish a nil receiver from a failure inside the property.
		object o = null;

		try
		{
			// The receiver is not type-checked here. A nil receiver makes the cast and member
			// access throw, and a wrong type makes the cast throw, with both handled by the catch.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIContent[] ret = ((ValsaTor.UIUpdateGroup)o).SubListContents;
			// The array is pushed as a whole, so Lua sees the same array object rather than a
			// table copy.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The receiver and a message naming the property are passed along, so a failed access
			// on nil can be reported as indexing a nil value.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index SubListContents on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ListUpdateUI(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<UnityEngine.Object> ret = ((ValsaTor.UIUpdateGroup)o).ListUpdateUI;
			// PushSealed is used for this getter and for rectTransform, while Target and
			// SubListContents use the general Push.
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ListUpdateUI on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_rectTransform(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.RectTransform ret = ((ValsaTor.UIUpdateGroup)o).rectTransform;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index rectTransform on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_UpdateKey(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			string ret = ((ValsaTor.UIUpdateGroup)o).UpdateKey;
			// A C# string is pushed as a native Lua string, so Lua string functions work on it
			// directly.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Target(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object ret = ((ValsaTor.UIUpdateGroup)o).Target;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Target on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsAlreadyMapList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			bool ret = ((ValsaTor.UIUpdateGroup)o).IsAlreadyMapList;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsAlreadyMapList on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SubListContents(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)o;
			// Converts the Lua value at slot 2 into a UIContent array. A value that cannot be
			// converted raises a Lua error before the field changes.
			ValsaTor.UIContent[] arg0 = LuaInterface.ToLua.CheckObjectArray<ValsaTor.UIContent>(L, 2);
			obj.SubListContents = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index SubListContents on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_UpdateKey(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)o;
			// The new key is checked as a string before anything is assigned, so a bad argument
			// leaves UpdateKey unchanged.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.UpdateKey = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index UpdateKey on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsAlreadyMapList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ValsaTor.UIUpdateGroup obj = (ValsaTor.UIUpdateGroup)o;
			// Only a real Lua boolean is accepted, so assigning nil or a number raises an error
			// instead of clearing the flag.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.IsAlreadyMapList = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsAlreadyMapList on a nil value");
		}
	}
}
