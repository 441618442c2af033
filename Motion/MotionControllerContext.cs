/*
 * Holds one process-wide controller manager and a static event that passes text messages, each
 * with an error flag, to any subscribers.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 运动控制全局上下文: 唯一的控制器管理器与消息输出
    /// </summary>
    public static class MotionControllerContext
    {
        /// <summary>
        /// 运动控制器管理器
        /// </summary>
        public static MotionControllerManager Manager { get { return _Manager; } }
        /// <summary>
        /// Created once, when the class is first used, so Manager always returns this same
        /// instance.
        /// </summary>
        private static readonly MotionControllerManager _Manager = new MotionControllerManager();

        /// <summary>
        /// 在输出消息
        /// </summary>
        public static event EventHandler<MessageOutputEventArgs> MessageOutput;

        /// <summary>
        /// 输出消息
        /// </summary>
        public static void OnMessageOutput(string msg, bool iserror)
        {
            // Copying the delegate first means a subscriber removed on another thread between the
            // check and the call cannot cause a null invocation.
            EventHandler<MessageOutputEventArgs> handler = MessageOutput;
            if (handler != null)
            {
                // Sender is null because the event is static; with no subscribers the message is
                // simply dropped.
                handler(null, new MessageOutputEventArgs(msg, iserror));
            }
        }

        /// <summary>
        /// 输出消息
        /// </summary>
        public static void OutputMessage(string msg, bool iserror)
        {
            // Same effect as OnMessageOutput.
            OnMessageOutput(msg, iserror);
        }
    }
}
