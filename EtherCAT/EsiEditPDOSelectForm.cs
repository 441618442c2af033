/*
 * A fixed tool-window dialog that lists a device's PDO entries in a read-only, single-select grid
 * and lets the user pick one by double-clicking. The constructor stores the context, the device
 * and the direction flag, and the Load handler hands them to the grid, which fills itself.
 * Double-clicking a selected entry records that entry and its owning PDO, sets the dialog result
 * to OK and closes the dialog. Callers read PDO and PDOEntry after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EcEniEngine;

using System.Drawing.Design;


namespace Evmenex.DMC.IDE.EtherCAT
{
    public class EsiEditPDOSelectForm : Form
    {
        private Evmenex.DMC.IDE.EtherCAT.Controls.EsiPDOGroupListView esiPDOGroupListView1;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewColumn Column1;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column2;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column3;

        private System.ComponentModel.IContainer components = null;
        private EtherCATContext _Context = null;

        private EcEniEngine.EcEsiManager.Device _Device = null;
        /// <summary>
        /// Direction flag passed unchanged to ListPDO when the form loads.
        /// </summary>
        private bool _IsInput = false;
        /// <summary>
        /// _PDO and _PDOEntry stay null until a double-click selects an entry, and both are set
        /// together.
        /// </summary>
        private EcEniEngine.EcEniSlavePdo.Pdo _PDO = null;
        private EcEniEngine.EcEniSlavePdo.PdoEntry _PDOEntry = null;

        /// <summary>
        /// using private System.ComponentModel.IContainer components = null;
        /// to dispose the added components
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evmenex.DMC.IDE.EtherCAT.EsiEditPDOSelectForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.esiPDOGroupListView1 = new Evmenex.DMC.IDE.EtherCAT.Controls.EsiPDOGroupListView();
            this.Column1 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewColumn();
            this.Column2 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            this.Column3 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            ((System.ComponentModel.ISupportInitialize)(this.esiPDOGroupListView1)).BeginInit();
            this.SuspendLayout();
            // 
            // esiPDOGroupListView1
            // 
            resources.ApplyResources(this.esiPDOGroupListView1, "esiPDOGroupListView1");
            this.esiPDOGroupListView1.AllowUserToAddRows = false;
            this.esiPDOGroupListView1.AllowUserToDeleteRows = false;
            this.esiPDOGroupListView1.AllowUserToResizeRows = false;
            this.esiPDOGroupListView1.BackgroundColor = System.Drawing.Color.White;
            this.esiPDOGroupListView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.esiPDOGroupListView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.esiPDOGroupListView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.esiPDOGroupListView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.esiPDOGroupListView1.Context = null;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.esiPDOGroupListView1.DefaultCellStyle = dataGridViewCellStyle5;
            this.esiPDOGroupListView1.MultiSelect = false;
            this.esiPDOGroupListView1.Name = "esiPDOGroupListView1";
            this.esiPDOGroupListView1.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.esiPDOGroupListView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.esiPDOGroupListView1.RowHeadersVisible = false;
            this.esiPDOGroupListView1.RowTemplate.Height = 23;
            this.esiPDOGroupListView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.esiPDOGroupListView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.esiPDOGroupListView1_MouseDoubleClick);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "Name";
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Index";
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "DataSize";
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EsiEditPDOSelectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.esiPDOGroupListView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EsiEditPDOSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.EsiEditPDOSelectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.esiPDOGroupListView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public EsiEditPDOSelectForm(EtherCATContext context, EcEniEngine.EcEsiManager.Device device, bool isinput)
        {
            InitializeComponent();

            _Context = context;
            _Device = device;
            _IsInput = isinput;
        }

        public EtherCATContext Context
        {
            get { return _Context; }
            set { _Context = value; }
        }
        public EcEniEngine.EcEniSlavePdo.Pdo PDO
        {
            get { return _PDO; }
        }
        public EcEniEngine.EcEniSlavePdo.PdoEntry PDOEntry
        {
            get { return _PDOEntry; }
        }

        private void EsiEditPDOSelectForm_Load(object sender, EventArgs e)
        {
            // The grid gets its context before ListPDO runs. Because the context is read here at
            // load time, a value assigned through the Context property after construction is the
            // one used.
            esiPDOGroupListView1.Context = _Context;
            esiPDOGroupListView1.ListPDO(_Device, _IsInput);
        }

        private void esiPDOGroupListView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            EcEniEngine.EcEniSlavePdo.PdoEntry entry = esiPDOGroupListView1.GetSelectedPDOEntry();

            // When no entry is selected, the dialog stays open and PDO and PDOEntry keep their
            // earlier values.
            if (entry != null)
            {
                // The owning PDO is looked up from the grid so that callers get both the entry and
                // its parent.
                _PDO = esiPDOGroupListView1.GetPdo(entry);
                _PDOEntry = entry;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
