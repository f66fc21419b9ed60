/*
 * Unzips password-protected archives on a worker thread while a coroutine on the main thread polls
 * a shared MyDeZipCallback for progress and completion. FirstDeCompressHandle reads base.zip from
 * a file path, and DeCompressHandle reads an in-memory byte array. Both replace Callback before
 * the thread runs and set IsFinished once the callback's IsFinished reaches 1; AppUpgradeMgr polls
 * IsFinished.
 */
using System.IO;
using System.Collections;
using System.Threading;
using UnityEngine;


namespace ValsaTor
{
	/// <summary>
	/// 压缩 解压 管理器
	/// </summary>
	public class CompressMgr : IManager<CompressMgr>
	{
		/// <summary>
		/// Callers clear this before starting a handle; the handles here set it true once their
		/// thread is done.
		/// </summary>
		public bool IsFinished = false;
        public CompressTools.MyDeZipCallback Callback;


        /// <summary>
        /// 首次将包内资源解压到本地
        /// </summary>
        /// <returns>The decompress handle.</returns>
        public IEnumerator FirstDeCompressHandle(){
            // A fresh callback is created before the thread starts, so the worker and the polling
            // loop share one object and old progress is not reused.
            Callback = new CompressTools.MyDeZipCallback();
            Thread t = new Thread(DeCompressPathToPath);
            t.Start(new string[] { PathSettings.BuildBaseToLocalPath + "/base.zip", PathSettings.DeCompressPath });
            while (Callback.IsFinished != 1)
            {
                // Both sizes are divided by 1000 before display; e.g. 2,500,000 of 10,000,000
                // bytes is passed as 2500 and 10000.
                AppUpgradeView.Instance.SetProgress(Callback.CurSize/1000, Callback.TotalSize/1000);
                yield return new WaitForSeconds(GlobalSettings.Instance.Launch.CompressInterval);
            }
            IsFinished = true;
        }

        /// <summary>
        /// base包解压
        /// </summary>
        public IEnumerator DeCompressHandle(byte[] bytes, string outPath)
        {
            Thread t = new Thread(DeCompressByteToPath);
            Callback = new CompressTools.MyDeZipCallback();
            t.Start(new DeCompressByteParam(bytes, outPath));
            while (Callback.IsFinished != 1) {
                AppUpgradeView.Instance.SetProgress(Callback.CurSize / 1000, Callback.TotalSize / 1000);
                yield return new WaitForSeconds(GlobalSettings.Instance.Launch.CompressInterval);
            }
            IsFinished = true;
		}
        /// <summary>
        /// 将压缩文件解压到目录
        /// </summary>
        /// <param name="param">输入路径与输出路径</param>
        private void DeCompressPathToPath(object param){
			var paths = param as string[];
			string inPath = paths[0];
			string outPath = paths[1];
            if (!File.Exists(inPath))
            {
                LogHelper.LogError("DeCompress path not been found :" + inPath);
                // Marks the callback done so the polling loop still ends when the archive is
                // missing.
                Callback.IsFinished = 1;
                return;
            }
            if (!Directory.Exists(outPath))
            {
                Directory.CreateDirectory(outPath);
            }
            // The total is the compressed file length, and the callback's CurSize is shown against
            // it.
            Callback.TotalSize = new FileInfo(inPath).Length;
            CompressTools.ZipUtility.UnzipFile(inPath, outPath, CompressTools.CompressPassWord, Callback);
        }

        private void DeCompressByteToPath(object param)
        {
            var args = (DeCompressByteParam)param;          
            if (!Directory.Exists(args.outPath))
            {
                Directory.CreateDirectory(args.outPath);
            }
            // For in-memory input, the total is the byte array length.
            Callback.TotalSize = args.bytes.Length;
            CompressTools.ZipUtility.UnzipFile(args.bytes, args.outPath, CompressTools.CompressPassWord, Callback);
        }
	}
}
