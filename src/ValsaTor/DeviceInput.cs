/*
 * Wraps Unity's touch input in static queries keyed by touch index. Each query checks the index
 * against Input.touchCount, so an out-of-range index gives false, zero or null instead of an
 * exception. Down and Up test a touch's Began or Ended phase, Press only tests that the touch
 * exists, and the delta methods scale per-frame movement by DeltaZoom. DoubleDown keeps shared
 * static state and uses a CoroutineMgr coroutine as the time window between two taps. Every result
 * reflects the current frame only, so callers poll these methods each frame.
 */
namespace ValsaTor
{
    using System.Collections;
    using UnityEngine;

    public class DeviceInput
    {
        /// <summary>
        /// Pixels of finger movement that map to a delta of 1 in HorizontalDelta and VerticalDelta.
        /// </summary>
        public static float DeltaZoom = 20f;
        private static bool IsDoubleDowning = false;
        private static Coroutine mCoroutineDoubleDown = null;

        /// <summary>
        /// The range checks come before Input.touches is indexed, so a bad index returns false
        /// instead of throwing.
        /// </summary>
        public static bool Down(int index)
        {
            return (((Input.touchCount > 0) && (index < Input.touchCount)) && ((index >= 0) && (Input.touches[index].phase == TouchPhase.Began)));
        }

        /// <summary>
        /// The first Down starts a window of duration seconds, and a second Down inside that window
        /// returns true. For example, with duration 0.3, taps at 0, 0.2 and 0.5 seconds give false,
        /// true, false, and the third tap opens a new window. The flag is static, so a tap on one
        /// index can pair with a tap on another.
        /// </summary>
        public static bool DoubleDown(int index, float duration)
        {
            if (Down(index))
            {
                // A successful double tap stops the timer and clears the flag without starting a
                // new window, so the next tap counts as a fresh first tap.
                if (IsDoubleDowning)
                {
                    IsDoubleDowning = false;
                    IManager<CoroutineMgr>.Instance.RemoveCouroutine(mCoroutineDoubleDown);
                    return true;
                }
                // The returned coroutine is kept so a second tap can stop it before the window
                // ends.
                mCoroutineDoubleDown = IManager<CoroutineMgr>.Instance.AddCoroutine(coroutine_DoubleDown(duration));
            }
            return false;
        }

        /// <summary>
        /// Raises the flag when it starts running and clears it after duration seconds unless
        /// RemoveCouroutine stops it first.
        /// </summary>
        private static IEnumerator coroutine_DoubleDown(float duration)
        {
            IsDoubleDowning = true;
            yield return new WaitForSeconds(duration);
            mCoroutineDoubleDown = null;
            IsDoubleDowning = false;
        }
        
