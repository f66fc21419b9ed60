/*
 * Generic pool that reuses instances from a TStack and creates a new one with new() when the stack
 * is empty. countAll counts only the objects Get has created, and countActive is that total minus
 * the objects waiting in the stack.
 */
using ValsaTor;

namespace ValsaTor
{
	internal class ObjectPool<T> where T : new()
	{
		readonly TStack<T> m_Stack = new TStack<T>(256);
		
		public int countAll { get; private set; }
		public int countActive { get { return countAll - countInactive; } }
		public int countInactive { get { return m_Stack.Count; } }

        public ObjectPool()
        {
        }
		
		public ObjectPool(int max)
		{
			m_Stack.MaxCount = max;
		}

		public T Get()
		{
			T element;
			if (m_Stack.Count == 0)
			{
				element = new T();
				countAll++;
			}
			else
			{
				element = m_Stack.Pop();
			}
			return element;
		}

		public void Release(T element)
		{
			if (element == null) return;
			
			// Only the top of the stack is compared, so a repeated release is noticed only when
			// nothing else was released in between, and the element is pushed either way.
			if (m_Stack.Count > 0 && (object)m_Stack.Peek() == (object)element)
			{
				LogHelper.LogError("Internal error. Trying to destroy object that is already released to pool.");
			}
			
			m_Stack.Push(element);
		}
	}
}
