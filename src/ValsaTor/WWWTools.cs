/*
 * Downloads a file over HTTP in a coroutine, reports progress to the upgrade view, then passes the
 * bytes to one delegate and the success flag to another. A single request field is shared by all
 * calls.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace ValsaTor
{

    public class WWWTools : IManager<WWWTools>
    {
        /// <summary>
        /// 基础资源是否下载完成
        /// </summary>
        public bool IsFinished = false;
        /// <summary>
        /// Each call disposes the previous request, so starting a second download while one is
        /// still running disposes the first.
        /// </summary>
        private UnityWebRequest webRequest;

        /// <summary>
        /// 下载文件，传出数据流
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cb"></param>
        /// <returns></returns>
        public IEnumerator DowdLoad(string url, System.Action<byte[]> cb, System.Action<bool> callback = null)
        {

            LogHelper.Log("Start DownLoad :" + url);

            if (webRequest != null)
            {
                webRequest.Dispose();
            }
            webRequest = UnityWebRequest.Get(url);
            // Timeout in seconds.
            webRequest.timeout = 15;
            webRequest.SendWebRequest();
            // Polls at the interval set in the global launch settings, updating the progress
            // display on each pass.
            while (!webRequest.isDone)
            {
                AppUpgradeView.Instance.SetProgress(webRequest.downloadProgress);
                yield return new WaitForSeconds(GlobalSettings.Instance.Launch.WWWInterval);
            }
            // On failure, cb is never called and IsFinished keeps its value; callback receives
            // false.
            if (webRequest.isHttpError || webRequest.isNetworkError)
            {
                LogHelper.LogError(url + "ERROR:" + webRequest.error);
                if (callback != null)
                {
                    callback(false);
                }
            }
            else
            {
                // cb runs before callback(true), and IsFinished is set last. The request stays in
                // the field until the next call disposes it.
                cb(webRequest.downloadHandler.data);
                if (callback != null)
                {
                    callback(true);
                }
                IsFinished = true;
            }

        }


    }
}
