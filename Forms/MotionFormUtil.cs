/*
 * Static helpers for motion-control forms: they map a controller result to a fixed message and
 * show it in the shared system message box, format doubles and positions as short text, and
 * convert integers to and from decimal or hex strings. The methods share no state, and
 * ShowResultDialog hands its text to ShowDialog.
 */
using System;
using System.Windows.Forms;
using Evmenex.DMC.IDE.Motion;
using DY.Core.Forms;

namespace Evmenex.DMC.IDE.Forms
{
    public static class MotionFormUtil
    {
        
        public static void ShowResultDialog(MotionControllerResult res)
        {
            string msg = "";
            // A result with no matching case leaves msg empty, and that is still passed to
            // ShowDialog.
            switch (res)
            {
                case MotionControllerResult.Ok:
                    msg = "当前操作成功!";
                    break;
                case MotionControllerResult.Faild:
                    msg = "当前操作失败!";
                    break;
                case MotionControllerResult.Disconnected:
                    msg = "当前未连接控制卡!";
                    break;
                case MotionControllerResult.Forbidden:
                    msg = "当前功能不支持!";
                    break;

            }
            ShowDialog(msg);
        }

        public static void ShowDialog(string msg)
        {
            DY.Core.Forms.MessageBoxEx.ShowSystemMessage(msg);
        }

        public static string ValueToString(double v)
        {
            if(v==0)
            {
                return "0";
            }
            else if(v>=1)
            {
                return v.ToString("0.##");
            }
            
            double av = Math.Abs(v);
            if (av >= 1e-4)
            {
                return v.ToString("0.####");
            }
           

            return v.ToString("0.##E0"); 
        }

        public static int IntFromString(string num)
        {
            if (num == null)
            {
                return 0;
            }
            else
            {
                int val;
                // The prefix test ignores case, but each Replace strips its exact text wherever it
                // appears, so "0xFF" gives 255.
                if (num.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase) || num.StartsWith("16#", StringComparison.CurrentCultureIgnoreCase))
                {
                    num = num.Replace("0x", "");
                    num = num.Replace("0X", "");
                    num = num.Replace("16#", "");
                    if (int.TryParse(num, System.Globalization.NumberStyles.AllowHexSpecifier, null, out val))
                    {
                        return val;
                    }
                }
                else
                {
                    if (int.TryParse(num, out val))
                    {
                        return val;
                    }
                }

                // A failed parse also returns 0, so 0 cannot tell invalid input from a real zero.
                return 0;
            }
        }

        public static string IntToHexString(int num, int digits)
        {
            // digits sets the minimum width, so (255, 4) gives "0x00FF".
            return string.Format("0x{0:X" + digits + "}", num);
        }

        public static string IntToHexStringNoPrefix(int num, int digits)
        {
            return string.Format("{0:X" + digits + "}", num);
        }

        public static string PositionToString(double p)
        {
            // This rounds half-up to three decimals using the fourth digit, so for p = 1.23456, v
            // = 12345, s3m = 12340, dd = 5, and the result is "1.235".
            long v = (long)(p * 10000);
            long s3m = (long)(p * 1000) * 10;
            long dd = v - s3m;
            long fake = (long)(p * 1000);
            if (dd >= 5)
            {
                fake++;
            }

            double ret = fake / (double)1000;
            return ret.ToString("0.###");
        }
    }
}
