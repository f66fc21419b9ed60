/*
 * Builds and runs the manager singletons. InitAll uses reflection to find every concrete subclass
 * in the executing assembly whose priority is above zero and creates them from the highest
 * priority down. Each new instance adds itself to the shared static list through InitInstance.
 * Update calls OnUpdate in that order, and DisposeAll disposes in reverse. Example: priorities 10
 * and 5 give the create and update order 10, 5 and the dispose order 5, 10.
 */
namespace ValsaTor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    [ManagerPriority(5)]
    public abstract class IManager
    {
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
            // Each Dispose removes its own entry, and walking backwards keeps the remaining
            // indices valid while that happens. Clear then drops anything left.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                list[i].Dispose();
            }
            list.Clear();
        }

        private static int GetPriority(Type t)
        {
            // Each candidate type must resolve a ManagerPriority attribute here; if none is found
            // the cast gives null and reading priority throws.
            ManagerPriority customAttribute = (ManagerPriority) Attribute.GetCustomAttribute(t, typeof(ManagerPriority));
            return customAttribute.priority;
        }

        public static void InitAll()
        {
            IOrderedEnumerable<Type> managerTypes = Assembly.GetExecutingAssembly().GetTypes().Where(s => !s.IsAbstract && s.IsSubclassOf(typeof(IManager)) && GetPriority(s) > 0).OrderByDescending(t => GetPriority(t));
            foreach (Type managerType in managerTypes)
            {
                if (Activator.CreateInstance(managerType) is IManager instance)
                {
                    instance.InitInstance(instance);
                    LogHelper.Log("Manager created: " + managerType.Name);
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
            while (i < list.Count)
            {
                list[i].OnUpdate();
                i++;
            }
        }

        public abstract void OnUpdate();
    }
}
