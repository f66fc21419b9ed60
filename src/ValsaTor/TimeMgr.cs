/*
 * Keeps a running server clock and drives frame-based timers. ServerTime is set by HttpManager's
 * HEAD request and then advanced each frame by unscaled time in milliseconds, with a fresh request
 * every 60 seconds. AddTimer queues TimerNodes, and OnUpdate advances each of them through
 * CheckNode. Remove and Pause find a node by uid and only set a flag on it; complete nodes are
 * dropped at the end of each update.
 */
using System.Collections.Generic;
using System;
using ValsaTor;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace ValsaTor
{
  
    [ManagerPriority(4)]
    public class TimeMgr : IManager<TimeMgr>
    {

        /// <summary>
        /// Milliseconds; GetServerTime divides by 1000 to get seconds.
        /// </summary>
        public long ServerTime ;
        private double serverTimeRest = 0;
        private float serverTimeElapsed = 0;
        /// <summary>
        /// Seconds of unscaled time between server time requests.
        /// </summary>
        private float serverTimeInterval = 60;

        private List<TimerNode> nodes = new List<TimerNode>(512);

        static DateTime dt_default = new DateTime(1970, 1, 1, 0, 0, 0);
  
        // 给每个定时器分配一个唯一的uid
        private long uid = 0;
  
        public override void Init()
        {
            base.Init();
            IManager<HttpManager>.Instance.GetServerTime();
        }

        public int GetServerTime()
        {
            return (int)(ServerTime / 1000);
        }

  
        /// <summary>
        ///  时间戳转CT
        /// </summary>
        /// <returns>DateTime</returns>
        public static DateTime TimestampToClockTime(long stamp)
        {
            // Adds seconds to the Unix epoch with no time zone conversion. TimestampToDateTime
            // instead starts from the epoch converted to local time.
            return dt_default.AddSeconds(stamp);
        }
        
        
        /// <summary>
        /// 当前时间时间友好显示
        /// </summary>
        /// <param name="stamp"></param>
        /// <returns></returns>
        public static DateTime TimestampToDateTime(long stamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            return dateTimeStart.AddSeconds(stamp);
        }
        
        //将DateTime 格式转时间戳(秒)
        public static long DateTimeToTimestamp(DateTime dateTime)
        {
            // Counts seconds from the epoch in local time, so it inverts TimestampToDateTime; the
            // cast drops any fraction of a second.
            DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            TimeSpan sinceEpoch = dateTime.Subtract(epoch);
            return (long)sinceEpoch.TotalSeconds;
        }
        
        public long GetUID()
        {
            uid++;
            return uid;
        }
        
        /// <summary>
        /// 添加计时器，是间隔计时器
        /// </summary>
        /// <param name="interval">计时间隔</param>
        /// <param name="num">执行次数</param>
        /// <param name="callback">回调</param>
        /// <returns>返回计时器的唯一uid</returns>
        public long AddTimer(float interval, int num, Action callback, string key = "", bool ignoreScale = false)
        {
            // A num of 0 schedules nothing and returns 0, a value no real uid takes because GetUID
            // starts at 1.
            if (num == 0)
            {
                return 0;
            }
      
            long uid = GetUID();
      
            // A zero interval runs the callback once, right away, whatever num is, and adds no
            // node. The returned uid then matches nothing for Remove or Pause.
            if (interval == 0)
            {
                if (callback != null)
                {
                    callback();
                }
                return uid;
            }
      
            TimerNode node = new TimerNode();
            node.interval = interval;
            node.num = num;
            node.callback = callback;
            node.uid = uid;
            node.time = 0;
            node.key = key;
            node.ignoreScale = ignoreScale;
            node.IsPause = false;
            nodes.Add(node);
      
            return uid;
        }
  
        public override void OnUpdate()
        {
            serverTimeElapsed += Time.unscaledDeltaTime;
            if (serverTimeElapsed >= serverTimeInterval)
            {
                IManager<HttpManager>.Instance.GetServerTime();
                // Subtracting the interval, rather than resetting to zero, keeps the 60-second
                // rhythm when a frame overshoots.
                serverTimeElapsed -= serverTimeInterval;
            }

            // Unscaled time keeps the server clock correct while timeScale is changed; the part of
            // a millisecond left over is carried to the next frame.
            serverTimeRest += Time.unscaledDeltaTime * 1000;
            // Example: a 16.7 ms frame adds 16 ms and keeps 0.7 for the next frame.
            ServerTime += (long)serverTimeRest;
            serverTimeRest -= (long)serverTimeRest;
      
            if (nodes.Count <= 0)
                return;
            // 为避免外部在此函数执行时对nodes进行修改，这里采用for循环方式来遍历
            for (int i = 0; i < nodes.Count; i++)
            {
                if (!nodes[i].IsPause && !nodes[i].IsComplete)
                {
                    CheckNode(nodes[i]);
                }
            }
            // Completed and removed timers are dropped after the loop, so indexes stay stable while
            // callbacks run.
            nodes.RemoveAll(s => s.IsComplete);
        }
  
        void CheckNode(TimerNode node)
        {
            node.time += node.ignoreScale ? Time.unscaledDeltaTime : Time.deltaTime;
            // time keeps the overshoot: with an interval of 1, a time of 1.3 fires once and leaves
            // 0.3. A frame longer than several intervals still fires only once.
            if (node.time >= node.interval)
            {
                // A negative num never reaches 0, so that timer repeats until removed.
                if (node.num > 0)
                {
                    node.num--;
                }
                // A throwing callback is logged and the timer still counts down, so one failing
                // callback does not stop the other timers.
                try
                {
                    if (node.callback != null)
                    {
                        node.callback();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError("{0} Timer Callback Execute Exception : {1}!", node.key, e.Message);
                }
            
                // 重置计时器
                node.time -= node.interval;
                if (node.num == 0)
                {
                    node.IsComplete = true;
                }
            }
        }
  
        //移除指定定时器
        public void Remove(long id)
        {
            int index = nodes.FindIndex(s => s.uid == id);
            if (index > -1)
            {
                // Marked, not taken out, so an OnUpdate running the timers skips none of them.
                nodes[index].IsComplete = true;
            }
        }

        /// <summary>
        /// A paused timer keeps its elapsed time and resumes from it.
        /// </summary>
        public void Pause(long id, bool value)
        {
            int index = nodes.FindIndex(s => s.uid == id);
            if (index > -1)
            {
                nodes[index].IsPause = value;
            }
        }
    }
  
    public class TimerNode
    {
        // 定时间隔
        public float interval;
        // 记录定时范围， 若num为负数则表示无限次
        public int num;
        // 回调函数
        public Action callback;
        // 记录定时器的唯一uid
        public long uid;
        // 记录当前定时器的时间
        public float time;
        // 定时器的唯一Key
        public string key;
        // 是否已经执行完毕
        public bool IsComplete = false;

        public bool ignoreScale;

        public bool IsPause;
    }
}