        /// <summary>
        /// True when any current touch began this frame.
        /// </summary>
        public static bool Down()
        {
            if (Input.touchCount > 0)
            {
                int touchCount = Input.touchCount;
                for (int i = 0; i < touchCount; i++)
                {
                    if (Down(i))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The touch's Vector2 position is widened to a Vector3 with z = 0, and an invalid index
        /// returns zero, which looks the same as a touch at the screen origin.
        /// </summary>
        public static Vector3 DownPosition(int index)
        {
            if (((Input.touchCount > 0) && (index < Input.touchCount)) && (index >= 0))
            {
                return Input.touches[index].position;
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Returns null, not an empty array, when there are no touches.
        /// </summary>
        public static Vector3[] DownPositions()
        {
            if (Input.touchCount > 0)
            {
                Vector3[] positions = new Vector3[Input.touchCount];
                // Input.touches builds a new array on each access, so it is read once here instead
                // of once per loop pass.
                Touch[] touches = Input.touches;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    positions[i] = touches[i].position;
                }
                return positions;
            }
            return null;
        }

        public static bool HasTouch
        {
            get
            {
                return (Input.touchCount > 0);
            }
        }

        /// <summary>
        /// Example: a 10-pixel move gives 10 / 20 = 0.5, and a 30-pixel move gives 1.5, which is
        /// clamped to 1.
        /// </summary>
        public static float HorizontalDelta(int index)
        {
            var delta = 0f;
            if (((Input.touchCount > 0) && (index < Input.touchCount)) && (index >= 0))
            {
                delta = Input.touches[index].deltaPosition.x / DeltaZoom;
                delta = Mathf.Clamp(delta, -1f, 1f);
            }
            return delta;
        }

        public static bool Press()
        {
            return (Input.touchCount > 0);
        }

        /// <summary>
        /// Checks only that the index is in range, not the touch phase, so it stays true for every
        /// frame the finger is down.
        /// </summary>
        public static bool Press(int index)
        {
            return ((((Input.touchCount > 0) && (index < Input.touchCount)) && (index >= 0)));
        }

        public static Vector3 PressPosition(int index)
        {
            if (Press(index))
            {
                return Input.touches[index].position;
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Sizes the array from the same touches snapshot it copies from, so the length and the
        /// contents agree.
        /// </summary>
        public static Vector3[] PressPositions()
        {
            if (Press())
            {
                Touch[] touches = Input.touches;
                Vector3[] positions = new Vector3[touches.Length];
                for (int i = 0; i < touches.Length; i++)
                {
                    positions[i] = touches[i].position;
                }
                return positions;
            }
            return null;
        }

        /// <summary>
        /// Combines the first two touches into one value: the horizontal delta of the rightmost
        /// touch plus the vertical delta of the higher touch. It returns 0 with fewer than two
        /// touches or when either of the first two has ended.
        /// </summary>
        public static float ScrollDelta()
        {
            var delta = 0f;
            if (Input.touchCount > 1)
            {
                Vector2 firstPos = default(Vector2);
                Vector2 secondPos = default(Vector2);
                Vector2 firstDelta = default(Vector2);
                Vector2 secondDelta = default(Vector2);
                // Only touches 0 and 1 are read. If the first one is not Moved, its position and
                // delta stay zero while the second is compared against them.
                for (var i = 0; i < 2; i++)
                {
                    Touch touch = Input.touches[i];
                    if (touch.phase == TouchPhase.Ended)
                    {
                        return delta;
                    }
                    if (touch.phase == TouchPhase.Moved)
                    {
                        // On the second touch, the first touch's values are already stored, so the
                        // comparison can run. The continue statements only end this last pass.
                        if (i != 0)
                        {
                            secondPos = touch.position;
                            secondDelta = touch.deltaPosition;
                            // Example: first at (300, 200) moving (5, 2) and second at (100, 400)
                            // moving (-5, -3) gives 5 from the first touch's x plus -3 from the
                            // second touch's y, so the result is 2.
                            if (firstPos.x > secondPos.x)
                            {
                                delta = firstDelta.x;
                            }
                            else
                            {
                                delta = secondDelta.x;
                            }
                            if (firstPos.y > secondPos.y)
                            {
                                delta += firstDelta.y;
                                continue;
                            }
                            delta += secondDelta.y;
                            continue;
                        }
                        firstPos = touch.position;
                        firstDelta = touch.deltaPosition;
                    }
                }
            }
            return delta;
        }

        /// <summary>
        /// Tests only TouchPhase.Ended, so a touch that is canceled does not count as up.
        /// </summary>
        public static bool Up(int index)
        {
            return (((Input.touchCount > 0) && (index < Input.touchCount)) && ((index >= 0) && (Input.touches[index].phase == TouchPhase.Ended)));
        }

        public static bool Up()
        {
            if (Input.touchCount > 0)
            {
                int touchCount = Input.touchCount;
                for (int i = 0; i < touchCount; i++)
                {
                    if (Up(i))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same scaling and clamping as HorizontalDelta, applied to the y movement.
        /// </summary>
        public static float VerticalDelta(int index)
        {
            var delta = 0f;
            if (((Input.touchCount > 0) && (index < Input.touchCount)) && (index >= 0))
            {
                delta = Input.touches[index].deltaPosition.y / DeltaZoom;
                delta = Mathf.Clamp(delta, -1f, 1f);
            }
            return delta;
        }
    }
}
