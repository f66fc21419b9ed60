using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 3D摄像机跟随: keeps the camera at Offset from its target, smoothed, looking down at
    /// GlobalDefine.CameraSlope degrees.
    /// </summary>
    public class CameraFollow : MonoBehaviour
    {
        public Vector3 Offset = new Vector3(0, 5, -10);
        public float Smooth = 0.3f;
        private Transform target;
        private Vector3 velocity;

        public void SetTarget(GameObject _target)
        {
            target = _target == null ? null : _target.transform;
            velocity = Vector3.zero;
        }

        void LateUpdate()
        {
            if (target == null) return;
            transform.position = MathX.SmoothDamp3(transform.position, target.position + Offset, ref velocity, Smooth);
            transform.eulerAngles = new Vector3(GlobalDefine.CameraSlope, 0, 0);
        }
    }
}
