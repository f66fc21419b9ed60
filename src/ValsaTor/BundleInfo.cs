/*
 * Tracks one loaded AssetBundle with a reference count and a tick that Retain resets to zero.
 * Release only decrements the count. Dispose, which the finalizer also calls, unloads the bundle
 * with Unload(false), so assets already loaded from it stay alive.
 */
namespace ValsaTor
{
    using UnityEngine;
    using System;

    [Serializable]
    public class BundleInfo : IDisposable
    {
        public uint RefCount;
        public string Name;
        public float Tick;
        public AssetBundle AssetBundle;
        public ABUnLoadType UnLoadType;

        public void Retain()
        {
            ++RefCount;
            Tick = 0;
        }

        public void Release()
        {
            --RefCount;
        }

        public void Dispose()
        {
            if (AssetBundle != null)
            {
                AssetBundle.Unload(false);
            }
            AssetBundle = null;
        }

        ~BundleInfo()
        {
            this.Dispose();
        }
    }
}
