/*
 * Lists the typed loads AssetMgr calls. Each takes a path and an unload type and returns the asset
 * cast to that type.
 */
using UnityEngine;

namespace ValsaTor
{
    public abstract class Loader
    {
        public abstract GameObject LoadGameObject(string path, ABUnLoadType type);

        public abstract UnityEngine.Object LoadObject(string path, ABUnLoadType type);

        public abstract TextAsset LoadMap(string path, ABUnLoadType type);

        public abstract GameObject LoadEntity(string path, ABUnLoadType type);

        public abstract GameObject LoadEffect(string path, ABUnLoadType type);

        public abstract GameObject LoadUI(string path, ABUnLoadType type);

        public abstract GameObject LoadSound(string path, ABUnLoadType type);

        public abstract GameObject LoadScene(string path, ABUnLoadType type);

        public abstract Texture2D LoadTexture(string path, ABUnLoadType type);

    }

}
