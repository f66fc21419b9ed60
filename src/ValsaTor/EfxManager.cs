/*
 * Loads an effect through AssetMgr.LoadEffect, pooled or fresh, and places it: either attached to
 * a target, or at the target's pose under a persistent "RuntimeEfxRoot". Empty names and failed
 * loads do nothing.
 */
using System;
using UnityEngine;


namespace ValsaTor
{
    /// <summary>
    /// 粒子管理器
    /// </summary>
    [ManagerPriority(2)]
    public class EfxManager : IManager<EfxManager>
    {
        private GameObject efxRoot;
        public override void Init()
        {
            base.Init();
            efxRoot = new GameObject("RuntimeEfxRoot");
            UnityEngine.Object.DontDestroyOnLoad(efxRoot);
        }

        /// <summary>
        /// 播放粒子特效
        /// </summary>
        /// <param name="efx_name"></param>
        /// <param name="target"></param>
        /// <param name="markPoint"></param>
        /// <param name="isAbsolute"></param>
        public void Play(string efx_name, Transform target, string markPoint = "", bool isAbsolute = false)
        {
            if (string.IsNullOrEmpty(efx_name))
            {
                return;
            }
            //加载
            GameObject effect = IManager<AssetMgr>.Instance.LoadEffect(efx_name);
            if (!effect) return;
            //动态设置父物体
            if (!string.IsNullOrEmpty(markPoint))
            {
                // The target becomes the result of DeepFind for the mark point, and that result is
                // used below.
                target = target.DeepFind(markPoint);
            }

            //绝对坐标
            if (isAbsolute)
            {
                // Parented to the target with zeroed local pose, so the effect moves with the
                // target.
                effect.transform.SetParent(target.transform);
                effect.transform.localScale = Vector3.one;
                effect.transform.localPosition = Vector3.zero;
                effect.transform.localEulerAngles = Vector3.zero;
                return;
            }

            //相对坐标
            effect.transform.SetParent(efxRoot.transform);
            effect.transform.localScale = Vector3.one;
            effect.transform.position = target.position;
            effect.transform.forward = target.forward;
        }


    }
}
