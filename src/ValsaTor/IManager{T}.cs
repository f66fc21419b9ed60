/*
 * Gives each manager type T one static Instance. InitInstance stores the created object, registers
 * it and then calls Init, so Init already sees Instance set. Dispose unregisters it and clears
 * Instance. OnUpdate and Init do nothing unless a subclass overrides them.
 */
namespace ValsaTor
{
    //工具的抽象类
    public abstract class IManager<T> : IManager, IWrap where T : IManager<T>, new()
    {
        private static T instance;
        public static T Instance { get { return instance; } }
        public override void Dispose()
        {
            IManager.Remove(instance);
            instance = null;
        }
        /// <summary>
        /// IManager的更新
        /// </summary>
        public override void OnUpdate()
        {
        }
        /// <summary>
        /// IManager的初始化
        /// </summary>
        public override void Init()
        {
        }

        public sealed override void InitInstance(IManager _instance)
        {
            instance = _instance as T;
            IManager.Register(instance);
            instance.Init();
        }
    }
}
