using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ValsaTor
{
    /// <summary>
    /// Drop targets for UIDrag pieces. A piece that reports a release through UpdateCollision hits
    /// the first other piece of ListUIDrag whose rect holds the release point; the hit sends
    /// EventDragTrigger to Lua with (dragged Param, target Param, dragged, target).
    /// While dragged, a piece with a sprite is moved under this group's transform (see UIDrag).
    /// </summary>
    public class UIDragGroup : MonoBehaviour, IUIUpdatable, IReset, IWrap
    {
        [SerializeField]
        private string mUpdateKey;

        public string EventDragTrigger = "";

        public List<UIDrag> ListUIDrag = new List<UIDrag>();

        //========================IUIUpdatable========================
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }

        public UnityEngine.Object Target
        {
            get { return this; }
        }

        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        /// <summary>
        /// Adds the UIDrag passed in; null or any other type is ignored.
        /// </summary>
        public void SetValue(object value)
        {
            UIDrag drag = value as UIDrag;
            if (drag != null)
            {
                Add(drag);
            }
        }
        //============================================================

        /// <summary>
        /// Makes the piece a drop target of this group and lets it report its releases here.
        /// </summary>
        public void Add(UIDrag drag)
        {
            if (drag == null)
            {
                return;
            }
            if (!ListUIDrag.Contains(drag))
            {
                ListUIDrag.Add(drag);
            }
            drag.SetDragGroup(this);
        }

        /// <summary>
        /// The piece is no longer a drop target.
        /// </summary>
        public void Remove(UIDrag drag)
        {
            ListUIDrag.Remove(drag);
        }

        public void UpdateCollision(UIDrag drag, PointerEventData eventData)
        {
            if (eventData == null)
            {
                return;
            }
            UpdateCollision(drag, eventData.position);
        }

        /// <summary>
        /// screenPosition is where the piece was released, in screen pixels.
        /// </summary>
        public void UpdateCollision(UIDrag drag, Vector2 screenPosition)
        {
            if (drag == null)
            {
                return;
            }
            for (int i = 0; i < ListUIDrag.Count; i++)
            {
                UIDrag target = ListUIDrag[i];
                if (target == null || target == drag || !target.isActiveAndEnabled)
                {
                    continue;
                }
                if (RectTransformUtility.RectangleContainsScreenPoint(target.rectTransform, screenPosition, eventCamera(target)))
                {
                    if (!string.IsNullOrEmpty(EventDragTrigger))
                    {
                        IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, EventDragTrigger, drag.Param, target.Param, drag, target);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// The camera that shows the piece's canvas: none for an overlay canvas.
        /// </summary>
        private static Camera eventCamera(UIDrag target)
        {
            Canvas canvas = target.canvas;
            if (canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay)
            {
                return null;
            }
            if (canvas.worldCamera != null)
            {
                return canvas.worldCamera;
            }
            return canvas.renderMode == RenderMode.WorldSpace ? Camera.main : null;
        }

        public void OnReset()
        {
            ListUIDrag.Clear();
        }
    }
}
