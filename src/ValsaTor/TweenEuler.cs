/*
 * Rotates the transform between source and target Euler angles, in world or local space, with the
 * base tween's progress reshaped by curve.
 */
using UnityEngine;

namespace ValsaTor
{
	public class TweenEuler : TweenBase
	{
		public bool spaceWorld = false;
		public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		public Vector3 source;
		public Vector3 target;
		
		protected override void onPlaying()
		{
			base.onPlaying();
			if (spaceWorld)
			{
				// A reversed run starts at target because the base counts down from full progress.
				if (IsReverse)
				{
					transform.eulerAngles = target;
				}
				else
				{
					transform.eulerAngles = source;
				}
			}
			else
			{
				if (IsReverse)
				{
					transform.localEulerAngles = target;
				}
				else
				{
					transform.localEulerAngles = source;
				}
			}
		}
		
		protected override void onRun(float progress)
		{
			var cur = curve.Evaluate(progress);
			// Each angle is interpolated separately, so source 350 and target 10 at 0.5 give 180,
			// not 0.
			var euler = source * (1 - cur) + target * cur;
			if (spaceWorld)
			{
				transform.eulerAngles = euler;
			}
			else
			{
				transform.localEulerAngles = euler;
			}
		}
	}
}
