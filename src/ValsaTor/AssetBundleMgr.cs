/*
 * Loads Unity asset bundles from PathSettings.AssetPath and keeps each one in a reference-counted
 * buffer keyed by bundle path, so repeated loads share one AssetBundle. Callers turn an asset name
 * into a bundle path with GetBundleName, then LoadObject, LoadBundle or LoadBundleAsyn retain the
 * bundle's manifest dependencies before the bundle itself. LoadManifest must therefore run before
 * any load or ReleaseRef. ReleaseRef lowers the count on a bundle and its buffered dependencies.
 * Each OnUpdate call disposes entries whose AssetBundle is null, or that are marked
 * UN_LOAD_IN_NO_REF and have sat unreferenced for more than maxTickNum seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// Unity5.0以后的AB包管理  一次加载  多次调用
    /// </summary>
    public class AssetBundleMgr : IManager<AssetBundleMgr>
    {
        //allmanifest文件
        private AssetBundleManifest manifest;

        //用于引用计数管理的AssetBundle缓存字典（AB包名，AB信息）
        private Dictionary<string, BundleInfo> assetBundleBuffer = new Dictionary<string, BundleInfo>();

        //用于缓存路径映射（eg:http://localhost:54321/AssetBundles/Prefab1_cube -->Prefab1/Prefab1_cube）
        private Dictionary<string, string> assetNameToBundleNameDic = new Dictionary<string, string>();

        //用于缓存路径映射 Prefab1/Prefab1_cube -->http://localhost:54321/AssetBundles/Prefab1_cube
        private Dictionary<string, string> bundleNameToAssetNameDic = new Dictionary<string, string>();

        //储存分包名
        private string[] partPathes = new string[] { "base", "part1" };

        //最大引用为0时储存时间
        private int maxTickNum = 30;

        /// <summary>
        /// When true, GetBundleName searches the partPathes folders for an existing file; when
        /// false it always prefixes "base/".
        /// </summary>
        private bool isSubpackage;

        /// <summary>
        /// Reads the manifest from the "BundleAssets" bundle, then unloads that bundle with false,
        /// which frees the bundle but keeps the loaded manifest object usable.
        /// </summary>
        public void LoadManifest()
        {
            AssetBundle assetBundle = AssetBundle.LoadFromFile(PathSettings.AssetPath + "/BundleAssets");
            manifest = assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            assetBundle.Unload(false);
        }

        /// <summary>
        /// Idle time is measured by adding Time.deltaTime on each call. With maxTickNum 30 at 60
        /// frames per second, an unreferenced bundle goes after about 1800 calls.
        /// </summary>
        public override void OnUpdate()
        {
            if (assetBundleBuffer.Values.Count == 0)
                return;

            // Names are gathered first and removed after the loop, because removing from the
            // dictionary while walking its values would break the walk.
            List<string> nameList = new List<string>();

            for (int i = 0; i < assetBundleBuffer.Values.Count; i++)
            {
                BundleInfo info = assetBundleBuffer.Values.ToList()[i];

                // A null bundle, such as a dependency whose LoadFromFile failed in
                // CheckBundleDependencies, is dropped on the next update whatever its count.
                if (info.AssetBundle == null)
                {
                    nameList.Add(info.Name);
                    continue;
                }

                // Only UN_LOAD_IN_NO_REF entries age; entries with other unload types stay
                // buffered until removed some other way.
                if ((info.RefCount <= 0) && (info.UnLoadType == ABUnLoadType.UN_LOAD_IN_NO_REF))
                {
                    info.Tick += Time.deltaTime;

                    if (info.Tick > maxTickNum)
                        nameList.Add(info.Name);
                }
            }
            for (int j = 0; j < nameList.Count; j++)
            {
                assetBundleBuffer[nameList[j]].Dispose();
                assetBundleBuffer.Remove(nameList[j]);
            }
        }

        /// <summary>
        ///在打包的时候我们使用assetbundle的ObjectName+"_"+AssetName来命名资源，
        ///所以这里使用这种方式获得BundleName和AssetName
        ///所以这里有硬编码的嫌疑
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        string ret = "";

        /// <summary>
        /// Derives the bundle path from the text before the first underscore and caches it. Example
        /// with isSubpackage false: "abc_xyz" becomes "abc/abc_xyz" and then "base/abc/abc_xyz". A
        /// name with no underscore throws.
        /// </summary>
        public string GetBundleName(string name)
        {
            if (!assetNameToBundleNameDic.ContainsKey(name))
            {
                int index = name.IndexOf("_");
                if (index > -1)
                {
                    ret = name.Substring(0, index) + "/" + name;
                    // Each part folder is tried in turn ("base/abc/abc_xyz", then
                    // "part1/abc/abc_xyz"); the last one is kept when no file matches.
                    if (isSubpackage)
                    {
                        string path = ret;
                        for (int i = 0; i < partPathes.Length; i++)
                        {
                            ret = string.Format("{0}/{1}", partPathes[i], path);
                            // The path is joined with no separator, the same way as the
                            // LoadFromFile paths below.
                            if (File.Exists(PathSettings.AssetPath + ret))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        ret = "base/" + ret;
                    }

                    // Caching means the File.Exists probes run only on the first lookup of each
                    // name.
                    assetNameToBundleNameDic.Add(name, ret);
                }
                else
                    throw new Exception("GetBundleName Error :" + name);
            }
            return assetNameToBundleNameDic[name];
        }

        /// <summary>
        /// Takes the text after the last slash, so "base/abc/abc_xyz" gives "abc_xyz", the asset's
        /// name inside its bundle. A path with no slash throws.
        /// </summary>
        private string GetAssetName(string bundleName)
        {
            if (!bundleNameToAssetNameDic.ContainsKey(bundleName))
            {
                int index = bundleName.LastIndexOf("/");
                if (index > -1)
                    bundleNameToAssetNameDic.Add(bundleName, bundleName.Substring(index + 1));
                else
                    throw new Exception("GetAssetName Error :" + bundleName);
            }
            return bundleNameToAssetNameDic[bundleName];
        }

        //释放资源引用计数
        public void ReleaseRef(string assetName)
        {
            // The asset name goes back through GetBundleName, so callers must pass the same name
            // they loaded with. The bundle and each buffered dependency are released once,
            // matching the one retain each got per load; an unbuffered bundle changes nothing.
            string bundleName = GetBundleName(assetName);
            if (assetBundleBuffer.ContainsKey(bundleName))
            {
                assetBundleBuffer[bundleName].Release();
                string[] dependences = manifest.GetAllDependencies(bundleName);
                for (int i = 0; i < dependences.Length; i++)
                {
                    if (assetBundleBuffer.ContainsKey(dependences[i]))
                    {
                        assetBundleBuffer[dependences[i]].Release();
                    }
                }
            }
        }

        /// <summary>
        /// The first add creates the entry with the given bundle and unload type. For an existing
        /// entry the passed bundle and type are ignored and only the count rises.
        /// </summary>
        private void AddToAssetBundleBuffer(string bundleName, ABUnLoadType type, AssetBundle assetBundle)
        {
            BundleInfo info = null;
            if (assetBundleBuffer.ContainsKey(bundleName))
            {
                info = assetBundleBuffer[bundleName];
            }
            if (info == null)
            {
                info = new BundleInfo();
                info.Name = bundleName;
                info.AssetBundle = assetBundle;
                info.UnLoadType = type;
                assetBundleBuffer.Add(bundleName, info);
            }
            info.Retain();

        }

        //检查依赖项
        private void CheckBundleDependencies(string bundleName, ABUnLoadType type)
        {
            // GetAllDependencies returns indirect dependencies too, so each one is retained
            // directly, once per load, with no recursion.
            string[] dependences = manifest.GetAllDependencies(bundleName);
            for (int i = 0; i < dependences.Length; i++)
            {
                if (assetBundleBuffer.ContainsKey(dependences[i]))
                {
                    assetBundleBuffer[dependences[i]].Retain();
                }
                else
                {
                    // A dependency loaded here takes the requester's unload type. A null result
                    // still gets an entry, which OnUpdate later drops.
                    AssetBundle childBundle = AssetBundle.LoadFromFile(PathSettings.AssetPath + dependences[i]);
                    AddToAssetBundleBuffer(dependences[i], type, childBundle);
                }
            }
        }

        //加载obj资源 引用计数+1
        public UnityEngine.Object LoadObject(string bundleName, ABUnLoadType type)
        {
            // Retains the bundle and its dependencies; nothing here releases them, so the caller
            // owns a ReleaseRef.
            AssetBundle assetBundle = LoadBundle(bundleName, type);

            if (assetBundle == null)
            {
                LogHelper.LogError(string.Format("Bundle[{0}] load failed!", bundleName));
                return null;
            }

            string assetName = GetAssetName(bundleName);
            var obj = assetBundle.LoadAsset<UnityEngine.Object>(assetName);
            return obj;
        }

        //加载bundle资源 引用计数+1
        public AssetBundle LoadBundle(string bundleName, ABUnLoadType type)
        {
            // Dependencies are retained and loaded first so they are in memory when assets from
            // this bundle load.
            CheckBundleDependencies(bundleName, type);
            AssetBundle assetBundle=null;
            if (!assetBundleBuffer.ContainsKey(bundleName))
            {
               assetBundle = AssetBundle.LoadFromFile(PathSettings.AssetPath + bundleName);
                // On a failed load nothing is buffered and null is returned, and the dependencies
                // retained above are released again.
                if (assetBundle != null)
                {
                    AddToAssetBundleBuffer(bundleName, type, assetBundle);
                }
                else
                {
                    // Each dependency was buffered by CheckBundleDependencies just above, so the
                    // indexer finds it.
                    foreach (string dependence in manifest.GetAllDependencies(bundleName))
                        assetBundleBuffer[dependence].Release();
                }
            }
            else
            {
                assetBundleBuffer[bundleName].Retain();
            }

            // On a cache hit the local is still null, so the stored AssetBundle is what gets
            // returned.
            if (assetBundleBuffer.ContainsKey(bundleName))
                assetBundle = assetBundleBuffer[bundleName].AssetBundle;
            return assetBundle;
        }

        //异步加载
        public Coroutine LoadBundleAsyn(string bundleName, DelegateFloatMethod progressCallback, DelegateMethod finishCallback, ABUnLoadType flag)
        {
            // An empty name returns null without starting a coroutine, and finishCallback is never
            // called.
            if (string.IsNullOrEmpty(bundleName))
                return null;
            // The coroutine runs on CoroutineMgr's host, and the returned handle can be passed to
            // RemoveCouroutine.
            return IManager<CoroutineMgr>.Instance.AddCoroutine(AsyncLoadBundle(bundleName, progressCallback, finishCallback, flag));
        }

        //协程异步加载

        IEnumerator AsyncLoadBundle(string bundleName, DelegateFloatMethod progressCallback, DelegateMethod finishCallback, ABUnLoadType flag)
        {
            // Dependencies are loaded synchronously; only this bundle and its asset load
            // asynchronously.
            CheckBundleDependencies(bundleName, flag);

            AssetBundle assetBundle = null;

            if (!assetBundleBuffer.ContainsKey(bundleName))
            {
                AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(PathSettings.AssetPath + bundleName);
                while (!request.isDone)
                {
                    // The bundle load is reported as 0 to 0.5 and the asset load as 0.5 to 1. For
                    // example, a request progress of 0.6 reports 0.3 here and 0.8 in the asset
                    // phase.
                    progressCallback(request.progress / 2);
                    yield return new WaitForEndOfFrame();
                }
                assetBundle = request.assetBundle;
                // A failed load is logged, buffers nothing, releases the dependencies and finishes
                // with null, as LoadObject returns null.
                if (assetBundle == null)
                {
                    LogHelper.LogError(string.Format("Bundle[{0}] load failed!", bundleName));
                    foreach (string dependence in manifest.GetAllDependencies(bundleName))
                        assetBundleBuffer[dependence].Release();
                    finishCallback(null);
                    yield break;
                }
                AddToAssetBundleBuffer(bundleName, flag, assetBundle);
            }
            else
            {
                assetBundleBuffer[bundleName].Retain();
                // A buffered bundle skips straight to the halfway mark.
                progressCallback(0.5f);
            }
            assetBundle = assetBundleBuffer[bundleName].AssetBundle;
            string assetName = GetAssetName(bundleName);

            AssetBundleRequest abq = assetBundle.LoadAssetAsync<UnityEngine.Object>(assetName);

            while (!abq.isDone)
            {
                progressCallback(0.5f + abq.progress / 2);
                yield return new WaitForEndOfFrame();
            }
            finishCallback(abq.asset);

        }

    }
}
