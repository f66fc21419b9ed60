using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 射线检测: on a press, casts a ray from the main camera up to Distance, at most once per
    /// PressInterval seconds, and sends the object hit to Lua as E_RAYCAST_HIT.
    /// </summary>
    public class RayCastMgr : IManager<RayCastMgr>
    {
        public float Distance = 100f;
        public float PressInterval = 0.2f;
        private float lastCastTime = float.MinValue;

        public override void OnUpdate()
        {
            if (!DeviceInput.Down(0) || Time.unscaledTime - lastCastTime < PressInterval) return;
            Camera camera = Camera.main;
            if (camera == null) return;
            lastCastTime = Time.unscaledTime;
            RaycastHit hit;
            if (Physics.Raycast(camera.ScreenPointToRay(DeviceInput.DownPosition(0)), out hit, Distance))
            {
                IManager<MessageMgr>.Instance.Send(EventMsgType.LUA, EventMsgDefine.E_RAYCAST_HIT, hit.transform.gameObject);
            }
        }
    }
}
