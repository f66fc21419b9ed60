using System.Collections.Generic;
using UnityEngine;

namespace ValsaTor
{
	public class TweenPath : TweenBase
	{
		private float mSourceRSide = 1;
		public List<Vector3> mListTweenPathPoint =new List<Vector3>();
		
		protected override void onPlaying()
		{
			base.onPlaying();
			// The point list is reversed in place whenever the direction differs from the last
			// Play/Reverse. Only this path flips it, not PingPong or TweenTo*.
			if(mSourceRSide!= mRiseSide)
			{
				mSourceRSide = mRiseSide;
				mListTweenPathPoint.Reverse();
			}

			if(mListTweenPathPoint.Count>0)
			{
				transform.localPosition = mListTweenPathPoint[0];
			}
		}
		
		protected override void onRun(float progress)
		{
			if(mListTweenPathPoint.Count >= 2)
			{
				// While the list is reversed (last started by Reverse) progress is mirrored, so
				// progress 0 stays at the source end and 1 at the target end.
				calcPathLine(mListTweenPathPoint, mSourceRSide == 1 ? progress : 1 - progress);
			}
		}

		/// <summary>
		/// Repeatedly blends neighbouring points until two remain, giving a Bezier curve. Example:
		/// (0,0),(1,2),(2,0) at t 0.5 gives (0.5,1),(1.5,1), then (1,1).
		/// </summary>
		void calcPathLine(List<Vector3> linePoints, float t)
		{
			if(linePoints.Count == 2)
			{
				transform.localPosition =  linePoints[0]*(1.0f-t) + linePoints[1]*t;
                return;
			}

			List<Vector3> temp =new List<Vector3>();
			for (int i = 0, max = linePoints.Count - 1; i < max; i++)
			{
                temp.Add(linePoints[i]*(1-t) + linePoints[i+1]*t);
            }
            calcPathLine(temp, t);
		}
	}
}
