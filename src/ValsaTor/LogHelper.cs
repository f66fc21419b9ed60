/*
 * Wraps Unity's Debug logging and, outside Release builds, keeps recent messages in three text
 * buffers: errors, normal logs, and both together. Init registers LogCallback with BuglyAgent and
 * Dispose removes it, so the buffers fill only between those two calls.
 */
using UnityEngine;
using System;
using ValsaTor;

namespace ValsaTor
{
    // 自定义日志工具
    public class LogHelper: IManager<LogHelper>
    {

        /// <summary>
        /// Newest-first text for display; error entries here and in AllMsg also carry their stack
        /// trace.
        /// </summary>
        public string ErrorMsg = string.Empty;

        public string LogMsg = string.Empty;

        public string AllMsg = string.Empty;

        public override void Init() {

            base.Init();

            BuglyAgent.RegisterLogCallback(LogCallback);

        }

        public override void Dispose() {
            base.Dispose();
            BuglyAgent.UnregisterLogCallback(LogCallback);
        }

        /// <summary>
        /// string.Format runs only when args are given, so a message with literal braces and no
        /// args is logged unchanged. Warn and LogError follow the same rule.
        /// </summary>
        public static void Log(string msg,params object[] args)
        {
            if(args == null || args.Length == 0)
            {
                Debug.Log(msg);

                return;
            }
            Debug.Log(string.Format(msg, args));
        }

        public static void Warn(string msg, params object[] args) {
            if (args == null || args.Length == 0) {
                Debug.LogWarning(msg);
                return;
            }
            Debug.LogWarning(string.Format(msg, args));
        }
        public static void LogError(string msg, params object[] args)
        {
            if (args == null || args.Length == 0)
            {
                Debug.LogError(msg);
                return;
            }
            Debug.LogError(string.Format(msg,args));
        }


        /// <summary>
        /// 保存日志信息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="track"></param>
        /// <param name="type"></param>
        private static void LogCallback(string msg, string track, UnityEngine.LogType type) {
            
            // In Release builds nothing is buffered, though the Debug calls still run.
            if (GlobalSettings.Instance.Game.devType==DevType.Release)
            {
                return;
            }

            // New entries are prepended, so each buffer reads newest first; past 10000 characters
            // a buffer keeps its first (newest) 4999. Entries are stamped with DateTime.Now in the
            // "u" format.
            string s = "\n";
            s += string.Format("[{0}]", DateTime.Now.ToString("u"));
            s += msg + "\n";

            // bug日志
            if (type == UnityEngine.LogType.Error || type == UnityEngine.LogType.Exception) {
                // Errors and exceptions carry the stack trace. Warnings and asserts match neither
                // branch and are not kept.
                s += track;
                // The callback is static, so it writes through the IManager<LogHelper> singleton
                // rather than through an instance of its own.
                IManager<LogHelper>.Instance.ErrorMsg = s + IManager<LogHelper>.Instance.ErrorMsg;
                IManager<LogHelper>.Instance.AllMsg = s + IManager<LogHelper>.Instance.AllMsg;
                if (IManager<LogHelper>.Instance.ErrorMsg.Length > 10000) {
                    IManager<LogHelper>.Instance.ErrorMsg = IManager<LogHelper>.Instance.ErrorMsg.Remove(4999);
                }
                if (IManager<LogHelper>.Instance.AllMsg.Length > 10000) {
                    IManager<LogHelper>.Instance.AllMsg = IManager<LogHelper>.Instance.AllMsg.Remove(4999);
                }

            }

            // 普通日志
            else if (type == UnityEngine.LogType.Log) {
                IManager<LogHelper>.Instance.LogMsg = s + IManager<LogHelper>.Instance.LogMsg;
                IManager<LogHelper>.Instance.AllMsg = s + IManager<LogHelper>.Instance.AllMsg;
                if (IManager<LogHelper>.Instance.LogMsg.Length > 10000) {
                    IManager<LogHelper>.Instance.LogMsg = IManager<LogHelper>.Instance.LogMsg.Remove(4999);
                }
                if (IManager<LogHelper>.Instance.AllMsg.Length > 10000) {
                    IManager<LogHelper>.Instance.AllMsg = IManager<LogHelper>.Instance.AllMsg.Remove(4999);
                }
            }
        }
    }
}
