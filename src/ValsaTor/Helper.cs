/*
 * Static helpers for growing or shrinking arrays through ref parameters, setting the layer on a
 * whole GameObject hierarchy, calling a delegate with exceptions logged, and splitting strings.
 */
namespace ValsaTor
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public static class Helper
    {
        public static void AddItemToArray<T>(ref T[] source, T target)
        {
            // When source or target is null, the array is left unchanged. Otherwise a new array
            // one longer is allocated on every call, and the caller's variable is replaced with
            // it.
            if ((source != null) && (target != null))
            {
                int length = source.Length;
                T[] destinationArray = new T[length + 1];
                Array.Copy(source, destinationArray, length);
                destinationArray[length] = target;
                source = destinationArray;
            }
        }

        public static void BatchSetLayer(GameObject target, int layer)
        {
            if (target == null)
            {
                return;
            }
            // GetComponentsInChildren includes the target itself, and passing true also includes
            // inactive children, so the whole hierarchy changes layer.
            Transform[] transforms = target.GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < transforms.Length; i++)
            {
                transforms[i].gameObject.layer = layer;
            }
        }

        /// <summary>
        /// Removes every element equal to target, not just the first, and replaces the array even
        /// when nothing matched.
        /// </summary>
        public static void RemoveItemToArray<T>(ref T[] source, T target)
        {
            if ((source != null) && (target != null))
            {
                List<T> list = new List<T>();
                for (int i = 0; i < source.Length; i++)
                {
                    if (!target.Equals(source[i]))
                    {
                        list.Add(source[i]);
                    }
                }
                source = list.ToArray();
            }
        }

        /// <summary>
        /// Exceptions thrown by the delegate are caught and only their message is logged, so the
        /// caller continues without knowing the call failed.
        /// </summary>
        public static void SafeCallDelegateMethod(DelegateMethod method, object param)
        {
            try
            {
                if (method != null)
                {
                    method(param);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        public static string[] SplitString(string param, char split = ';')
        {
            if (param == null)
            {
                return null;
            }
            // Empty pieces are dropped, so "a;;b;" gives ["a", "b"]. A null input returns null,
            // while an empty string gives an empty array.
            return param.Split(new[] { split }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
