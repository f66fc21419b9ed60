/*
 * Keeps a list of points and mirrors it into the LineRenderer on the same object, so a line can be
 * built and edited point by point. Each change to the list is followed by UpdateLine, which sets
 * positionCount and copies the whole list. Mutators do nothing while no LineRenderer is known,
 * which lasts until Start fetches one unless it was assigned beforehand, so points added earlier
 * are dropped. UpdateKey, Target and SetActive serve the IUIUpdatable and IWrap interfaces.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 自定义线段，支持动态更新关键点
    /// </summary>
    [RequireComponent(typeof(LineRenderer))]
    public class UILineRender : MonoBehaviour, IUIUpdatable, IWrap
    {
        #region 内部数据
        [SerializeField]
        private string mUpdateKey;
        public LineRenderer lineRender;
        /// <summary>
        /// Source of the line's shape; each change rewrites the LineRenderer positions from it.
        /// </summary>
        private List<Vector3> mListLinePoint = new List<Vector3>();
        #endregion

        #region 接口属性实现
        public string UpdateKey
        {
            get { return mUpdateKey; }
            set { mUpdateKey = value; }
        }

        public UnityEngine.Object Target
        {
            get { return this; }
        }
        #endregion

        #region 接口方法实现
        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void SetValue(object value)
        {
            
        }
        #endregion

        private void Start()
        {
            // Keeps a renderer assigned in the inspector; otherwise takes the one RequireComponent
            // guarantees.
            if(lineRender == null)
            {
                lineRender = GetComponent<LineRenderer>();
            }
        }

        private void UpdateLine()
        {
            if(lineRender != null)
            {
                // Copies the whole list each time, so the cost grows with the number of points.
                lineRender.positionCount = mListLinePoint.Count;
                lineRender.SetPositions(mListLinePoint.ToArray());
            }
        }

        public void SetPoint(int index, Vector3 point)
        {
            if(lineRender != null)
            {
                //索引不合法，避免数组越界
                if(index >= mListLinePoint.Count || index < 0)
                {
                    return;
                }

                mListLinePoint[index] = point;
                UpdateLine();
            }
        }

        public void AddPoint(Vector3 point)
        {
            if(lineRender != null)
            {
                mListLinePoint.Add(point);
                UpdateLine();
            }
        }

        public void RemovePoint(Vector3 point)
        {
            if (lineRender != null)
            {
                // Removes only the first point equal to the given one; if none matches, the line
                // is rewritten unchanged.
                mListLinePoint.Remove(point);
                UpdateLine();
            }
        }

        public void RemovePoint(int index)
        {
            //索引不合法，避免数组越界
            if (lineRender != null && mListLinePoint.Count > index && index >= 0)
            {
                mListLinePoint.RemoveAt(index);
                UpdateLine();
            }
        }
    
        public void SetLineUVTiling(Vector2 value)
        {
            if(lineRender != null)
            {
                // Reading material gives this renderer its own material instance, so the tiling
                // change does not reach other lines sharing the asset.
                lineRender.material.mainTextureScale = value;
            }
        }

        public void ClearPoint()
        {
            if(lineRender != null)
            {
                mListLinePoint.Clear();
                // Sets positionCount directly, which gives the same empty line UpdateLine would.
                lineRender.positionCount = 0;
            }
        }
    }
}
