/*
 * Makes an image draggable by pointer. A press records its parent and local position and may move
 * it under its drag group. Each frame while held it follows the pointer in UI-camera world space.
 * Release, seen either in OnPointerUp or in Update when the press is no longer held, restores the
 * parent and optionally the position. Only OnPointerUp checks drop collisions and sends the
 * release event.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
	namespace ValsaTor
	{
		public class UIDrag : Image,IUIUpdatable,IPointerDownHandler,IPointerUpHandler ,IWrap
		{
			/// <summary>
			/// The element that most recently received a press.
			/// </summary>
			public static UIDrag current;
			public bool autoNativeSize = false;
			/// <summary>
			/// Not read by any code here.
			/// </summary>
			public float DragZoom = 1f;
			/// <summary>
			/// When false, releases skip the drag group's collision check; the release event is
			/// still sent.
			/// </summary>
			public bool Active = true;
			/// <summary>
			/// When true, a released element returns to the local position it had at press time.
			/// </summary>
			public bool AutoBack = true;
			/// <summary>
			/// A non-empty name is sent to Lua with Param and this element.
			/// </summary>
			public string EventPressDown = string.Empty;
			public string EventPressUp = string.Empty;
			public string Param = string.Empty;
			[SerializeField]
			private string mUpdateKey;
			Transform sParent;
			Vector3 mSourcePosition;
			bool mIsDragging = false;
			UIDragGroup mDragGroup;

			public string UpdateKey
			{
				get { return mUpdateKey; }
				set { mUpdateKey = value; }
			}

			public UnityEngine.Object Target
			{
				get
				{
					return this;
				}
			}

			public void SetActive(bool active)
			{
				if (active)
				{
					this.gameObject.SetActive(true);
				}
				else
				{
					this.gameObject.SetActive(false);
				}
			}

			public void SetValue(object value)
			{
				// A null value, a value that is not a string, or an empty string clears the sprite
				// instead of loading one.
				if (value == null || string.IsNullOrEmpty(value as string))
				{
					this.sprite = null;
					return;
				}
				SetSprite(value as string);
			}

			public void SetParam(object value)
			{
				Param = value.ToString();
			}

			public virtual void SetSprite(string spriteName)
			{
				this.sprite = IManager<UIManager>.Instance.GetSprite(spriteName);
				if(autoNativeSize)
				{
					// Native size follows the new sprite only when autoNativeSize is set.
					this.SetNativeSize();
				}
			}

			public void SetDragGroup(UIDragGroup dGroup)
			{
				mDragGroup = dGroup;
			}


			public void OnPointerDown(PointerEventData eventData)
			{
				// Only a press of pointer 0 starts a drag.
				if (DeviceInput.Down(0))
				{
					// The local position is saved in the original parent's space, so it is only
					// right after that parent is restored.
					mSourcePosition = transform.localPosition;
					sParent = transform.parent;
					// Only an element showing a named sprite is moved under its drag group, if it
					// has one. The same sprite test on release decides whether it moves back, so
					// the sprite must not change mid-drag.
					if(this.sprite && !string.IsNullOrEmpty(this.sprite.name) && mDragGroup != null)
					{
						transform.parent = mDragGroup.transform;
					}
					mIsDragging = true;
					UIDrag.current = this;
					if (!string.IsNullOrEmpty(EventPressDown))
					{
						IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, EventPressDown, Param, this);
					}
				}
			}



			public void OnPointerUp(PointerEventData eventData)
			{
				if (DeviceInput.Up(0))
				{
					if (this.sprite && !string.IsNullOrEmpty(this.sprite.name))
					{
						// The parent is restored before the local position, so mSourcePosition is
						// read in the space it was saved in.
						transform.parent = sParent;
					}
					if (AutoBack)
					{
						transform.localPosition = mSourcePosition;
					}
					mIsDragging = false;
					// Without event data, the collision check and the release event are skipped,
					// but the element is already restored.
					if (eventData == null)
					{
						return;
					}
					if (mDragGroup != null && Active)
					{
						mDragGroup.UpdateCollision(this, eventData);
					}
					if (!string.IsNullOrEmpty(EventPressUp))
					{
						IManager<MessageMgr>.Instance.SendArgs(EventMsgType.LUA, EventPressUp, Param, this);
					}
				}
		
			}

			void Update()
			{
				if (mIsDragging)
				{
					// Covers a release that did not reach OnPointerUp: the element is restored
					// here, but no collision check or event is sent.
					if (!DeviceInput.Press(0))
					{
						if (this.sprite && !string.IsNullOrEmpty(this.sprite.name))
						{
							transform.parent = sParent;
						}
						if (AutoBack)
						{
							transform.localPosition = mSourcePosition;
						}
						mIsDragging = false;
						return;
					}
					var mousePos = DeviceInput.PressPosition(0);
					Vector3 worldPos = UIManager.UiCamera.ScreenToWorldPoint(mousePos);
					// Keeps the element's own depth so only x and y follow the pointer.
					worldPos.z = transform.position.z;
					transform.position = worldPos;
				}
			}
		}
}
