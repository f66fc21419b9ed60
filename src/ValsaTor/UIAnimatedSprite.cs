/*
 * Plays a frame sequence on a UISprite: the current sprite's name minus its last character is used
 * as a prefix to fetch the frame list from UIManager, and Update advances one frame every Interval
 * seconds. During an optional Delay the sprite is made transparent, and its colour comes back when
 * the delay ends. Start calls Play, which resets the counters, shows the first frame and clears
 * the callback. Once stops and calls the callback after the last frame, Loop restarts through
 * Play, and PingPong walks forward and then back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ValsaTor
{
    [AddComponentMenu("ValsaTor/UI/UISprite/UIAnimatedSprite"), ExecuteInEditMode]
    public class UIAnimatedSprite : UISprite, IDisposable, IReset
    {
        public enum AnimatedModeType
        {
            Once     = 0,
            Loop     = 1,
            PingPong = 2,
        }
        /// <summary>
        /// Stays null until initSpriteSet finds a sprite; Update does nothing while it is null or
        /// empty.
        /// </summary>
        private List<Sprite> mSpriteSet;
        public List<Sprite> SpriteSet
        {
            get { return mSpriteSet; }
        }
        public AnimatedModeType animatedModeType = AnimatedModeType.Once;
        public bool Active = true;
        public bool IgnoreTimeScale = false;
        public bool IsPlayOnActive = false;
        public float Interval = 0.25f;
        public float Delay = 0.0f;
        public bool UsePrefixInit = false;
        /// <summary>
        /// Holds the last prefix fetched, so an unchanged prefix is not looked up again.
        /// </summary>
        private string mPrefixSpriteName = "";

        private float mIntervalBuffer = 0.0f;
        private float mDelayBuffer = 0.0f;

        private int mCurrentIdx = 0;
        private DelegateMethod mCallback = null;
        private Color mSourceColor;

        public override void SetSprite(string spriteName)
        {
            if (string.IsNullOrEmpty(spriteName))
            {
                return;
            }
            base.SetSprite(spriteName);
            // A name outside the current prefix means a different sequence, so the frames are
            // dropped and fetched again from the new sprite.
            if (!string.IsNullOrEmpty(mPrefixSpriteName) && !spriteName.Contains(mPrefixSpriteName))
            {
                mSpriteSet.Clear();
                initSpriteSet();
            }
        }

        private void initSpriteSet()
        {
            if (sprite == null)
            {
                return;
            }
            if (mSpriteSet == null || mSpriteSet.Count == 0)
            {
                // Only one trailing character is dropped, so "run_3" gives "run_" but "run_12"
                // gives "run_1".
                string prefix = sprite.name.Substring(0, sprite.name.Length - 1);
                if (prefix != mPrefixSpriteName)
                {
                    mPrefixSpriteName = prefix;
                    mSpriteSet = UIManager.Instance.GetAnimateSqueueSprites(mPrefixSpriteName);
                }
            }
        }

        public void Play()
        {
            Active = true;
            enabled = true;
            mCurrentIdx = 0;
            mIntervalBuffer = 0;
            // The colour is remembered so a delay can hide the sprite with alpha 0 and restore it
            // when the delay ends; while an earlier delay still hides it, the colour remembered
            // then is kept.
            if (mDelayBuffer >= Delay || color.a > 0) mSourceColor = color;
            mDelayBuffer = 0;
            if (Delay > 0)
            {
                // The sprite is hidden until Update counts off the delay and restores
                // mSourceColor.
                var tempColor = color;
                tempColor.a = 0;
                color = tempColor;
            }
            initSpriteSet();
            if (mSpriteSet != null && mSpriteSet.Count > 0)
            {
                sprite = mSpriteSet[0];
            }
            // Cleared here so that PlayWithCallback can set a fresh callback after Play and a
            // plain Play carries none over.
            mCallback = null;
        }

        public void PlayWithCallback(DelegateMethod callback)
        {
            Play();
            mCallback = callback;
        }

        public void Stop()
        {
            Active = false;
        }

        public void OnReset()
        {
            mCurrentIdx = 0;
            mIntervalBuffer = 0;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Counters are reset but Play is not called, so the current frame and colour are kept.
            if (IsPlayOnActive)
            {
                Active = true;
                enabled = true;
                mCurrentIdx = 0;
                mIntervalBuffer = 0;
                mDelayBuffer = 0;
            }
        }

        protected override void Start()
        {
            base.Start();
            Play();
        }

        void Update()
        {
            if (Active && mSpriteSet != null && mSpriteSet.Count > 0)
            {
                float delta = 0;
                if (IgnoreTimeScale)
                {
                    delta = Time.unscaledDeltaTime;
                }
                else
                {
                    delta = Time.deltaTime;
                }
                if (mDelayBuffer >= Delay)
                {
                    mIntervalBuffer += delta;
                    // At most one frame advances per update, and the buffer is zeroed rather than
                    // reduced, so long frames do not skip sprites.
                    if (mIntervalBuffer >= Interval)
                    {
                        mIntervalBuffer = 0;
                        switch (animatedModeType)
                        {
                            case     AnimatedModeType.Loop:
                                loop_AnimatedMode();
                                break;
                            case     AnimatedModeType.Once:
                                once_AnimatedMode();
                                break;
                            case     AnimatedModeType.PingPong:
                                pingpong_AnimatedMode();
                                break;
                        }
                    }
                }
                else
                {
                    mDelayBuffer += delta;
                    if (mDelayBuffer >= Delay)
                    {
                        color = mSourceColor;
                    }
                }
            }
        }
        private void once_AnimatedMode()
        {
            // The stop happens on the tick after the last frame is shown, and the callback
            // receives null; with IsPlayOnActive the component stays enabled.
            if (mCurrentIdx >= mSpriteSet.Count)
            {
                Active = false;
                if (!IsPlayOnActive)
                {
                    enabled = false;
                }
                if (mCallback != null)
                {
                    mCallback(null);
                }
            }
            else
            {
                sprite = mSpriteSet[mCurrentIdx];
            }
            mCurrentIdx++;
        }

        private void loop_AnimatedMode()
        {
            if (mCurrentIdx >= mSpriteSet.Count)
            {
                // Play resets the index to 0, re-applies any delay and clears mCallback; the
                // increment below then moves to frame 1.
                Play();
            }
            else
            {
                sprite = mSpriteSet[mCurrentIdx];
            }
            mCurrentIdx++;
        }

        private void pingpong_AnimatedMode()
        {
            int count = mSpriteSet.Count;
            // With 3 frames the cycle is 6 steps: indices 0, 1, 2 show frames 0, 1, 2 and indices
            // 3, 4, 5 show frames 2, 1, 0, so each end frame appears twice in a row.
            int cycleLength = count * 2;
            if (mCurrentIdx >= cycleLength)
            {
                mCurrentIdx = 0;
            }
            if (mCurrentIdx >= count)
            {
                sprite = mSpriteSet[cycleLength - mCurrentIdx - 1];
            }
            else
            {
                sprite = mSpriteSet[mCurrentIdx];
            }
            mCurrentIdx++;
        }

        public void Dispose()
        {
            if (mSpriteSet != null)
            {
                mSpriteSet.Clear();
            }
            mCallback = null;
        }
    }
}
