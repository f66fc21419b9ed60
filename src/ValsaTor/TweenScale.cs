/*
 * Scales the transform's local scale from source to target with progress reshaped by curve,
 * snapping to target first when played in reverse.
 */
using UnityEngine;

namespace ValsaTor
{
	public class TweenScale : TweenBase
	{
		public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		public Vector3 source;
		public Vector3 target;
		
		protected override void onPlaying()
		{
			base.onPlaying();
			if (IsReverse)
			{
				transform.localScale = target;
			}
			else
			{
				transform.localScale = source;
			}
		}
		
		protected override void onRun(float progress)
		{
			var cur = curve.Evaluate(progress);
			var scale = source * (1 - cur) + target * cur;
			transform.localScale = scale;
		}
	}
}
