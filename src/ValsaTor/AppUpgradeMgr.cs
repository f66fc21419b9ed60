/*
 * Drives the startup resource pipeline as coroutines queued on CoroutineMgr: an optional
 * first-launch unzip of a downloaded base package, and an optional version check that patches
 * changed files. Each step starts one WWWTools download or one CompressMgr unzip on a shared
 * singleton. It then polls that singleton's IsFinished flag at intervals taken from the launch
 * settings, so the flag is cleared right before each job starts. Notices, versions and progress go
 * to AppUpgradeView. UpgradeFinished is the flag that tells other code the game may start.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace ValsaTor{
    /// <summary>
    /// 资源更新管理器
    /// </summary>
    public class AppUpgradeMgr : IManager<AppUpgradeMgr> {
        /// <summary>
        /// 更新完成
        /// </summary>
        public bool UpgradeFinished = false;

        /// <summary>
        /// 更新检查
        /// </summary>
        public void CheckUpgrade(){
            // When version checking is off in the launch settings, the upgrade counts as finished
            // at once and no coroutine starts; otherwise the flag stays false until UpgradeHandle
            // reaches its end.
            UpgradeFinished = !GlobalSettings.Instance.Launch.IsCheckVersion;
            if (!UpgradeFinished) {
                IManager<CoroutineMgr>.Instance.AddCoroutine(UpgradeHandle());
            }
        }

        /// <summary>
        /// 解压检查
        /// </summary>
        public void CheckDecompress(){
            if (!GlobalSettings.Instance.Launch.IsDecompress) {
                // With decompression disabled, CompressMgr is marked finished so anything polling
                // its flag proceeds immediately.
                IManager<CompressMgr>.Instance.IsFinished = true;
                return;
            }
            // Cleared before the coroutine is queued, so pollers wait until CheckFirstDecompress,
            // or the unzip it starts, sets the flag again.
            IManager<CompressMgr>.Instance.IsFinished = false;
            IManager<CoroutineMgr>.Instance.AddCoroutine(CheckFirstDecompress());
        }

        /// <summary>
        /// 首次解压
        /// </summary>
        /// <returns>The decompress handle.</returns>
        private IEnumerator CheckFirstDecompress(){
            // Only the first launch unpacks; later launches just report finished.
            if (!GlobalSettings.Instance.Launch.IsFirstPlay) {
                IManager<CompressMgr>.Instance.IsFinished = true;
                yield break;
            }
            if (GlobalSettings.Instance.Launch.IsFirstPlay) {
                AppUpgradeView.Instance.SetNotice("正在解压资源中，此过程不消耗流量");
                byte[] bs_base = null;
                // The download callback stores the bytes in this local, which is read only after
                // WWWTools reports finished.
                System.Action<byte[]> act = delegate (byte[] bytes) {
                    bs_base = bytes;
                };
				// Reset before starting the download so the wait loop below does not see the
				// previous job's true value.
				IManager<WWWTools>.Instance.IsFinished = false;
				IManager<CoroutineMgr>.Instance.AddCoroutine (IManager<WWWTools>.Instance.DowdLoad (PathSettings.DownLoadBaseUrl, act));
				while (!IManager<WWWTools>.Instance.IsFinished) {
                    yield return new WaitForSeconds(GlobalSettings.Instance.Launch.WWWInterval);
                }
                IManager<CompressMgr>.Instance.IsFinished = false;
                // DeCompressHandle sets IsFinished itself once its unzip thread reports done, and
                // that ends the loop below.
                IManager<CoroutineMgr>.Instance.AddCoroutine(IManager<CompressMgr>.Instance.DeCompressHandle(bs_base,PathSettings.DeCompressPath));
                while (!IManager<CompressMgr>.Instance.IsFinished)
                {
                    yield return new WaitForSeconds(GlobalSettings.Instance.Launch.CompressInterval);
                }
                AppUpgradeView.Instance.SetNotice("资源解压完成");
                AppUpgradeView.Instance.SetProgress(1f);
                // Clearing IsFirstPlay and saving the settings stops later launches from unpacking
                // again; this runs only after the unzip loop ends.
                GlobalSettings.Instance.Launch.IsFirstPlay = false;
                GlobalSettings.Save();
                yield return new WaitForSeconds(GlobalSettings.Instance.Launch.OperationInterval);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <returns>The handle.</returns>
        private IEnumerator UpgradeHandle(){
            AppUpgradeView.Instance.SetNotice("正在校检版本");
            //当前版本
            var local = VersionInfo.ReadVersionByPath(PathSettings.VersionPath);
            // Shows the local version before the server one is known.
            AppUpgradeView.Instance.SetVersion(local.version);
            byte[] bs = null;
            System.Action<byte[]> act = delegate (byte[] bytes) {
                bs = bytes;
            };
			IManager<WWWTools>.Instance.IsFinished = false;
			// Downloads the server's version package and unzips it into DeCompressPath; the server
			// version and its file MD5 list are then read back from disk.
			IManager<CoroutineMgr>.Instance.AddCoroutine (IManager<WWWTools>.Instance.DowdLoad (PathSettings.DownLoadVersionUrl, act));
			while (!IManager<WWWTools>.Instance.IsFinished) {
				yield return new WaitForSeconds(GlobalSettings.Instance.Launch.WWWInterval);
			}
            IManager<CompressMgr>.Instance.IsFinished = false;
            IManager<CoroutineMgr>.Instance.AddCoroutine(IManager<CompressMgr>.Instance.DeCompressHandle(bs, PathSettings.DeCompressPath));
            while (!IManager<CompressMgr>.Instance.IsFinished)
            {
                yield return new WaitForSeconds(GlobalSettings.Instance.Launch.CompressInterval);

            }
            //服务器版本
            var serverVersionInfo = VersionInfo.ReadVersionByPath(PathSettings.NewVersionPath);
            AppUpgradeView.Instance.SetVersion(local.version,serverVersionInfo.version);
            // Any difference in the version strings triggers patching, whether the server is older
            // or newer; equal strings skip straight to writing the version.
            if(local.version != serverVersionInfo.version){
                AppUpgradeView.Instance.SetNotice("版本不一致，需要更新");
                yield return new WaitForSeconds(GlobalSettings.Instance.Launch.OperationInterval);
                //版本文件注意 1.本地文件在运行时动态更新 2.服务器文件在更新始终不变 ,任何变动都发生在内存
                //本地Md5文件
                var oldMd5 = ZFileInfo.ReadPathMd5(PathSettings.FileMd5Path);
                //服务器Md5文件
                var newMd5 = ZFileInfo.ReadPathMd5(PathSettings.NewZFileMd5Path);
                //比较Md5 
                var diffFiles = ZFileInfo.CompareMd5(oldMd5, newMd5);
                AppUpgradeView.Instance.SetNotice("正在下载安装补丁包...");
                //总文件数
                int progress = 0;
                // The total counts every differing entry, deletions included, so the bar fills
                // only after the last entry; e.g. 3 changed plus 1 deleted gives a total of 4,
                // shown as 1/4 up to 4/4.
                long total_progress = diffFiles.Values.Count;
                foreach (var kv in diffFiles)
                {
                    // A deleted entry removes the local file and drops its key from oldMd5, so it
                    // is not written back to the local list.
                    if(kv.Value == ZFileInfo.FileCompareStatus.Delete)//删除文件,内存计入已删除项,不再计入newMd5
                    {
                        File.Delete (oldMd5[kv.Key].CreatePath);
                        oldMd5.Remove (kv.Key);
                    }
                    else
                    {
                        System.Action<byte[]> act2 = delegate (byte[] bytes) {
                            bs = bytes;
                        };
						IManager<WWWTools>.Instance.IsFinished = false;
						// Each added or changed file is fetched from its own DownloadPath in the
						// server list and unzipped to its own DecompressPath.
						IManager<CoroutineMgr>.Instance.AddCoroutine(IManager<WWWTools>.Instance.DowdLoad(newMd5[kv.Key].DownloadPath, act2));

						while (!IManager<WWWTools>.Instance.IsFinished)
						{
							yield return new WaitForSeconds(GlobalSettings.Instance.Launch.WWWInterval);
						}
						IManager<CompressMgr>.Instance.IsFinished = false;
                        IManager<CoroutineMgr>.Instance.AddCoroutine(IManager<CompressMgr>.Instance.DeCompressHandle(bs, newMd5[kv.Key].DecompressPath));
                        while (!IManager<CompressMgr>.Instance.IsFinished)
                        {
                            yield return new WaitForSeconds(GlobalSettings.Instance.Launch.CompressInterval);

                        }
                        // The server entry is copied into the local map only after the file has
                        // been unpacked.
                        oldMd5[kv.Key] = newMd5[kv.Key];
                    }
                    // The local MD5 file is rewritten after every entry, so on disk it matches the
                    // files already handled if the loop stops part way.
                    ZFileInfo.WritePathMd5(oldMd5, PathSettings.FileMd5Path);
                    // Yields a frame between entries so the view can redraw.
                    yield return new WaitForEndOfFrame();
                    //升级完成 返回更新一次
                    progress ++;
                    AppUpgradeView.Instance.SetProgress(progress, total_progress);
                }
            }
            // The server version becomes the local version both after patching and when the
            // versions already matched.
            VersionInfo.WriteVersionByPath(serverVersionInfo, PathSettings.VersionPath);
            AppUpgradeView.Instance.SetNotice("版本一致，校验完成...");
            yield return new WaitForSeconds(GlobalSettings.Instance.Launch.OperationInterval);
            AppUpgradeView.Instance.SetVersion(serverVersionInfo.version,serverVersionInfo.version);
            // Set last, after the final pause, so callers polling it see true only once the local
            // version file is written.
            this.UpgradeFinished = true;//开始进入游戏
        }
	}
}
