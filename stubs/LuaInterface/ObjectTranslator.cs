// Stand-in for the ToLua runtime (LuaInterface): ObjectTranslator, the table of C# objects that Lua
// holds as userdata. A userdata carries only an index into this table; objectsBackMap maps each
// object to its index and loses the entry when the userdata is collected (__gc).
using System.Collections.Generic;

namespace LuaInterface
{
	public class ObjectTranslator
	{
		public Dictionary<object, int> objectsBackMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

		readonly List<object> objects = new List<object>();
		readonly Stack<int> freeSlots = new Stack<int>();

		internal int AddObject(object obj)
		{
			lock (objects)
			{
				int index;

				if (objectsBackMap.TryGetValue(obj, out index))
				{
					return index;
				}

				if (freeSlots.Count > 0)
				{
					index = freeSlots.Pop();
					objects[index] = obj;
				}
				else
				{
					index = objects.Count;
					objects.Add(obj);
				}

				objectsBackMap[obj] = index;
				return index;
			}
		}

		internal bool TryGetIndex(object obj, out int index)
		{
			lock (objects)
			{
				return objectsBackMap.TryGetValue(obj, out index);
			}
		}

		internal object GetObject(int index)
		{
			lock (objects)
			{
				return index >= 0 && index < objects.Count ? objects[index] : null;
			}
		}

		internal void RemoveObject(int index)
		{
			lock (objects)
			{
				object obj = objects[index];

				if (obj != null)
				{
					objectsBackMap.Remove(obj);
					objects[index] = null;
					freeSlots.Push(index);
				}
			}
		}
	}
}
