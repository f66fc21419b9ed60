namespace ValsaTor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Subclasses without their own attribute inherit priority 5 from here, because ManagerPriority
    /// is declared Inherited.
    /// </summary>
    [ManagerPriority(5)]
    public abstract class IManager
    {
        /// <summary>
        /// These are the managers that Update and DisposeAll walk, in registration order.
        /// </summary>
        private static List<IManager> list = new List<IManager>();

        protected IManager()
        {
        }

        public abstract void Dispose();
        public abstract void Init();
        public abstract void InitInstance(IManager instance);

        public static void DisposeAll()
        {
            LogHelper.Log("Disposing managers: " + string.Join(", ", list.ConvertAll(m => m.GetType().Name)));
            for (int i = list.Count - 1; i >= 0; i--)
            {
                list[i].Dispose();
            }
            list.Clear();
        }

        /// <summary>
        /// The inherited attribute gives every subclass a value to read here.
        /// </summary>
        private static int GetPriority(Type t)
        {
            ManagerPriority customAttribute = (ManagerPriority) Attribute.GetCustomAttribute(t, typeof(ManagerPriority));
            return customAttribute.priority;
        }

        public static void InitAll()
        {
            // Selects concrete subclasses with priority above zero, highest first, so priority 0
            // keeps a manager out of automatic creation.
            IOrderedEnumerable<Type> enumerable = Enumerable.OrderByDescending<Type, int>(Enumerable.Where<Type>(Assembly.GetExecutingAssembly().GetTypes(), (Func<Type, bool>) (s => (!s.IsAbstract && s.IsSubclassOf(typeof(IManager)) && (GetPriority(s) > 0)))), (Func<Type, int>) (t => GetPriority(t)));
            using (IEnumerator<Type> enumerator = enumerable.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Type current = enumerator.Current;
                    // Needs a public parameterless constructor. Creating the instance does not
                    // register it; only Register adds to the list.
                    object instance = Activator.CreateInstance(current);
                    if (instance is IManager)
                    {
                        (instance as IManager).InitInstance(instance as IManager);
                        LogHelper.Log("Manager created: " + current.Name);
                    }
                }
            }
        }

        public static void Register(IManager instance)
        {
            list.Add(instance);
        }

        public static void Remove(IManager instance)
        {
            list.Remove(instance);
        }

        public static void Update()
        {
            int i = 0;
            // Count is read on every pass, so a manager registered during an update is updated in
            // the same frame.
            while (i < list.Count)
            {
                list[i].OnUpdate();
                i++;
            }
        }

        public abstract void OnUpdate();
    }
}
