/*
 * Records whether a controller connection is live and the outcome of each API call, and turns
 * calls into log lines for the message output. Derived clients pass raw return codes to IsOk,
 * which counts failures and stores the last code. For codes that IsTimeoutCode accepts, IsOk asks
 * CheckTimeout whether to drop the connection and raise ErrorDisconnect. IsSuccessCode,
 * IsTimeoutCode and CheckTimeout are the virtual points a concrete client overrides; in this base
 * only 0 is success and no timeout is ever confirmed. OutputMethodCall builds one line from a
 * function name, its arguments and its result, and flags it as an error when the result is not a
 * success code.
 */
using System;
using System.Linq;
using System.Text;

namespace Evmenex.DMC.IDE.Motion
{
    public class MotionClientBase
    {
        /// <summary>
        /// 是否已经连接
        /// </summary>
        public bool IsConnected { get { return _IsConnected; } internal set { _IsConnected = value; } }
        private bool _IsConnected = false;

        /// <summary>
        /// 是否打印接口的LOG
        /// </summary>
        public bool IsPrintAPILog { get { return _IsPrintAPILog; } set { _IsPrintAPILog = value; } }
        private bool _IsPrintAPILog = false;

        /// <summary>
        /// 最后一次错误的信息
        /// </summary>
        public int LastErrorCode { get { return _LastErrorCode; } }
        /// <summary>
        /// Holds the raw code of the latest failure seen by IsOk, or -1 after CheckConnect finds no
        /// connection; a later success does not reset it.
        /// </summary>
        private int _LastErrorCode = 0;

        /// <summary>
        /// Number of failed calls. Two readings tell whether any call between them failed.
        /// </summary>
        public int ErrorCount { get { return _ErrorCount; } }
        private int _ErrorCount = 0;
 
        /// <summary>
        /// 在发生错误的时候断开
        /// </summary>
        public event EventHandler ErrorDisconnect;
        /// <summary>
        /// 在发生错误的时候断开
        /// </summary>
        protected void OnErrorDisconnect()
        {
            // Handlers receive the client as sender and a null EventArgs, so they must not read
            // anything from the args.
            if (ErrorDisconnect != null)
            {
                ErrorDisconnect(this, null);
            }
        }

        /// <summary>
        /// 实例化一个运动控制器LTDMC
        /// </summary>
        protected MotionClientBase()
        {
        }

