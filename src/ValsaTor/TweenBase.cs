/*
 * Drives a time-based interpolation: after an optional delay, Update moves mCurrentDuration
 * forward or backward by scaled or unscaled frame time, clamps it to duration and passes the
 * resulting 0..1 Progress to onRun, which subclasses override to apply it. Play and Reverse reset
 * elapsed time to the matching end and call onPlaying so subclasses can snap to their starting
 * value, while TweenToSource and TweenToTarget only change direction. At either end, Once stops
 * and fires both callbacks, Loop restarts through Play, and PingPong flips direction.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace ValsaTor
{
	public class TweenBase : MonoBehaviour, IController, IWrap
	{

		public enum TweenModeType
		{
			Once = 0,
			Loop = 1,
			PingPong = 2,
		}

		public TweenModeType modeType = TweenModeType.Once;

		public bool IsPlayOnActive = true;

		public float duration = 2.0f;

		public float delay = 0.0f;

		public bool ingoreTimeScale = false;

		/// <summary>
		/// 1 counts toward the target and -1 toward the source; IsReverse and Reset compare against
		/// these exact values.
		/// </summary>
		protected float mRiseSide = 1.0f;

		protected bool mIsOver = false;

		protected bool mIsPlaying = false;

		protected float mCurrentDelay = 0.0f;

		protected float mCurrentDuration = 0.0f;

		protected bool mIsPause = false;

		private DelegateMethod mEventFinish = null;

        public UnityEvent finishEvent;

        public bool IsReverse
		{
			get { return mRiseSide == -1; }
		}

		public float Progress
		{
			get
			{
				// A zero duration reports full progress instead of dividing by zero.
				if (duration == 0)
				{
					return 1.0f;
				}
				return Mathf.Clamp01(mCurrentDuration / duration);
			}
		}

		private RectTransform mRectTransform;
		public RectTransform rectTransform
		{
			get
			{
				if (mRectTransform == null)
				{
					mRectTransform = this.transform as RectTransform;
				}
				return mRectTransform;
			}
		}

		void Awake()
		{
			// With IsPlayOnActive off, Update stays idle until Play, Reverse or TweenTo* clears
			// the flag.
			mIsOver = !IsPlayOnActive;
		}

		public void Init()
		{
			onInit();
		}

		public void Play()
		{
			mRiseSide = 1.0f;
			mIsOver = false;
			mIsPlaying = true;
			mIsPause = false;
			Reset();
			onPlaying();
		}

		public void Play(DelegateMethod eventOnFinish)
		{
			Play();
			// Play itself never clears mEventFinish, so a callback set here also fires after later
			// plain Play calls.
			mEventFinish = eventOnFinish;
		}

		public void Reverse()
		{
			// Unlike Play, Reverse leaves mIsPause as it is, so a paused tween stays paused.
			mRiseSide = -1;
			mIsOver = false;
			mIsPlaying = true;
			Reset();
			onPlaying();
		}

		public void TweenToSource()
		{
			// Neither Reset nor onPlaying runs, so the tween continues from its current elapsed
			// time.
			mRiseSide = -1;
			mIsOver = false;
			mIsPlaying = true;
		}

		public void TweenToTarget()
		{
			mRiseSide = 1.0f;
			mIsOver = false;
			mIsPlaying = true;
		}

		public void Reverse(DelegateMethod eventOnFinish)
		{
			Reverse();
			mEventFinish = eventOnFinish;
		}

		public void PlayWithCallback(DelegateMethod eventOnFinish)
		{
			Play(eventOnFinish);
		}

		public void ReverseWithCallback(DelegateMethod eventOnFinish)
		{
			Reverse(eventOnFinish);
		}

		public void Stop()
		{
			mIsOver = true;
			mIsPlaying = false;
			onStop();
		}

		public void Pause()
		{
			mIsPause = true;
		}

		public void Continue()
		{
			mIsPause = false;
		}

		public void SetToSource()
		{
			mCurrentDuration = 0;
			onRun(0);
		}

		public void SetToTarget()
		{
			mCurrentDuration = duration;
			onRun(1);
		}

		void Update()
		{
			if (mIsOver)
			{
				return;
			}
			if (mIsPause)
			{
				return;
			}
			var deltaTime = ingoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			if (mCurrentDelay >= delay)
			{
				// For example, duration 2, elapsed 2, delta 0.5 and direction -1 give 1.5, so
				// Progress is 0.75.
				mCurrentDuration += deltaTime * mRiseSide;
				mCurrentDuration = Mathf.Clamp(mCurrentDuration, 0, duration);
				onRun(Progress);
				if (mCurrentDuration >= duration || mCurrentDuration <= 0)
				{
					if (modeType == TweenModeType.Once)
					{
						mIsOver = true;
						mIsPlaying = false;
						if (mEventFinish != null)
						{
							mEventFinish(this);
						}

						if (finishEvent != null)
						{
                            finishEvent.Invoke();
                        }
					}
					else if (modeType == TweenModeType.Loop)
					{
						// Play forces the forward direction and resets the delay, so every loop
						// waits for the delay again and snaps back to the source.
						Play();
					}
                    else if (modeType == TweenModeType.PingPong)
                    {
                        // Flipping only the sign keeps the delay already waited, so a PingPong
                        // tween waits once.
                        mRiseSide = 0 - mRiseSide;
                    }
                }
			}
			else
			{
				mCurrentDelay += deltaTime;
				// The clamp stops the counter at delay, which the comparison above then treats as
				// finished.
				mCurrentDelay = Mathf.Clamp(mCurrentDelay, 0, delay);
			}
		}

        protected virtual void OnEnable()
        {
            if (IsPlayOnActive)
            {
                // Awake runs before this, so an enabled object with IsPlayOnActive restarts from
                // the source each time.
                Play();
            }
        }
        public void Resize(float size)
		{
			onResize(size);
		}

		public void Reset()
		{
			mCurrentDelay = 0;
			if (mRiseSide == 1)
			{
				mCurrentDuration = 0;
			}
			else
			{
				mCurrentDuration = duration;
			}
		}
		
		protected virtual void onInit()
		{
		}

		protected virtual void onResize(float size)
		{
		}

		protected virtual void onPlaying()
		{
		}

		protected virtual void onStop()
		{
		}

		/// <summary>
		/// Progress already accounts for direction through elapsed time, so overrides map 0 to
		/// source and 1 to target.
		/// </summary>
		protected virtual void onRun(float progress)
		{
		}
    }

}
