/*
 * Central table of file-system locations and download addresses used by the build pipeline, hot
 * update and runtime loading. Most entries are static fields evaluated once at type initialization
 * from Unity's dataPath, persistentDataPath and streamingAssetsPath. The runtime script folder
 * goes through RuntimePath, which chooses a 32-bit or 64-bit subfolder under persistentDataPath.
 * The build side and the device side each keep a Version and a VersionNew folder holding the same
 * two file names.
 */
using UnityEngine;

namespace ValsaTor
{
    public static class PathSettings
    {
        /// <summary>
        /// 在打包的时候第一个从资源加载出来的路径
        /// </summary>
        public static string BuildBaseToLocalPath
        {
            get { return Application.streamingAssetsPath; }
        }

        /// <summary>
        /// 运行的几个文件存放的目录
        /// </summary>
        public static string RuntimePath
        {
            get
            {
                if (CommonTools.IsX86_x64)
                {
                    // IsX86_x64 is true for 4-byte pointers, so 32-bit processes use the 32 folder
                    // and all others use the 64 folder.
                    return $"{Application.persistentDataPath}/RuntimeEncrypt/32/";
                }
                return $"{Application.persistentDataPath}/RuntimeEncrypt/64/";
            }
        }
        /// <summary>
        /// 生成ToLua的目录
        /// </summary>
        public static string SystemGeneratePath = Application.dataPath + "/Scripts/ToLua/BaseType/";
        /// <summary>
        /// 生成Unity的目录
        /// </summary>
        public static string UnityEngineGeneratePath = Application.dataPath + "/Scripts/ToLua/Generate/";
        public static string ValsaTorGeneratePath = Application.dataPath + "/Scripts/ValsaTor/Generate/";

        /// <summary>
        /// 解压路径
        /// </summary>
        public static string DeCompressPath = Application.persistentDataPath;
        /// <summary>
        /// 全局配置的保存路径
        /// </summary>
        public static string GenerateGlobalSettingsPath = "Assets/Resources/GlobalSettings.asset";
        /// <summary>
        /// Device-side copy of the global settings under persistentDataPath, separate from the
        /// project asset path on the line above.
        /// </summary>
        public static string GlobalSettingsSavePath = Application.persistentDataPath + "/GlobalSettings.settings";

        //更新资源的总路径
        public static string DownLoadVersionUrl = "http://203.0.113.10:9168/test/newversion.zip";
        /// <summary>
        /// Base location to which file names are appended; it ends with a slash.
        /// </summary>
        public static string DownLoadFolderPath = "http://203.0.113.10:9168/test/files/";
        //服务器上基础包下载地址
        public static string DownLoadBaseUrl = Application.streamingAssetsPath + "/base.zip";
        #region 资源分析时候的几个路径
        /// <summary>
        /// Build-side folders under the project's Assets directory, used while analysing and
        /// packing resources.
        /// </summary>
        public static string BuildBaseRuntimeEnmcryptFolderPath = Application.dataPath + "/RuntimeEncrypt";
        public static string BuildBaseRuntimeFolderPath = Application.dataPath + "/Runtime";
        public static string BuildBaseVersionFolderPath = Application.dataPath + "/Version";
        public static string BuildBaseAssetFolderPath = Application.dataPath + "/BundleAssets";

        public static string BuildNewVersionFolderPath = Application.dataPath + "/VersionNew";

        /// <summary>
        /// Version and VersionNew each hold an APKversion.inf and a FileMd5.inf, and these four
        /// paths point at both copies.
        /// </summary>
        public static string BuildVersionPath = Application.dataPath + "/Version/APKversion.inf";//生成版本信息文件路径
        public static string BuildNewVersionPath = Application.dataPath + "/VersionNew/APKversion.inf";//生成版本信息文件路径
        public static string BuildFileMd5Path = Application.dataPath + "/Version/FileMd5.inf";//生成文件MD5码文件存储路径
        public static string BuildNewFileMd5Path = Application.dataPath + "/VersionNew/FileMd5.inf";//生成文件MD5码文件存储路径

        public static string BuildPathFindingPath = Application.dataPath + "/AssetSource/PrefabAssets/base/astar/";//寻路文件
        #endregion

        //热更新之后文件放的路径
        public static string NewVersionFolderPath = Application.persistentDataPath + "/VersionNew";
        /// <summary>
        /// After a hot update, the new version file and hash list are stored under
        /// persistentDataPath/VersionNew, matching the build-side VersionNew files.
        /// </summary>
        public static string NewVersionPath = Application.persistentDataPath + "/VersionNew/APKversion.inf";
        public static string NewZFileMd5Path = Application.persistentDataPath + "/VersionNew/FileMd5.inf";

        //本地座头像路径
        public static string LocalTexturePath = Application.persistentDataPath + "/LocalTexture/";

        //更新之后使用到的文件路径
        public static string AssetPath = Application.persistentDataPath + "/BundleAssets/";
        /// <summary>
        /// Computed once from RuntimePath at type initialization, so all three Lua paths use the
        /// bitness folder chosen then.
        /// </summary>
        public static string ToLuaPath = RuntimePath + "ToLua/";
        public static string MainLuaPath = RuntimePath + "Main.lua";
        public static string LuaPath = RuntimePath + "Lua/";
        /// <summary>
        /// Current version files on the device, the counterparts of NewVersionPath and
        /// NewZFileMd5Path.
        /// </summary>
        public static string VersionPath = Application.persistentDataPath + "/Version/APKversion.inf";
        public static string FileMd5Path = Application.persistentDataPath + "/Version/FileMd5.inf";

    }

}
