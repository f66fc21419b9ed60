/*
 * Init finds the main camera and the camera at "UIRoot/UICamera" and keeps the main camera across
 * scene loads. SetFollow drives the main camera's CameraFollow component, so Init must run first.
 */
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 摄像机管理器
    /// </summary>
    public class CameraMgr : IManager<CameraMgr>
    {
        public Camera MainCamera;  //主摄像机
        public Camera UiCamera;
        private CameraFollow cameraFollow;  //3D摄像机跟随

        /// <summary>
        /// 获取3D摄像机当前位置
        /// </summary>
        /// <returns></returns>
        public Vector3 GetCameraPos()
        {
            if (!MainCamera)
                return Vector3.zero;
            return MainCamera.transform.position;
        }
        /// <summary>
        ///3D摄像机跟随人物
        /// </summary>
        /// <param name="_target"></param>
        public void SetFollow(GameObject _target)
        {
            cameraFollow.SetTarget(_target);
            // The follow object is placed at the origin once the target is set.
            cameraFollow.transform.position = Vector3.zero;
        }

        public override void Init()
        {
            base.Init();
            MainCamera = Camera.main;
            // The UI camera object must exist at this path when Init runs, because GetComponent is
            // called on the Find result.
            UiCamera = GameObject.Find("UIRoot/UICamera").GetComponent<Camera>();
            cameraFollow = MainCamera.GetComponent<CameraFollow>();
            GameObject.DontDestroyOnLoad(MainCamera.gameObject);
        }

    }
}
