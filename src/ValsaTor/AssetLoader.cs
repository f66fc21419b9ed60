/*
 * A Loader that serves every request from asset bundles through AssetBundleMgr. The asset name is
 * mapped to a bundle path, the object is loaded from that bundle, and it is then cast to the
 * wanted type. Entities, effects, UI, sounds and scene objects all load as GameObject prefabs, and
 * a failed load or cast gives null.
 */
using System;
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 资源加载
    /// </summary>
    public class AssetLoader : Loader
    {
        public override GameObject LoadGameObject(string path, ABUnLoadType type)
        {
            return LoadObject(path, type) as GameObject;
        }

        public override UnityEngine.Object LoadObject(string path, ABUnLoadType type)
        {
            // GetBundleName throws for a name without an underscore. Each successful load retains
            // the bundle and its dependencies once.
            string bundleName = IManager<AssetBundleMgr>.Instance.GetBundleName(path);
            return IManager<AssetBundleMgr>.Instance.LoadObject(bundleName, type);
        }

        public override TextAsset LoadMap(string path, ABUnLoadType type)
        {
            return LoadObject(path, type) as TextAsset;
        }

        public override GameObject LoadEntity(string path, ABUnLoadType type)
        {
            return LoadGameObject(path, type);
        }

        public override GameObject LoadEffect(string path, ABUnLoadType type)
        {
            return LoadGameObject(path, type);
        }

        public override GameObject LoadUI(string path, ABUnLoadType type)
        {
            return LoadGameObject(path, type);
        }
        public override GameObject LoadSound(string path, ABUnLoadType type)
        {
            return LoadGameObject(path, type);
        }
        public override GameObject LoadScene(string path, ABUnLoadType type)
        {
            return LoadGameObject(path, type);
        }
        public override Texture2D LoadTexture(string path, ABUnLoadType type)
        {
            return LoadObject(path, type) as Texture2D;
        }
    }
}
