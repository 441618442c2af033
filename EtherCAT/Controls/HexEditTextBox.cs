/*
 * Edits an unsigned value that is shown either as decimal or as 0x-prefixed hexadecimal, with two
 * radio buttons choosing the format. Typed text is parsed when Enter is pressed or focus leaves
 * the box, then clamped into MinValue..MaxValue, stored and reformatted. Setting Value or
 * switching the mode only reformats the stored value. The text also decides the mode: a leading 0x
 * switches to hex and anything else switches to decimal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// 表示字符串值为16进制的编辑框。
    /// </summary>
    public class HexEditTextBox : UserControl
    {
        /// <summary>
        /// radioButton2 checked means hex mode; radioButton1 is its opposite and starts checked, so
        /// the control opens in decimal.
        /// </summary>
        private TextBox textBox1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HexEditTextBox));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // HexEditTextBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.textBox1);
            this.Name = "HexEditTextBox";
            this.Load += new System.EventHandler(this.HexEditTextBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        //---------------------------------------------

        #region HexMode

        /// <summary>
        /// 获取或设置是否为16进制模式。
        /// </summary>
        public bool HexMode
        {
            get
            {
                return radioButton2.Checked;
            }
            set
            {
                // Each Checked change raises CheckedChanged, which reformats the text from _Value,
                // so assigning HexMode redraws the box.
                radioButton1.Checked = !value;
                radioButton2.Checked = value;
            }
        }

        #endregion

        #region MinValue

        /// <summary>
        /// 获取或设置最小值。
        /// </summary>
        [DefaultValue(0)]
        public ulong MinValue
        {
            get { return _MinValue; }
            set { _MinValue = value; }
        }
        /// <summary>
        /// Lower clamp bound applied to typed text in ChangeText.
        /// </summary>
        private ulong _MinValue = 0;

        #endregion

        #region MaxValue

        /// <summary>
        /// 获取或设置最大值。
        /// </summary>
        [DefaultValue(10000000)]
        public ulong MaxValue
        {
            get { return _MaxValue; }
            set { _MaxValue = value; }
        }
        /// <summary>
        /// Upper clamp bound for typed text; it also sets the hex digit width in ChangeValue.
        /// </summary>
        private ulong _MaxValue = 100000000;

        #endregion

        #region Value

        /// <summary>
        /// 获取或设置值。
        /// </summary>
        [DefaultValue(0)]
        public ulong Value
        {
            get { return _Value; }
            set
            {
                // Assigned values are shown as given; the MinValue/MaxValue clamp is applied only
                // in ChangeText.
                _Value = value;
                ChangeValue();
            }
        }
        private ulong _Value = 0;

        #endregion

        /// <summary>
        /// 初始化 HexEditTextBox 类的新实例。
        /// </summary>
        public HexEditTextBox()
        {
            InitializeComponent();

            // Matches the initial _Value of 0 in the initial decimal mode.
            textBox1.Text = "0";
        }

        #region Load

        private void HexEditTextBox_Load(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// The hex digit count is set by MaxValue: below 0xFFFF gives 2 digits, up to 0xFFFFFFFE
        /// gives 4, and 0xFFFFFFFF or more gives 8. The width is a minimum and never truncates.
        /// With the default MaxValue of 100000000, Value 255 shows as "0x00FF" and 0x12345 shows as
        /// "0x12345".
        /// </summary>
        private void ChangeValue()
        {
            string text = "";
            if (HexMode)
            {
                int len = 2;
                if (MaxValue >= 0xFFFFFFFF)
                    len = 8;
                else if (MaxValue >= 0xFFFF)
                    len = 4;
                text = string.Format("0x{0:X" + len + "}", _Value);
            }
            else
            {
                text = string.Format("{0}", _Value);
            }
            textBox1.Text = text;
        }

        /// <summary>
        /// The text is trimmed and lowercased, so "0X1F" is read as hex 31. Setting HexMode first
        /// redraws the old value; the ChangeValue call at the end then writes the new one. Empty
        /// text stores 0 without clamping and leaves the mode unchanged.
        /// </summary>
        private void ChangeText()
        {
            string text = textBox1.Text.Trim();
            text = text.ToLower();
            ulong value = 0;
            string num = null;
            if (!string.IsNullOrEmpty(text))
            {
                num = text;
                HexMode = num.StartsWith("0x");
                value = ConvertNum(num);

                if (value < MinValue)
                    value = MinValue;
                if (value > MaxValue)
                    value = MaxValue;
            }

            _Value = value;
            ChangeValue();
        }
        private void ChangeMode()
        {
            ChangeValue();
        }

        /// <summary>
        /// Parses as a 32-bit unsigned value. Text that is not a number, is negative or is above
        /// 4294967295 returns 0, which ChangeText then raises to MinValue. Every "0x" in the string
        /// is removed before the hex parse.
        /// </summary>
        private static uint ConvertNum(string num)
        {
            if (num == null)
                return 0;
            UInt32 value;
            if (num.StartsWith("0x"))
            {
                if (UInt32.TryParse(num.Replace("0x", ""), System.Globalization.NumberStyles.AllowHexSpecifier, null, out value))
                {
                    return value;
                }
            }
            else
            {
                if (UInt32.TryParse(num, out value))
                {
                    return value;
                }
            }
            return 0;
        }

        #region radioButton1_CheckedChanged

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            ChangeMode();
        }

        #endregion

        #region radioButton2_CheckedChanged

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            ChangeMode();
        }

        #endregion

        #region textBox1_Leave

        private void textBox1_Leave(object sender, EventArgs e)
        {
            ChangeText();
        }

        #endregion

        #region textBox1_KeyDown

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter commits; other keys just edit the text until focus leaves.
            if (e.KeyCode == Keys.Return)
            {
                ChangeText();
            }
        }

        #endregion
    }
}
