/*
 * Loads prefabs through a Loader and recycles their instances in a timed pool. Recover deactivates
 * an object, parents it under a persistent root and pools it. The pooled Load methods first take a
 * pooled object with the same name; otherwise they instantiate the prefab and name the instance
 * after the requested asset. OnUpdate ages pooled entries and, once one is past maxPoolTime
 * seconds, destroys it and releases its bundle by that name. Init must run before Recover or any
 * load, because it creates the loader and the pool root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// Pairs a pooled object with the seconds it has waited in the pool.
    /// </summary>
    public class AssetPoolInfo
    {
        public GameObject Obj;
        public float Tick;

        public AssetPoolInfo(GameObject _obj)
        {
            Obj = _obj;
            Tick = 0;
        }

        /// <summary>
        /// Releases by Obj.name, which works because the Load methods set the instance name to the
        /// asset name; a renamed object would map to a different bundle path or make GetBundleName
        /// throw.
        /// </summary>
        public void Dispose()
        {
            IManager<AssetBundleMgr>.Instance.ReleaseRef(Obj.name);
            UnityEngine.Object.Destroy(Obj);
        }
    }

    /// <summary>
    /// 资源管理器 资源加载 资源池管理
    /// </summary>
    [ManagerPriority(1)]
    public class AssetMgr : IManager<AssetMgr>
    {
        /// <summary>
        /// A plain list, so several objects with the same name can wait at once.
        /// </summary>
        private List<AssetPoolInfo> pool = new List<AssetPoolInfo>();

        private Loader loader;

        private GameObject poolRoot;

        private string poolRootName = "AutoReleasePool";
        /// <summary>
        /// 自动释放资源时间
        /// </summary>
        private int maxPoolTime = 10;

        /// <summary>
        /// 回收对象
        /// </summary>
        /// <param name="obj"></param>
        public void Recover(GameObject obj)
        {
            // Unity's implicit bool is false for destroyed objects as well as null ones.
            if (!obj) return;
            CommonTools.TrySetActive(obj, false);
            obj.transform.SetParent(poolRoot.transform);
            pool.Add(new AssetPoolInfo(obj));
        }

        public override void OnUpdate()
        {
            if (pool.Count == 0)
                return;
            // Expired indexes are removed from highest to lowest so each removal leaves the rest
            // valid. For indexes 1 and 3, removing 1 first would shift old 3 to 2.
            var list = new List<int>();
            for (int i = 0; i < pool.Count; i++)
            {
                pool[i].Tick += Time.deltaTime;
                if (pool[i].Tick > maxPoolTime)
                    list.Add(i);
            }
            if (list.Count > 0)
            {
                if (list.Count > 1)
                {
                    list = list.OrderByDescending(s => s).ToList();
                }
                for (int i = 0; i < list.Count; i++)
                {
                    pool[list[i]].Dispose();
                    pool.RemoveAt(list[i]);
                }
            }
        }

        public override void Init()
        {
            base.Init();
            // Overrides the field default: 10 seconds for LOCAL dev type, 60 otherwise.
            maxPoolTime = (GlobalSettings.Instance.Game.devType == DevType.LOCAL) ? 10 : 60;
            loader = new AssetLoader();
            // An existing root is kept if Init runs again.
            poolRoot = poolRoot ?? new GameObject(poolRootName);
            UnityEngine.Object.DontDestroyOnLoad(poolRoot);
        }

        /// <summary>
        /// 获取缓存的对象
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private GameObject GetPoolItem(string name)
        {
            GameObject obj = null;
            // Takes the first exact name match, which is the object recovered earliest.
            int index = pool.FindIndex(s => s.Obj.name == name);
            if (index > -1)
            {
                obj = pool[index].Obj;
                // Taken out of the pool so it cannot expire while in use. Its bundle reference,
                // taken when it was first loaded, stays held.
                pool.RemoveAt(index);
                CommonTools.TrySetActive(obj, true);
            }
            return obj;
        }

        /// <summary>
        /// 加载实体(加载prefab资源 )
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public GameObject LoadEntity(string name, ABUnLoadType type = ABUnLoadType.UN_LOAD_IN_NO_REF)
        {
            // A pool hit skips the loader, so no new bundle retain happens. Each fresh instantiate
            // costs one retain, released when that instance later expires from the pool.
            var obj = GetPoolItem(name);
            if (obj) return obj;

            var prefab = loader.LoadEntity(name, type);

            if (!prefab)
            {
                LogHelper.LogError(string.Format(" Load Asset [{0}] failed!", name));
                return null;
            }
            obj = UnityEngine.Object.Instantiate(prefab);
            // The name matches the asset name so pool lookups and ReleaseRef resolve it;
            // Instantiate would otherwise add "(Clone)".
            obj.name = name;
            return obj;
        }
        /// <summary>
        /// 加载特效
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public GameObject LoadEffect(string name, ABUnLoadType type = ABUnLoadType.UN_LOAD_IN_NO_REF)
        {
            var obj = GetPoolItem(name);
            if (obj) return obj;

            var prefab = loader.LoadEffect(name, type);

            if (!prefab)
            {
                LogHelper.LogError(string.Format(" Load Asset [{0}] failed!", name));
                return null;
            }
            obj = UnityEngine.Object.Instantiate(prefab);
            obj.name = name;
            return obj;
        }
        
        /// <summary>
        /// 加载UI
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public GameObject LoadUI(string name, ABUnLoadType type = ABUnLoadType.UN_LOAD_IN_NO_REF)
        {
            var obj = GetPoolItem(name);
            if (obj) return obj;

            var prefab = loader.LoadUI(name, type);

            if (!prefab)
            {
                LogHelper.LogError(string.Format(" Load Asset [{0}] failed!", name));
                return null;
            }
            obj = UnityEngine.Object.Instantiate(prefab);
            obj.name = name;
            return obj;
        }
        /// <summary>
        /// 加载音效
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public GameObject LoadSound(string name, ABUnLoadType type = ABUnLoadType.UN_LOAD_IN_NO_REF)
        {
            var obj = GetPoolItem(name);
            if (obj) return obj;
            var prefab = loader.LoadSound(name, type);

            if (!prefab)
            {
                LogHelper.LogError(string.Format(" Load Asset [{0}] failed!", name));
                return null;
            }

            obj = UnityEngine.Object.Instantiate(prefab);
            obj.name = name;
            return obj;
        }

        /// <summary>
        /// 加载场景物体
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public GameObject LoadScene(string name, ABUnLoadType type = ABUnLoadType.UN_LOAD_IN_NO_REF)
        {
            var obj = GetPoolItem(name);
            if (obj) return obj;
            var prefab = loader.LoadScene(name, type);

            if (!prefab)
            {
                LogHelper.LogError(string.Format(" Load Asset [{0}] failed!", name));
                return null;
            }
            obj = UnityEngine.Object.Instantiate(prefab);
            obj.name = name;
            return obj;
        }

        /// <summary>
        /// 加载地图文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public TextAsset LoadMap(string path, ABUnLoadType type = ABUnLoadType.UN_LOAD_IN_NO_REF)
        {
          // No pooling and no failure log here. Each call retains the bundle again.
          return loader.LoadMap(path, type);
        }

        /// <summary>
        /// 加载图集资源
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public UIAtlas LoadAtlas(string name, ABUnLoadType type = ABUnLoadType.DO_NOT_UN_LOAD)
        {
            // DO_NOT_UN_LOAD keeps AssetBundleMgr from aging the atlas bundle out. The UIAtlas
            // comes from the prefab itself, not from an instance.
            var atlas = loader.LoadUI(name, type);

            if (!atlas)
            {
                LogHelper.LogError(string.Format(" Load Asset [{0}] failed!", name));
                return null;
            }
            return atlas.GetComponent<UIAtlas>();
        }
        /// <summary>
        /// 加载贴图资源
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public Texture2D LoadTexture(string name, ABUnLoadType type = ABUnLoadType.UN_LOAD_IN_NO_REF)
        {
            var tex = loader.LoadTexture(name, type);

            if (!tex)
            {
                LogHelper.LogError(string.Format(" Load Asset [{0}] failed!", name));
                return null;
            }
            return tex;
        }
        private Texture2D textureFromBytes(byte[] bytes, string texName)
        {
            // 512x512 is only the starting size; LoadImage resizes the texture to the decoded
            // image.
            var texture = new Texture2D(512, 512, TextureFormat.RGB24, false) { name = texName };
            texture.LoadImage(bytes);
            //设置过滤（模式）：point（关闭过滤）--当纹理被拉伸的时候，纹理像素化 bilinear（双线性过滤）--当纹理被拉伸的时候，纹理模糊化  trilinear（三线性模糊）--在不同的mip之间采用混合过滤
            texture.filterMode = FilterMode.Point;
            return texture;
        }

        /// <summary>
        /// 存储贴图
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="fileName"></param>
        public void SaveLocalTexture(byte[] bytes, string fileName)
        {
            if (!Directory.Exists(PathSettings.LocalTexturePath))
                Directory.CreateDirectory(PathSettings.LocalTexturePath);
            // File.Create replaces any existing file with the same name.
            using (FileStream fs = File.Create(PathSettings.LocalTexturePath + fileName))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();

            }
        }
        /// <summary>
        /// 加载贴图
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public Texture2D LoadLocalTexture(string filePath)
        {
            Texture2D tex = null;
            filePath = PathSettings.LocalTexturePath + filePath;
            if (File.Exists(filePath))
            {
                try
                {
                    // Read errors are logged and give null; a missing file gives null with no log.
                    // The texture is named after the file without its extension, so "a.png" gives
                    // "a".
                    FileStream stream = new FileStream(filePath, FileMode.Open);
                    byte[] bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, (int)stream.Length);
                    stream.Close();
                    tex = textureFromBytes(bytes, Path.GetFileNameWithoutExtension(filePath));
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }
            return tex;
        }

        /// <summary>
        /// Destroys every pooled object and releases its bundle reference.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            pool.ForEach(s =>
            {
                s.Dispose();
            });
        }
    }
}
