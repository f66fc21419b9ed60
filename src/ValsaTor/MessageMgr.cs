using System.Collections.Generic;

namespace ValsaTor
{
   /// <summary>
    /// 消息功能
    /// </summary>
    public class MessageMgr : IManager<MessageMgr>
    {
        /// <summary>
        /// 接受者
        /// </summary>
        Dictionary<EventMsgType, EventListeners> mDicReceivers;
        /// <summary>
        /// 创建一个新的实例
        /// </summary>
        public override void Init()
        {
            base.Init();
            mDicReceivers = new Dictionary<EventMsgType, EventListeners>();
        }
        /// <summary>
        /// Adds the receicer.
        /// </summary>
        /// <returns>The receicer.</returns>
        /// <param name="receiver">Receiver.</param>
        /// <param name="method">Method.</param>
        public void AddReceicer(EventMsgType receiver, DelegateMsgMethod method)
        {
            // The first listener for a receiver type creates its EventListeners.
            if (!mDicReceivers.ContainsKey(receiver))
            {
                mDicReceivers.Add(receiver, new EventListeners());
            }
            mDicReceivers[receiver].Add(method);
        }
        /// <summary>
        /// Sends the args.
        /// </summary>
        /// <param name="receiver">Receiver.</param>
        /// <param name="key">Key.</param>
        /// <param name="args">Arguments.</param>
        public void SendArgs(EventMsgType receiver, object key, params object[] args)
        {
            // args is passed as one object, so listeners receive the whole array as msg.
            Send(receiver, key, args);
        }
        /// <summary>
        /// Send the specified receiver,key and o.
        /// </summary>
        /// <param name="receiver">Receiver.</param>
        /// <param name="key">Key.</param>
        /// <param name="o">The o value.</param>
        public void Send(EventMsgType receiver, object key, object msg)
        {
            // A message for a type with no listeners is dropped. After Dispose the dictionary is
            // null and this call throws.
            if (mDicReceivers.ContainsKey(receiver))
            {
                mDicReceivers[receiver].Dispatch(key, msg);
            }
        }
        /// <summary>
        /// 释放或重置
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            mDicReceivers = null;
        }
    }
}
