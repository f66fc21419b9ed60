/*
 * Keeps this RectTransform at the world offset from a target that it had at Start, snapping back
 * each frame when its x or y offset changes.
 */
using UnityEngine;
namespace ValsaTor
{
	[RequireComponent(typeof(RectTransform))]
	public class UIContentAligned : MonoBehaviour 
	{
		private Vector3 mOffset;
		private RectTransform rectTransform;
		public RectTransform target;

		void Start () 
		{
			rectTransform = this.GetComponent<RectTransform>();
			if(rectTransform != null && target != null)
			{
				// The full offset, z included, is stored and later restored.
				mOffset = rectTransform.position - target.position;
			}
		}
		void Update () 
		{
			if(rectTransform != null && target != null)
			{
				float offetX = rectTransform.position.x - target.position.x;
				float offsetY = rectTransform.position.y - target.position.y;
				// Exact float comparison, so any drift at all triggers the snap.
				if (offetX != mOffset.x || offsetY != mOffset.y)
				{
					rectTransform.position = target.position + mOffset;
				}
			}
		}



	}
}
