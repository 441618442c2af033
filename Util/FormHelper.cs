/*
 * Wraps DY.Core.Forms.MessageBoxEx with fixed Chinese texts for card selection, unsupported
 * features and download or upload outcomes, and also provides number and string conversions. These
 * cover compact display of doubles, parsing of decimal or hex integers with a 0x or 16# prefix,
 * fixed-width hex output, and rounding positions to three decimals. Every member is static and no
 * state is shared.
 */
using System;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.Util
{
    /// <summary>
    /// 窗体访问工具类型
    /// </summary>
    public class FormHelper
    {
        /// <summary>
        /// 显示错误消息
        /// </summary>
        /// <param name="msg">错误消息</param>
        public static void ShowErrorMessage(string msg)
        {
            DY.Core.Forms.MessageBoxEx.ShowErrorMessage(msg);
        }

        /// <summary>
        /// 显示系统消息
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowSystemMessage(string msg)
        {
            DY.Core.Forms.MessageBoxEx.ShowSystemMessage(msg);
        }

        /// <summary>
        /// 显示需要链接控制卡消息
        /// </summary>
        public static void ShowNeedConnectDialog()
        {
            FormHelper.ShowErrorMessage("请选择控制卡!");
        }

        /// <summary>
        /// 显示控制卡不支持消息
        /// </summary>
        public static void ShowUnsupportDialog()
        {
            FormHelper.ShowErrorMessage("当前控制卡不支持该功能!");
        }

        /// <summary>
        /// 显示下载成功消息
        /// </summary>
        public static void ShowDownloadSuccessDialog()
        {
            FormHelper.ShowSystemMessage("下载成功!");
        }

        /// <summary>
        /// 显示下载失败消息
        /// </summary>
        public static void ShowDownloadFailedDialog()
        {
            FormHelper.ShowErrorMessage("下载失败!");
        }

        /// <summary>
        /// 显示上传成功消息
        /// </summary>
        public static void ShowUploadSuccessDialog()
        {
            FormHelper.ShowSystemMessage("上传成功!");
        }

        /// <summary>
        /// 显示上传失败消息
        /// </summary>
        public static void ShowUploadFailedDialog()
        {
            FormHelper.ShowErrorMessage("上传失败!");
        }

        /// <summary>
        /// 显示系统消息
        /// </summary>
        /// <param name="msg">系统消息</param>
        public static void ShowDialog(string msg)
        {
            DY.Core.Forms.MessageBoxEx.ShowSystemMessage(msg);
        }

        /// <summary>
        /// 将参数值转换为字符串
        /// </summary>
        /// <param name="v">数值</param>
        /// <returns>转换后的字符串</returns>
        public static string ValueToString(double v)
        {
            // Exact zero returns early; otherwise 0 would fall into the branch for magnitudes
            // below 0.0001 and be given exponent format.
            if(v==0)
                return "0";
            else if (v >= 1)
            {
                // Only values of 1 or more take this branch and keep at most two decimals, so
                // 12.3456 gives "12.35".
                return v.ToString("0.##");
            }
            else
            {
                double d = Math.Abs(v);

                // Negative values always land here, whatever their size, so -12.3456 gives
                // "-12.3456".
                if (d >= 0.0001)
                {
                    return v.ToString("0.####");
                }
                else
                {
                    // Magnitudes below 0.0001 use exponent form, so 0.00005 gives "5E-5".
                    return v.ToString("0.##E0");
                }
            }
        }

        /// <summary>
        /// 字符串转换为Int，（包含0x）
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static int IntFromString(string num)
        {
            if (num == null) return 0;
            // The prefix test ignores case, but the Replace calls below remove every occurrence of
            // these markers, not only a leading one.
            if (num.StartsWith("0x", StringComparison.CurrentCultureIgnoreCase)
                || num.StartsWith("16#", StringComparison.CurrentCultureIgnoreCase))
            {
                num = num.Replace("0x", "");
                num = num.Replace("0X", "");
                num = num.Replace("16#", "");
                int i;
                // AllowHexSpecifier reads the digits as raw 32-bit bits, so "0xFFFFFFFF" gives -1.
                if (int.TryParse(num, System.Globalization.NumberStyles.AllowHexSpecifier, null, out i))
                {
                    return i;
                }
            }
            else
            {
                int i;
                if (int.TryParse(num, out i))
                {
                    return i;
                }
            }
            // Null, unparsable and overflowing input all return 0, the same result as a literal
            // "0".
            return 0;
        }

        /// <summary>
        /// 将整数转换为指定位数的16进制字符串
        /// </summary>
        /// <param name="num">整数</param>
        /// <param name="digits">位数</param>
        /// <returns>转换后的字符串</returns>
        public static string IntToHexString(int num,int digits)
        {
            // digits sets a minimum zero-padded width, so (255, 4) gives "0x00FF". A negative
            // number shows all 32 bits, so -1 gives "0xFFFFFFFF".
            return string.Format( "0x{0:X"+digits+"}",num);
        }

        /// <summary>
        /// 将整数转换为指定位数的16进制字符串,不加0x
        /// </summary>
        /// <param name="num">整数</param>
        /// <param name="digits">位数</param>
        /// <returns>转换后的字符串</returns>
        public static string IntToHexStringNoPrefix(int num, int digits)
        {
            return string.Format("{0:X" + digits + "}", num);
        }

        /// <summary>
        /// 将位置值转换为字符串
        /// </summary>
        /// <param name="p">位置值</param>
        /// <returns>格式化后的字符串</returns>
        public static string PositionToString(double p)
        {
            // i is p in ten-thousandths and j is p in thousandths times ten, both truncated, so k
            // is the fourth decimal digit, and a value of 5 or more rounds the thousandths up. For
            // p = 0.0625: i = 625, j = 620, k = 5, m goes from 62 to 63, giving "0.063".
            // Truncation toward zero makes k negative for negative p, so -0.0625 gives "-0.062".
            long i = (long)(p * 10000);
            long j = (long)(p * 1000);
            j = j * 10;

            long k = i - j;

            long m = (long)(p * 1000);
            if (k >= 5)
            {
                m++;
            }

            return (m / 1000.0).ToString("0.###");
        }
    }
}
