/*
 * Event data holding an output message and an error flag, set only by the constructors and read
 * back through getter-only properties.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 输出事件
    /// </summary>
    public class MessageOutputEventArgs : EventArgs
    {
        public string Message
        {
            get
            {
                return _Message;
            }
        }
        public bool IsError
        {
            get
            {
                return _IsError;
            }
        }
        #region ======Private Fields======
        private string _Message = null;
        private bool _IsError = false;
        #endregion
        #region ======.ctor======
        /// <summary>
        /// Leaves IsError false, marking the output as a normal message.
        /// </summary>
        public MessageOutputEventArgs(string msg)
        {
            _Message = msg;
        }
        /// <summary>
        /// Chains to the one-argument constructor to store the message, then sets the flag.
        /// </summary>
        public MessageOutputEventArgs(string msg, bool iserror): this(msg)
        {
            _IsError = iserror;
        }
        #endregion
    }
}
