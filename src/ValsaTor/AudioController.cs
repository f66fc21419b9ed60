/*
 * Plays a sound on a pooled object and hands the object back to AssetMgr when its time runs out.
 * Awake binds the clip, OnEnable restarts the sound and the timer, and Update counts the time. A
 * non-looping clip always uses the clip's own length.
 */
using UnityEngine;


namespace ValsaTor
{
    public class AudioController : MonoBehaviour
    {
        public AudioClip clip;
        AudioSource source;
        public bool IsLoop;
        [Header("音效播放时间，非循环可不配(启用默认时间)")]public float Length;
        float elapsed;
        private void Awake()
        {
            source = GetComponent<AudioSource>();
            source.clip = clip;
            if (!IsLoop)
            {
                Length = clip.length;
            }
        }
        private void OnEnable()
        {
            elapsed = 0;
            source.Play();
        }
        void Update()
        {
            // A looping sound with a Length of zero or less plays until something else disables
            // it.
            if (Length <= 0)
            {
                return;
            }
            elapsed += Time.deltaTime;
            if (elapsed >= Length)
            {
                Dispose();
            }
        }
        // 清除
        void Dispose()
        {
            source.Stop();
            IManager<AssetMgr>.Instance.Recover(gameObject);
        }
    }
}
