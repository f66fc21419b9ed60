/*
 * Holds the update screen's notice, version and progress, and redraws all three into one Text,
 * plus a log line, whenever a setter changes any of them. Awake publishes the instance and adds
 * the Text, so the setters work only after Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ValsaTor
{
    /// <summary>
    /// 更新界面: the launcher's view of the update steps. It shows the notice, the versions and
    /// the progress in its Text and logs each change.
    /// </summary>
    public class AppUpgradeView : MonoBehaviour
    {
        public static AppUpgradeView Instance { get; private set; }

        public string Notice = "";
        public string Version = "";
        public float Progress;
        private Text label;

        void Awake()
        {
            Instance = this;
            label = gameObject.AddComponent<Text>();
        }

        public void SetNotice(string notice)
        {
            Notice = notice;
            Show();
        }

        public void SetVersion(string version)
        {
            Version = version;
            Show();
        }

        public void SetVersion(string localVersion, string serverVersion)
        {
            Version = localVersion + " / " + serverVersion;
            Show();
        }

        public void SetProgress(float progress)
        {
            // Clamping keeps the shown percentage in 0–100; for example, 1.2 shows as 100%.
            Progress = Mathf.Clamp01(progress);
            Show();
        }

        public void SetProgress(long current, long total)
        {
            // A total of zero or less shows 0 rather than dividing by zero. For example, 512 of
            // 2048 gives 0.25, which the P0 format shows as 25%.
            SetProgress(total > 0 ? (float)current / total : 0f);
        }

        private void Show()
        {
            label.text = string.Format("{0}\n{1}\n{2:P0}", Notice, Version, Progress);
            LogHelper.Log("[AppUpgradeView] " + label.text.Replace("\n", " | "));
        }
    }
}
