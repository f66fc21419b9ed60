/*
 * Starts and stops coroutines on the GameMain MonoBehaviour found at Init, so managers that are
 * not MonoBehaviours can run them. Init must run before AddCoroutine.
 */
using System.Collections;
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 协程器管理
    /// </summary>
    public class CoroutineMgr : IManager<CoroutineMgr>
    {
        private GameMain main;

        public override void Init()
        {
            base.Init();
            main = GameObject.Find("GameMain").GetComponent<GameMain>();
        }

        /// <summary>
        /// 添加方法到协程器
        /// </summary>
        /// <param name="method"></param>
        public Coroutine AddCoroutine(IEnumerator method)
        {
            return main.StartCoroutine(method);
        }

        /// <summary>
        /// 移除方法
        /// </summary>
        /// <param name="coroutine"></param>
        /// <returns></returns>
        public bool RemoveCouroutine(Coroutine coroutine)
        {
            main.StopCoroutine(coroutine);
            // Returns true whatever StopCoroutine did.
            return true;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

    }
}
