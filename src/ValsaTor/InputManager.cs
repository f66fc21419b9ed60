/*
 * Each press of Space toggles the global Time.timeScale between normal and half speed; OnUpdate
 * checks for the key once per frame.
 */
using UnityEngine;


namespace ValsaTor
{
    /// <summary>
    /// 输入管理
    /// </summary>
    public class InputManager: IManager<InputManager>
    {
        private float timeScale = 1;
        public override void OnUpdate()
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (timeScale == 1)
                {
                    timeScale = 0.5f;
                }
                else
                {
                    timeScale = 1;
                }

                Time.timeScale = timeScale;
            }
        }
    }
}
