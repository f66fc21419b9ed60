/*
 * A Loader that builds project asset paths of the form
 * "Assets/AssetSource/PrefabAssets/base/<kind>/<name>.<ext>". LoadObject and LoadTexture return
 * null, so every method here gives null. AssetMgr's Init creates an AssetLoader, not this class.
 */
using System;
using UnityEngine;

namespace ValsaTor
{
    public class ResourceLoader : Loader
    {
        private string[] subPackage = { "base", "part1" };
        private WaitForEndOfFrame wfeof = new WaitForEndOfFrame();

        public override GameObject LoadGameObject(string name, ABUnLoadType type)
        {
            return LoadObject(name, type) as GameObject;
        }

        public override UnityEngine.Object LoadObject(string path, ABUnLoadType type)
        {
            // Returns null for any path, so AssetMgr's callers log a load failure for anything
            // routed here.
            return null;
        }

        public override TextAsset LoadMap(string path, ABUnLoadType type)
        {
            // For example, "town" becomes "Assets/AssetSource/PrefabAssets/base/map/town.txt".
            path = "Assets/AssetSource/PrefabAssets/base/map/" + path + ".txt";
            return LoadObject(path, type) as TextAsset;
        }

        public override GameObject LoadEntity(string path, ABUnLoadType type)
        {
            path = "Assets/AssetSource/PrefabAssets/base/ava/" + path + ".prefab";
            return LoadGameObject(path, type);
        }

        public override GameObject LoadEffect(string path, ABUnLoadType type)
        {
            path = "Assets/AssetSource/PrefabAssets/base/efx/" + path + ".prefab";
            return LoadGameObject(path, type);
        }

        public override GameObject LoadUI(string path, ABUnLoadType type)
        {
            path = "Assets/AssetSource/PrefabAssets/base/ui/" + path + ".prefab";
            return LoadGameObject(path, type);
        }
        public override GameObject LoadSound(string path, ABUnLoadType type)
        {
            path = "Assets/AssetSource/PrefabAssets/base/wav/" + path + ".prefab";
            return LoadGameObject(path, type);
        }

        public override GameObject LoadScene(string path, ABUnLoadType type)
        {
            path = "Assets/AssetSource/PrefabAssets/base/sce/" + path + ".prefab";
            return LoadGameObject(path, type);
        }

        public override Texture2D LoadTexture(string path, ABUnLoadType type)
        {
            // The path is built but not used; null is returned.
            path = "Assets/AssetSource/PrefabAssets/base/tex/" + path + ".png";
            return null;
        }
    }
}
