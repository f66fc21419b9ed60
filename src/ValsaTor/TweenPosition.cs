/*
 * Moves the transform from source to target, in world or local space, with progress reshaped by
 * curve and an arc offset added along radius.
 */
using UnityEngine;

namespace ValsaTor
{
	public class TweenPosition : TweenBase
	{
		public bool spaceWorld = false;
		public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		public Vector3 source;
		public Vector3 target;
		public Vector3 radius;

		protected override void onPlaying()
		{
			base.onPlaying();
			if (spaceWorld)
			{
				if (IsReverse)
				{
					transform.position = target;
				}
				else
				{
					transform.position = source;
				}
			}
			else
			{
				if (IsReverse)
				{
					transform.localPosition = target;
				}
				else
				{
					transform.localPosition = source;
				}
			}
		}

		protected override void onRun(float progress)
		{
			var cur = curve.Evaluate(progress);
			// The sine is zero at both ends and 1 at cur 0.5, so radius is added in full halfway
			// and the endpoints stay exact.
			var sinX= Mathf.Sin(Mathf.PI*cur);
			var worldPos = source * (1 - cur) + target * cur + radius* sinX;
			if (spaceWorld)
			{
				transform.position = worldPos;
			}
			else
			{
				transform.localPosition = worldPos;
			}
		}
	}
}
