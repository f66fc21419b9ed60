/*
 * Static extension helpers for Unity transforms and game objects: a name search over a hierarchy,
 * reparenting with an explicit local pose, an activation toggle that only acts on change and a
 * get-or-add component lookup, plus a check of the process pointer size. SetParentWithOffset
 * relies on DeepFind to choose the parent.
 */
using LitJson;
using System;
using UnityEngine;

namespace ValsaTor
{
    public static class CommonTools
    {
        /// <summary>
        /// 判断当前编译是x86是64位 IntPtr.Size == 4? x86: x64;
        /// </summary>
        public static bool IsX86_x64
        {
            // True when pointers are 4 bytes, that is a 32-bit process, and false for 8-byte
            // pointers.
            get { return IntPtr.Size == 4; }
        }


        /// <summary>
        /// 查找 子对象 通过名件
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Transform DeepFind(this Transform source, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return source;
            }
            // Passing true includes inactive descendants. The array also holds source itself, so a
            // source whose own name matches is returned first.
            Transform[] array = source.GetComponentsInChildren<Transform>(true);
            foreach (Transform transform in array)
            {
                if (transform.name.Equals(value))
                {
                    return transform;
                }
            }
            // An empty name and a failed search both return source, so a caller cannot tell a miss
            // from a hit on the root.
            return source;
        }

        /// <summary>
        /// 设置自定义父对像
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="value"></param>
        public static void SetParentWithOffset(this Transform source, Transform target, string value, Vector3 pos, Vector3 ro, Vector3 scale)
        {
            // If no descendant has that name, source is parented directly to target. The local
            // values below overwrite whatever SetParent kept, so the final pose is exactly pos, ro
            // and scale.
            source.SetParent(target.DeepFind(value));
            source.transform.localPosition = pos;
            source.transform.localEulerAngles = ro;
            source.transform.localScale = scale;
        }

        /// <summary>
        /// 比较更新gameobject的显示隐藏
        /// </summary>
        /// <param name="o"></param>
        /// <param name="value"></param>
        public static void TrySetActive(this GameObject o, bool value)
        {
            // Skips SetActive when the object is already in the requested state.
            if (o.activeSelf != value)
            {
                o.SetActive(value);
            }
        }


        /// <summary>
        /// 获得或者添加组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="go"></param>
        /// <returns></returns>
        public static T GetOrAddComponent<T>(this GameObject go) where T : Component
        {
            T component = go.GetComponent<T>();
            if (component == null)
            {
                // The new component is fetched again through GetComponent instead of being taken
                // from AddComponent's return value.
                go.AddComponent<T>();
                component = go.GetComponent<T>();
            }
            return component;
        }

    }
}
