using System.Collections;
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 游戏入口: the component the engine starts on the "GameMain" object. Awake creates every
    /// manager, Start runs the launcher steps and then the Lua framework, Update drives the
    /// managers each frame.
    /// </summary>
    public class GameMain : MonoBehaviour
    {
        void Awake()
        {
            DontDestroyOnLoad(gameObject);
            IManager.InitAll();
            gameObject.AddComponent<SdkManager>().Initial();
            new GameObject("AppUpgradeView").AddComponent<AppUpgradeView>();
        }

        IEnumerator Start()
        {
            IManager<AppUpgradeMgr>.Instance.CheckDecompress();
            while (!IManager<CompressMgr>.Instance.IsFinished) yield return null;
            IManager<AppUpgradeMgr>.Instance.CheckUpgrade();
            while (!IManager<AppUpgradeMgr>.Instance.UpgradeFinished) yield return null;
            if (System.IO.File.Exists(PathSettings.AssetPath + "BundleAssets")) IManager<AssetBundleMgr>.Instance.LoadManifest();
            yield return IManager<LuaFrameWork>.Instance.InitialLua();
        }

        void Update()
        {
            IManager.Update();
        }
    }
}
