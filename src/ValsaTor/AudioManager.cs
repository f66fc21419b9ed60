/*
 * Creates a persistent "AudioRoot" holding the AudioListener. It plays a sound by loading its
 * prefab through AssetMgr, pooled or fresh, and parenting it there. Init must run first.
 */
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 音效管理器
    /// </summary>
    public class AudioManager : IManager<AudioManager>
    {
        public GameObject Root;

        public override void Init()
        {
            base.Init();
            Root = new GameObject("AudioRoot");
            Root.AddComponent<AudioListener>();
            GameObject.DontDestroyOnLoad(Root);

        }

        public void Play(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            GameObject go = IManager<AssetMgr>.Instance.LoadSound(name);

            if (!go) return;
            go.transform.SetParent(Root.transform);      
        }
    }
}
