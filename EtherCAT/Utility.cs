/*
 * Turns encoded image bytes into a Bitmap, returning null instead of throwing when the data is
 * missing, too short or cannot be decoded.
 */
using System;
using System.IO;
using System.Drawing;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// EtherCAT工具类
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// 二进制数组转换为图像
        /// </summary>
        /// <param name="encodedImgData">二进制图像数据</param>
        /// <returns>转后的图像</returns>
        public static Bitmap ArrayToImage(byte[] encodedImgData)
        {
            // Arrays shorter than 8 bytes are rejected before decoding is tried.
            if (encodedImgData == null || encodedImgData.Length < 8)
            {
                return null;
            }
            try
            {
                MemoryStream ms = new MemoryStream(encodedImgData) as MemoryStream;
                // An image that decodes but is not a Bitmap also yields null through the as cast.
                Bitmap bitmap = Image.FromStream(ms) as Bitmap;
                return bitmap;
            }
            catch (Exception)
            {
               
            }

            return null;
        }
    }
}
