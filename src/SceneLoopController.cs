/*
 * Stacks the LoopList objects upward from FirstPos, Interval apart. Each frame, once the camera's
 * y reaches the entry at centerIndex, the lowest entry moves above the top one. Reset lays out
 * positions and sets centerIndex; until it runs, centerIndex keeps its field value of 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ValsaTor;

public class SceneLoopController : MonoBehaviour
{
    [SerializeField]
    //所有的loop集合
    public List<GameObject> LoopList;
    //第一个节点坐标
    [SerializeField]
    public Vector3 FirstPos;
    //节点之间的间隔
    [SerializeField]
    public float Interval;

    //排序中间的Index
    public int centerIndex = 1;
    Vector3 nextPos;
    /// <summary>
    /// Places entries in list order and picks the middle index: 4 entries give ceil(3 / 2.0) = 2,
    /// and 3 entries give 1.
    /// </summary>
    public void Reset()
    {
        nextPos = FirstPos;
        for (int i = 0; i < LoopList.Count; i++)
        {
            LoopList[i].transform.position = nextPos;
            nextPos.Set(nextPos.x, nextPos.y + Interval, nextPos.z);
        }
        //-------------------设置中心index
        centerIndex = Mathf.CeilToInt((LoopList.Count - 1) / 2.0f);
    }
	// Update is called once per frame
	void Update () {
        if (LoopList.Count <= 0)
        {
            return;
        }
        //如果相机太靠近中间的loop 则切换到下一张
        if (IManager<CameraMgr>.Instance.GetCameraPos().y >= LoopList[centerIndex].transform.position.y)
        {
            // Moving the bottom entry above the current top keeps list order matching height, so
            // index 0 stays the lowest.
            var bottom = LoopList[0];
            LoopList.RemoveAt(0);
            var top = LoopList[LoopList.Count - 1].transform;
                                  
            bottom.transform.position = new Vector3(top.position.x, top.position.y + Interval, top.position.z);
            LoopList.Add(bottom);
        }
	}
}
