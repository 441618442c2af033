/*
 * Shows a slave's CoE object dictionary and writes a typed value to the selected sub-entry through
 * the motion controller. SetSlave copies the current Context and the slave into the dictionary
 * list and reloads it, so Context must be set first. The write button reads the selected row's
 * OdSubEntry and takes its index and subindex, plus a bit length from TypeToInt. It parses the
 * text box and passes all of this, with the slave address, to EtherCATSetSlaveOD.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EcCore;
using DY.Core.Forms;
using EcEniEngine;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlaveCoETabControl : SlaveTabPageControl
    {
        private Evmenex.DMC.IDE.EtherCAT.Controls.CoEDictionaryListView coEDictionaryListView1;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewColumn Column1;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column2;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column3;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column4;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column5;
        private System.Windows.Forms.Button button_write;
        private System.Windows.Forms.TextBox textBox_value;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;

        public EtherCATContext Context
        {
            get { return _Context; }
            set { _Context = value; }
        }

        /// <summary>
        /// Copied into the dictionary list on each SetSlave; later changes reach the list only on
        /// the next SetSlave.
        /// </summary>
        private EtherCATContext _Context = null;

        private System.ComponentModel.IContainer components = null;

        public SlaveCoETabControl()
        {
            InitializeComponent();
        }

        internal override void SetSlave(EcSlave slave)
        {
            base.SetSlave(slave);
            coEDictionaryListView1.Context = _Context;
            coEDictionaryListView1.Slave = slave;

            ReloadCoE();
        }

        private void SlaveCoETabControl_Load(object sender, EventArgs e)
        {

        }
        private void ReloadCoE()
        {
            coEDictionaryListView1.ListCoE();
        }

        private void button_write_Click(object sender, EventArgs e)
        {
            // Returns without a message when there is no controller, it is disconnected or its
            // EtherCAT feature is off, and also when no row is selected; only an empty value gets
            // an error message.
            if (_Context.Motion == null || _Context.Motion.IsConnected == false)
            {
                return;
            }

            if (_Context.Motion.EtherCATFeature.Enabled == false)
            {
                return;
            }

            EcSlave slave = Slave;
            if (this.coEDictionaryListView1.SelectedRows.Count == 0)
            {
                return;
            }
            var row = this.coEDictionaryListView1.SelectedRows[0];
            
            // The grid row is bound to a DataRowView whose "Object" column holds that row's
            // OdSubEntry.
            var v = row.DataBoundItem as System.Data.DataRowView;
            System.Data.DataRow dataRow = v.Row;

            EcSlaveCfgCoe.OdSubEntry subEntry = dataRow["Object"] as EcSlaveCfgCoe.OdSubEntry;
            EcEniCoeOdDataType edtype = subEntry.Type;

            // Device index is always 0 here.
            int devIdx = 0;
            int slaveAddr = (int)slave.Address;
            // The index comes from the parent object entry and the subindex from the sub-entry
            // itself.
            int index = (int)subEntry.Parent.Index;
            int subindex = (int)subEntry.SubIndex;
            // This is a bit length, not bytes, e.g. INTEGER16 gives 16.
            int datasize = TypeToInt(edtype);

            string str = this.textBox_value.Text;
            str = str.Trim();
            if (string.IsNullOrEmpty(str) == true)
            {
                MessageBoxEx.ShowErrorMessage(AppGlobal.GetTransText("请输入值!"));
                return;
            }
            // Everything from the first "(" on is dropped, so "100 (0x64)" is passed on as "100 "
            // and "16#64(x)" as "16#64".
            int index1 = str.IndexOf("(");
            if (index1 >= 0)
            {
                str = str.Substring(0, index1);
            }
            // Which number formats are accepted is decided by FormHelper.IntFromString.
            int value = FormHelper.IntFromString(str);

            _Context.Motion.EtherCATSetSlaveOD(devIdx,
                slaveAddr,
                index,
                subindex,
                datasize,
                (int)value);
        }

        /// <summary>
        /// Maps a CoE data type to a bit length. BOOLEAN gives 1; BIT1 to BIT8, BITARR8, BYTE,
        /// OCTETSTRING, INT8 and USINT give 8; the 16-bit types give 16; the 32-bit types and
        /// REAL32 give 32. The 64-bit integers, REAL64, ARRAY_OF_INT, VISIBLESTRING and STRING give
        /// 64, and any unlisted type keeps the default of 32.
        /// </summary>
        public int TypeToInt(EcEniCoeOdDataType type)
        {
            int bitLen = 32;

            switch (type)
            {
                case EcEniCoeOdDataType.BOOLEAN:
                    bitLen = 1;
                    break;
                case EcEniCoeOdDataType.BIT1:
                case EcEniCoeOdDataType.BIT2:
                case EcEniCoeOdDataType.BIT3:
                case EcEniCoeOdDataType.BIT4:
                case EcEniCoeOdDataType.BIT5:
                case EcEniCoeOdDataType.BIT6:
                case EcEniCoeOdDataType.BIT7:
                case EcEniCoeOdDataType.BIT8:
                case EcEniCoeOdDataType.BITARR8:
                    bitLen = 8;
                    break;
                case EcEniCoeOdDataType.BYTE:
                    bitLen = 8;
                    break;
                case EcEniCoeOdDataType.OCTETSTRING:
                    bitLen = 8;
                    break;
                case EcEniCoeOdDataType.INT8:
                    bitLen = 8;
                    break;
                case EcEniCoeOdDataType.DINT:
                    bitLen = 32;
                    break;
                case EcEniCoeOdDataType.USINT:
                    bitLen = 8;
                    break;
                case EcEniCoeOdDataType.WORD:
                case EcEniCoeOdDataType.INT16:
                case EcEniCoeOdDataType.SHORT:
                case EcEniCoeOdDataType.INTEGER16:
                    bitLen = 16;
                    break;
                case EcEniCoeOdDataType.UDINT:
                    bitLen = 32;
                    break;
                case EcEniCoeOdDataType.DWORD:
                case EcEniCoeOdDataType.INT32:
                case EcEniCoeOdDataType.DOUBLEWORD:
                case EcEniCoeOdDataType.INTEGER32:
                case EcEniCoeOdDataType.INTEGER:
                case EcEniCoeOdDataType.REAL32:
                    bitLen = 32;
                    break;
                case EcEniCoeOdDataType.ULINT:
                case EcEniCoeOdDataType.LWORD:
                case EcEniCoeOdDataType.LINT:
                case EcEniCoeOdDataType.INTEGER64:
                    bitLen = 64;
                    break;
                case EcEniCoeOdDataType.INT64:
                case EcEniCoeOdDataType.ARRAY_OF_INT:
                case EcEniCoeOdDataType.REAL64:
                case EcEniCoeOdDataType.VISIBLESTRING:
                    bitLen = 64;
                    break;
                case EcEniCoeOdDataType.STRING:
                    bitLen = 64;
                    break;
            }
            return bitLen;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The five columns bind by name to the Index, Name, Value, Type and Flags fields of the
        /// list's data source, and the write button's Click is hooked to button_write_Click here.
        /// </summary>
        private void InitializeComponent()
        {
            this.coEDictionaryListView1 = new Evmenex.DMC.IDE.EtherCAT.Controls.CoEDictionaryListView();
            this.Column1 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewColumn();
            this.Column2 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            this.Column3 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            this.Column4 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            this.Column5 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            this.button_write = new System.Windows.Forms.Button();
            this.textBox_value = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.coEDictionaryListView1)).BeginInit();
            this.SuspendLayout();
            // 
            // coEDictionaryListView1
            // 
            this.coEDictionaryListView1.AllowUserToAddRows = false;
            this.coEDictionaryListView1.AllowUserToDeleteRows = false;
            this.coEDictionaryListView1.AllowUserToResizeRows = false;
            this.coEDictionaryListView1.BackgroundColor = System.Drawing.Color.White;
            this.coEDictionaryListView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.coEDictionaryListView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.coEDictionaryListView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.coEDictionaryListView1.Context = null;
            this.coEDictionaryListView1.Location = new System.Drawing.Point(18, 12);
            this.coEDictionaryListView1.MultiSelect = false;
            this.coEDictionaryListView1.Name = "coEDictionaryListView1";
            this.coEDictionaryListView1.ReadOnly = true;
            this.coEDictionaryListView1.RowHeadersVisible = false;
            this.coEDictionaryListView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.coEDictionaryListView1.Size = new System.Drawing.Size(644, 449);
            this.coEDictionaryListView1.Slave = null;
            this.coEDictionaryListView1.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Index";
            this.Column1.HeaderText = "索引/子索引";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.Width = 150;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Name";
            this.Column2.HeaderText = "名称";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.Width = 150;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Value";
            this.Column3.HeaderText = "值";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column3.Width = 150;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Type";
            this.Column4.HeaderText = "类型";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "Flags";
            this.Column5.HeaderText = "标志";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // button_write
            // 
            this.button_write.Location = new System.Drawing.Point(63, 473);
            this.button_write.Name = "button_write";
            this.button_write.Size = new System.Drawing.Size(75, 23);
            this.button_write.TabIndex = 1;
            this.button_write.Text = "写入";
            this.button_write.UseVisualStyleBackColor = true;
            this.button_write.Click += new System.EventHandler(this.button_write_Click);
            // 
            // textBox_value
            // 
            this.textBox_value.Location = new System.Drawing.Point(226, 475);
            this.textBox_value.Name = "textBox_value";
            this.textBox_value.Size = new System.Drawing.Size(100, 21);
            this.textBox_value.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(224, 499);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 12);
            this.label8.TabIndex = 4;
            this.label8.Text = "十六进制以 16#开始";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(196, 478);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "值:";
            // 
            // SlaveCoETabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox_value);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.button_write);
            this.Controls.Add(this.coEDictionaryListView1);
            this.Name = "SlaveCoETabControl";
            this.Size = new System.Drawing.Size(688, 521);
            this.Load += new System.EventHandler(this.SlaveCoETabControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.coEDictionaryListView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
