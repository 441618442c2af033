using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using EcCore;
using EcEniEngine;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// The CoE value editor: a text box that shows and reads a value in the data type of its
    /// dictionary entry.
    /// </summary>
    public class DataEditControl : UserControl
    {
        private TextBox _TextBox = new TextBox();

        public DataEditControl()
        {
            _TextBox.Dock = DockStyle.Fill;
            Controls.Add(_TextBox);
        }

        /// <summary>
        /// Entry whose data type the value is read and written in; without one the value is raw hex bytes.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EcSlaveCfgCoe.OdSubEntry CoeOdEntry { get; set; }

        /// <summary>
        /// A byte[] is shown in the entry's type (hex as "16#..."); any other value as its text.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object EditValue
        {
            get { return _TextBox.Text; }
            set { _TextBox.Text = Convert.ToString(value is byte[] ? ToValue(CoeOdEntry, (byte[])value) : value, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The text as little-endian bytes of the entry's type; text that does not parse gives 0.
        /// </summary>
        public byte[] EditValueByteArray
        {
            get
            {
                string text = _TextBox.Text.Trim();
                bool hex = text.StartsWith("16#") || text.StartsWith("0x", StringComparison.OrdinalIgnoreCase);
                string digits = hex ? text.Substring(text.StartsWith("16#") ? 3 : 2) : text;
                EcEniCoeOdDataType? type = CoeOdEntry == null ? (EcEniCoeOdDataType?)null : CoeOdEntry.Type;
                int size = Size(type);
                if (type == EcEniCoeOdDataType.STRING || type == EcEniCoeOdDataType.VISIBLESTRING)
                    return Encoding.ASCII.GetBytes(text);
                if (size == 0)
                {
                    byte[] raw = new byte[digits.Length / 2];
                    for (int i = 0; i < raw.Length; i++)
                        byte.TryParse(digits.Substring(i * 2, 2), NumberStyles.HexNumber, null, out raw[i]);
                    return raw;
                }
                byte[] b;
                if (!hex && type == EcEniCoeOdDataType.REAL32)
                    b = BitConverter.GetBytes(float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0);
                else if (!hex && type == EcEniCoeOdDataType.REAL64)
                    b = BitConverter.GetBytes(double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0);
                else if (hex)
                    b = BitConverter.GetBytes(ulong.TryParse(digits, NumberStyles.HexNumber, null, out ulong u) ? u : 0);
                else
                    b = BitConverter.GetBytes(long.TryParse(text, out long l) ? l : (long)(ulong.TryParse(text, out ulong u2) ? u2 : 0));
                Array.Resize(ref b, size);
                return b;
            }
        }

        /// <summary>
        /// Byte size of a fixed-size type, 0 for strings and other variable-length types.
        /// </summary>
        public static int Size(EcEniCoeOdDataType? type)
        {
            switch (type)
            {
                case EcEniCoeOdDataType.BOOLEAN: case EcEniCoeOdDataType.BYTE: case EcEniCoeOdDataType.USINT: case EcEniCoeOdDataType.INT8:
                case EcEniCoeOdDataType.BIT1: case EcEniCoeOdDataType.BIT2: case EcEniCoeOdDataType.BIT3: case EcEniCoeOdDataType.BIT4:
                case EcEniCoeOdDataType.BIT5: case EcEniCoeOdDataType.BIT6: case EcEniCoeOdDataType.BIT7: case EcEniCoeOdDataType.BIT8:
                case EcEniCoeOdDataType.BITARR8:
                    return 1;
                case EcEniCoeOdDataType.WORD: case EcEniCoeOdDataType.SHORT: case EcEniCoeOdDataType.INT16: case EcEniCoeOdDataType.INTEGER16:
                    return 2;
                case EcEniCoeOdDataType.DWORD: case EcEniCoeOdDataType.DOUBLEWORD: case EcEniCoeOdDataType.INTEGER: case EcEniCoeOdDataType.INT32:
                case EcEniCoeOdDataType.INTEGER32: case EcEniCoeOdDataType.UDINT: case EcEniCoeOdDataType.DINT: case EcEniCoeOdDataType.REAL32:
                    return 4;
                case EcEniCoeOdDataType.LWORD: case EcEniCoeOdDataType.INT64: case EcEniCoeOdDataType.INTEGER64: case EcEniCoeOdDataType.ULINT:
                case EcEniCoeOdDataType.LINT: case EcEniCoeOdDataType.REAL64:
                    return 8;
            }
            return 0;
        }

        /// <summary>
        /// Little-endian bytes as a value of the entry's type: a number, a string, or "16#" hex
        /// when the type has no fixed size (or no entry is given).
        /// </summary>
        public static object ToValue(EcSlaveCfgCoe.OdSubEntry entry, byte[] data)
        {
            if (data == null)
                return "";
            EcEniCoeOdDataType? type = entry == null ? (EcEniCoeOdDataType?)null : entry.Type;
            int size = Size(type);
            if (type == EcEniCoeOdDataType.STRING || type == EcEniCoeOdDataType.VISIBLESTRING)
                return Encoding.ASCII.GetString(data).TrimEnd('\0');
            if (size == 0 || data.Length < size)
                return "16#" + BitConverter.ToString(data).Replace("-", "");
            byte[] b = new byte[8];
            Array.Copy(data, b, size);
            if (type == EcEniCoeOdDataType.REAL32)
                return BitConverter.ToSingle(b, 0);
            if (type == EcEniCoeOdDataType.REAL64)
                return BitConverter.ToDouble(b, 0);
            ulong u = BitConverter.ToUInt64(b, 0);
            switch (type)
            {
                case EcEniCoeOdDataType.INT8: case EcEniCoeOdDataType.SHORT: case EcEniCoeOdDataType.INT16: case EcEniCoeOdDataType.INTEGER16:
                case EcEniCoeOdDataType.INTEGER: case EcEniCoeOdDataType.INT32: case EcEniCoeOdDataType.INTEGER32: case EcEniCoeOdDataType.DINT:
                case EcEniCoeOdDataType.INT64: case EcEniCoeOdDataType.INTEGER64: case EcEniCoeOdDataType.LINT:
                    int shift = 64 - size * 8;
                    return ((long)(u << shift)) >> shift;
            }
            return u;
        }
    }
}