        /// <summary>
        /// Codes 258 and 3 count as timeouts. A timeout code alone does not disconnect, because
        /// IsOk still asks CheckTimeout to confirm it.
        /// </summary>
        protected virtual bool IsTimeoutCode(int code)
        {
            if (code == 258 || code == 3)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// CheckResultCode and IsOk both go through this check, so an override changes log error
        /// flags and error counting together.
        /// </summary>
        protected virtual bool IsSuccessCode(int code)
        {
            return code == 0;
        }


        /// <summary>
        /// 测试结果码是否OK
        /// </summary>
        public bool CheckResultCode(int code)
        {
            return IsSuccessCode(code);
        }


        /// <summary>
        /// 检查是否连接
        /// </summary>
        protected bool CheckConnect()
        {
            if (_IsConnected)
            {
                return true;
            }
            else
            {
                // A missing connection is reported as code -1 without raising ErrorCount, unlike
                // failures passed through IsOk.
                _LastErrorCode = (int)-1;
                return false;
            } 
        }

        /// <summary>
        /// 测试超时...应该由具体的派生类实现
        /// </summary>
        public virtual bool CheckTimeout()
        {
            // Because the base returns false, CheckTimeoutDisconnect can only disconnect when a
            // derived class overrides this.
            return false;
        }

        /// <summary>
        /// 是否超时 并断开
        /// </summary>
        protected void CheckTimeoutDisconnect()
        {
            bool istimeout = CheckTimeout();
            if (istimeout)
            {
                // The flag is cleared before the event is raised, so the disconnect fires once;
                // later timeouts find the client already disconnected and raise nothing.
                if (_IsConnected)
                {
                    _IsConnected = false;
                    OnErrorDisconnect();
                }
            }
        }

        /// <summary>
        /// 是否成功的调用,并进行相应的记录以备Log
        /// </summary>
        protected bool IsOk(int res)
        {
            // Every failure updates LastErrorCode and ErrorCount. The timeout check runs only while
            // connected and only for codes IsTimeoutCode accepts.
            bool ok = IsSuccessCode(res);
            if (!ok)
            {
                _LastErrorCode = (int)res;
                _ErrorCount++;
                if (_IsConnected)
                {
                    if (IsTimeoutCode(_LastErrorCode))
                    {
                        CheckTimeoutDisconnect();
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// 是否成功的调用,并进行相应的记录以备Log
        /// </summary>
        protected bool IsOk(uint res)
        {
            // In the default unchecked context the cast keeps the bit pattern, so 0xFFFFFFFF is
            // recorded as -1.
            return IsOk((int)res);
        }




        /// <summary>
        /// 输出方法的调用
        /// </summary>
        public void OutputMethodCall(string functionname, object result, params object[] args)
        {
            // Always judges the result as a return code, so result must be convertible to an
            // integer.
            OutputMethodCall(true, functionname, result, args);
        }

        /// <summary>
        /// 输出方法的调用
        /// </summary>
        protected void OutputMethodCallNoReuslt(string functionname, object result, params object[] args)
        {
            // Logs the result but never flags the line as an error, for calls whose result is not
            // a return code.
            OutputMethodCall(false, functionname, result, args);
        }

        /// <summary>
        /// 输出方法的调用
        /// </summary>
        protected void OutputMethodCall(bool checkresult,
            string functionname, object result, params object[] args)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}( ", functionname);
            // Arguments are joined with " , " and padded. For example, name f with args 1 and 2.5
            // and result 0 gives "f( 1 , 2.5 ) = 0"; with no args the text is "f( )".
            if (args != null && args.Length > 0)
            {
                for (int i = 0; i < args.Length - 1; i++)
                {
                    AppendArg(sb, args[i]);
                    sb.Append(" , ");
                }
                AppendArg(sb, args[args.Length - 1]);
                sb.Append(" ");
            }
            sb.Append(")");
            if (result != null)
            {
                sb.AppendFormat(" = {0}", result);
            }

            bool errorreuslt = false;
            if (checkresult)
            {
                // A uint result is reinterpreted unchecked, so large values such as 0xFFFFFFFF map
                // to -1 instead of making Convert.ToInt32 throw; a null result converts to 0 and
                // so counts as success.
                int r = result is uint ? unchecked((int)(uint)result) : Convert.ToInt32(result);
                errorreuslt = !CheckResultCode(r);
            }

            MotionControllerContext.OnMessageOutput(sb.ToString(), errorreuslt);
        }
        private void AppendArg(StringBuilder sb, object arg)
        {
            if (arg == null)
            {
                sb.Append("null");
            }
            else if (arg is Array)
            {
                Array array = arg as Array;
                // An empty array prints as "[null]", the same text as a one-element array holding
                // null.
                if (array.Length == 0)
                {
                    sb.Append("[null]");
                }
                else if (array.Length <= 10)
                {
                    sb.Append("[");
                    for (int i = 0; i < array.Length - 1; i++)
                    {
                        object n1 = array.GetValue(i);
                        sb.AppendFormat("{0},", ObjectToString(n1));
                    }
                    object n = array.GetValue(array.Length - 1);
                    sb.AppendFormat("{0}", ObjectToString(n));
                    sb.Append("]");
                }
                else
                {
                    // Arrays longer than ten show only the first five and last five items. For
                    // example, twelve items 0 to 11 print as "[0,1,2,3,4,...7,8,9,10,11]".
                    sb.Append("[");
                    for (int i = 0; i < 5; i++)
                    {
                        object n1 = array.GetValue(i);
                        sb.AppendFormat("{0},", ObjectToString(n1));
                    }
                    sb.Append("...");
                    for (int i = array.Length - 5; i < array.Length - 1; i++)
                    {
                        object n1 = array.GetValue(i);
                        sb.AppendFormat("{0},", ObjectToString(n1));
                    }
                    object n = array.GetValue(array.Length - 1);
                    sb.AppendFormat("{0}", ObjectToString(n));

                    sb.Append("]");
                }
            }
            else
            {
                sb.AppendFormat("{0}", ObjectToString(arg));
            }
        }

        private string ObjectToString(object obj)
        {
            if (obj == null) return "null";

            Type t = obj.GetType();
            // Strings are quoted, and doubles keep at most six decimals with no trailing zeros
            // (1.23456789 prints as 1.234568, 2.0 as 2). Everything else, including nested arrays,
            // uses its default ToString, so an array shows its type name.
            if (t == typeof(string))
            {
                return string.Format("\"{0}\"", obj);
            }
            else if (t == typeof(double))
            {
                //有效位数
                return string.Format("{0}", ((double)obj).ToString("0.######"));
            }
            else
            {
                return string.Format("{0}", obj);
            }
        }
    }
}
