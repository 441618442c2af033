/*
 * Converts between double, int and bool and the controller's 64-bit fixed-point value, whose high
 * 32 bits hold the integer part and low 32 bits the fraction. It also packs strings into long
 * arrays and back. Strings are stored little-endian, eight bytes per long, with the first byte in
 * the lowest bits; the last long is zero-padded, and decoding trims those NULs. Array overloads
 * apply the scalar methods element by element, and the GB2312 helpers cover plain byte arrays.
 */
using System;
using System.Text;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 数据格式转换类
    /// <para>用于在double、long int, string 和 bool之间的相互转换</para>
    /// <para>在以double、long为传入参数时，都转换为高4个字节为整数部分，低4个字节为小数部分</para>
    /// </summary>
    public class DataConvertor
    {
        /// <summary>
        /// 字符串（GB2312）转换为字节数组
        /// </summary>
        /// <param name="str">输入字符串</param>
        /// <returns>输出GB2312字节数组</returns>
        public static byte[] StringToBytes(string str)
        {
            // Null in gives null out; Chinese characters take two bytes each in GB2312, so the
            // byte count can exceed the character count.
            if (str == null) return null;
            Encoding e = Encoding.GetEncoding("GB2312");
            if (e == null) e = Encoding.UTF8;
            return e.GetBytes(str);
        }

        /// <summary>
        /// Inverse of StringToBytes with the same encoding choice; null returns null.
        /// </summary>
        public static string BytesToString(byte[] data)
        {
            if (data == null) return null;
            Encoding e = Encoding.GetEncoding("GB2312");
            if (e == null) e = Encoding.UTF8;
            return e.GetString(data);
        }

        /// <summary>
        /// 高4位整数部分，低4位小数部分为long格式转换为double
        /// </summary>
        /// <param name="data">输入long格式的数据</param>
        /// <returns>输出double格式的数据</returns>
        public static double LongToDouble(long data)
        {
            double ret = data;
            // Dividing by 2^32 moves the binary point: 0x0000000180000000 (6442450944) gives 1.5,
            // and 0xFFFFFFFF80000000 gives -0.5. Above 2^53 the double drops low fraction bits.
            ret /= 4294967296.0;
            return ret;
        }

        /// <summary>
        /// 取long格式的数据的高4字节，转换为int型
        /// </summary>
        /// <param name="data">输入long格式的数据</param>
        /// <returns>输出int格式的数据</returns>
        public static int LongToInt(long data)
        {
            // The shift keeps the sign and the int cast reinterprets the 32 bits, so the fraction
            // is dropped toward minus infinity: 1.5 gives 1, and -0.5 gives -1.
            return (int)((data >> 32) & 0xFFFFFFFF);
        }

        /// <summary>
        /// 将long格式的数据，转换为bool格式
        /// </summary>
        /// <param name="data">输入long格式的数据</param>
        /// <returns>输出bool格式的数据</returns>
        public static bool LongToBool(long data)
        {
            int n = LongToInt(data);
            // Only a positive integer part is true; 0.5 (integer part 0) and any negative value
            // are false.
            return n > 0;
        }

        /// <summary>
        /// 输入字符串（8字节补齐），截取两端空字符
        /// </summary>
        /// <param name="data">输入字符串（8字节补齐）</param>
        /// <returns>输出字符串，已截取两端空字符</returns>
        public static string LongToString(long[] data)
        {
            // Eight bytes per long; an empty array yields an empty string.
            byte[] d = new byte[data.Length * 8];
            for (int i = 0; i < data.Length; i++)
            {
                long l = data[i];
                for (int j = 0; j < 8; j++)
                {
                    // Takes the lowest byte and then shifts right, so byte j of each long comes
                    // from bits 8j to 8j+7, the same layout StringToLong writes.
                    byte b = (byte)(l & 0xff);
                    d[i * 8 + j] = b;
                    l >>= 8;
                }
            }
            string ret = Encoding.UTF8.GetString(d);
            // Trim removes NULs only at both ends, so the padding goes but NULs between pieces of
            // text remain.
            if (ret != null) ret = ret.Trim(new char[] { '\0' });
            return ret;
        }

        /// <summary>
        /// 输入字符串（除非为8的倍数，否则需要补齐0），截取两端空字符
        /// </summary>
        /// <param name="data">输入字符串（8位补齐）</param>
        /// <returns>输出字符串，已截取两端空字符</returns>
        public static string LongToString(long data)
        {
            long[] l = new long[] { data };
            return LongToString(l);
        }

        /// <summary>
        /// Unicode
        /// </summary>
        public static string LongToStringWide(long[] data)
        {
            byte[] d = new byte[data.Length * 8];
            for (int i = 0; i < data.Length; i++)
            {
                long l = data[i];
                for (int j = 0; j < 8; j++)
                {
                    byte b = (byte)(l & 0xff);
                    d[i * 8 + j] = b;
                    l >>= 8;
                }
            }
            // Same unpacking, but decoded as UTF-16LE, so one long carries four characters.
            string ret = Encoding.Unicode.GetString(d);
            if (ret != null) ret = ret.Trim(new char[] { '\0' });
            return ret;
        }

        public static string LongToStringWide(long data)
        {
            long[] l = new long[] { data };
            return LongToStringWide(l);
        }

        /// <summary>
        /// 将数据转换为4294967296.0倍
        /// </summary>
        /// <param name="data">输入double格式的数据</param>
        /// <returns>输出long格式的数据</returns>
        public static long DoubleToLong(double data)
        {
            // Multiplying by 2^32 and then casting truncates toward zero: 1.5 gives 6442450944.
            // Only magnitudes below 2^31 fit the 32-bit integer part.
            return (long)(data * 4294967296.0);
        }

        /// <summary>
        /// 将int格式的数据转换为高4字节表示的long格式
        /// </summary>
        /// <param name="data">输入int格式的数据</param>
        /// <returns>输出long格式的数据</returns>
        public static long IntToLong(int data)
        {
            long l = data;
            // The int is sign-extended first, so -1 becomes 0xFFFFFFFF00000000, and LongToInt
            // returns -1 again.
            l <<= 32;
            return l;
        }

        /// <summary>
        /// 将bool格式的数据转换为高4字节表示的long格式
        /// </summary>
        /// <param name="data">输入bool格式的数据</param>
        /// <returns>输出long格式的数据</returns>
        public static long BoolToLong(bool data)
        {
            int n = data ? 1 : 0;
            // true becomes 1 in the integer part, which LongToBool reads back as true.
            return IntToLong(n);
        }

        /// <summary>
        /// 字符串转换为long数组，以UTF8编码，每8个字符编码为一个long
        /// </summary>
        /// <param name="data">输入字符串</param>
        /// <returns>输出long数组</returns>
        public static long[] StringToLong(string data)
        {
            byte[] ret;
            ret = Encoding.UTF8.GetBytes(data);
            int len = (ret.Length) / 8;
            // Rounds the long count up: 3 bytes need 1 long and 9 bytes need 2. An empty string
            // gives an empty array, and null throws in GetBytes.
            if (ret.Length % 8 > 0) len++;

            long[] l = new long[len];
            for (int i = 0; i < len; i++)
            {
                l[i] = 0;
                for (int j = 0; j < 8; j++)
                {
                    if (i * 8 + j >= ret.Length) break;
                    // The byte is widened to long before shifting, because an int shift count is
                    // taken modulo 32 and j up to 7 needs shifts up to 56.
                    l[i] |= ((long)ret[i * 8 + j] << (8 * j));
                }
            }
            return l;
        }

        public static long[] StringToLongWide(string data)
        {
            byte[] ret;
            // Two bytes per character here, so 'abcde' is 10 bytes in 2 longs.
            ret = Encoding.Unicode.GetBytes(data);
            int len = (ret.Length) / 8;
            if (ret.Length % 8 > 0) len++;

            long[] l = new long[len];
            for (int i = 0; i < len; i++)
            {
                l[i] = 0;
                for (int j = 0; j < 8; j++)
                {
                    if (i * 8 + j >= ret.Length) break;
                    l[i] |= ((long)ret[i * 8 + j] << (8 * j));
                }
            }
            return l;
        }

        /// <summary>
        /// No packing: each UTF-8 byte becomes its own long, so "ab" gives {97, 98}.
        /// </summary>
        public static long[] StringToLongArray(string data)
        {
            byte[] ret;
            ret = Encoding.UTF8.GetBytes(data);
            int len = (ret.Length);

            long[] l = new long[len];
            for (int i = 0; i < len; i++)
            {
                l[i] = ret[i];
            }
            return l;
        }

        /// <summary>
        /// 将数据转换为4294967296.0倍
        /// </summary>
        /// <param name="value">输入double格式的数据</param>
        /// <returns>输出数组long数据</returns>
        public static long[] DoubleToLong(double[] value)
        {
            long[] ret = new long[value.Length];
            for (int i = 0; i < value.Length; i++)
            {
                ret[i] = DoubleToLong(value[i]);
            }
            return ret;
        }

        /// <summary>
        /// 输入数组，分别转换
        /// </summary>
        /// <param name="value">输入数组后的数据</param>
        /// <returns>输出double格式的数据</returns>
        public static double[] LongToDouble(long[] value)
        {
            double[] ret = new double[value.Length];
            for (int i = 0; i < value.Length; i++)
            {
                ret[i] = LongToDouble(value[i]);
            }
            return ret;
        }

        /// <summary>
        /// 将long拆分为4组unsigned short
        /// </summary>
        public static ushort[] LongToUShort(long data)
        {
            ushort[] value = new ushort[4];
            long data2 = data;
            for (int i = 0; i < 4; i++)
            {
                // Takes 16 bits at a time from the low end: 0x0001000200030004 gives {4, 3, 2, 1}.
                ushort ret = (ushort)(data2 & 0xFFFF);
                value[i] = ret;
                data2 >>= 16;
            }
            return value;
        }

        /// <summary>
        /// byte到float
        /// </summary>
        /// <param name="data">byte数组</param>
        /// <returns>float</returns>
        public static float BytesToFloat(byte[] data)
        {
            // Reads the first four bytes in the machine's byte order; a shorter array throws.
            return System.BitConverter.ToSingle(data, 0);
        }
    }
}
