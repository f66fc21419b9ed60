using System.Collections.Generic;

namespace ValsaTor
{
    /// <summary>
    /// A stack that holds at most MaxCount elements; a push onto a full stack is dropped.
    /// </summary>
    public class TStack<T>
    {
        private readonly List<T> items;
        public int MaxCount = int.MaxValue;

        public TStack(int capacity)
        {
            items = new List<T>(capacity);
        }

        public int Count { get { return items.Count; } }

        public void Push(T item)
        {
            if (items.Count < MaxCount) items.Add(item);
        }

        public T Pop()
        {
            T item = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return item;
        }

        public T Peek()
        {
            return items[items.Count - 1];
        }
    }
}
