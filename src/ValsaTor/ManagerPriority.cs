/*
 * Class attribute that carries a priority, which the constructor checks against the inclusive
 * range 0 to 10.
 */
namespace ValsaTor
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=true)]
    public class ManagerPriority : Attribute
    {
        public readonly int priority;

        public ManagerPriority(int priority)
        {
            this.priority = priority;
            // The check runs when the attribute is created by reflection, so an out-of-range value
            // throws at that point rather than at compile time.
            if ((priority > 10) || (priority < 0))
            {
                throw new ArgumentException("优先级范围必须为0~10");
            }
        }
    }
}
