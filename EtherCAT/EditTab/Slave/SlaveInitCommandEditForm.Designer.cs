namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    partial class SlaveInitCommandEditForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlaveInitCommandEditForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_comment = new System.Windows.Forms.TextBox();
            this.dataEditControl_value = new Evmenex.DMC.IDE.EtherCAT.Controls.DataEditControl();
            this.hexEditTextBox_subindex = new Evmenex.DMC.IDE.EtherCAT.Controls.HexEditTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.hexEditTextBox_index = new Evmenex.DMC.IDE.EtherCAT.Controls.HexEditTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.odGroupListView1 = new Evmenex.DMC.IDE.EtherCAT.Controls.ODGroupListView();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.Column1 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewColumn();
            this.Column2 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            this.Column3 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            this.Column4 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            this.Column5 = new Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.odGroupListView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.textBox_comment);
            this.groupBox1.Controls.Add(this.dataEditControl_value);
            this.groupBox1.Controls.Add(this.hexEditTextBox_subindex);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.hexEditTextBox_index);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textBox_comment
            // 
            resources.ApplyResources(this.textBox_comment, "textBox_comment");
            this.textBox_comment.Name = "textBox_comment";
            // 
            // dataEditControl_value
            // 
            resources.ApplyResources(this.dataEditControl_value, "dataEditControl_value");
            this.dataEditControl_value.Name = "dataEditControl_value";
            // 
            // hexEditTextBox_subindex
            // 
            resources.ApplyResources(this.hexEditTextBox_subindex, "hexEditTextBox_subindex");
            this.hexEditTextBox_subindex.HexMode = true;
            this.hexEditTextBox_subindex.MaxValue = ((ulong)(65535ul));
            this.hexEditTextBox_subindex.MinValue = ((ulong)(0ul));
            this.hexEditTextBox_subindex.Name = "hexEditTextBox_subindex";
            this.hexEditTextBox_subindex.Value = ((ulong)(0ul));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // hexEditTextBox_index
            // 
            resources.ApplyResources(this.hexEditTextBox_index, "hexEditTextBox_index");
            this.hexEditTextBox_index.HexMode = true;
            this.hexEditTextBox_index.MaxValue = ((ulong)(65535ul));
            this.hexEditTextBox_index.MinValue = ((ulong)(0ul));
            this.hexEditTextBox_index.Name = "hexEditTextBox_index";
            this.hexEditTextBox_index.Value = ((ulong)(0ul));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.odGroupListView1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // odGroupListView1
            // 
            resources.ApplyResources(this.odGroupListView1, "odGroupListView1");
            this.odGroupListView1.AllowUserToAddRows = false;
            this.odGroupListView1.AllowUserToDeleteRows = false;
            this.odGroupListView1.AllowUserToResizeRows = false;
            this.odGroupListView1.BackgroundColor = System.Drawing.Color.White;
            this.odGroupListView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.odGroupListView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.odGroupListView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.odGroupListView1.MultiSelect = false;
            this.odGroupListView1.Name = "odGroupListView1";
            this.odGroupListView1.ReadOnly = true;
            this.odGroupListView1.RowHeadersVisible = false;
            this.odGroupListView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.odGroupListView1.SelectionChanged += new System.EventHandler(this.odGroupListView1_SelectionChanged);
            // 
            // button_ok
            // 
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.Name = "button_ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Index";
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "Name";
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Flags";
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Type";
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "Value";
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // SlaveInitCommandEditForm
            // 
            this.AcceptButton = this.button_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SlaveInitCommandEditForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SlaveInitCommandEditForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.odGroupListView1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private Evmenex.DMC.IDE.EtherCAT.Controls.HexEditTextBox hexEditTextBox_index;
        private Evmenex.DMC.IDE.EtherCAT.Controls.HexEditTextBox hexEditTextBox_subindex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Evmenex.DMC.IDE.EtherCAT.Controls.DataEditControl dataEditControl_value;
        private System.Windows.Forms.TextBox textBox_comment;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private Evmenex.DMC.IDE.EtherCAT.Controls.ODGroupListView odGroupListView1;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewColumn Column1;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column2;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column3;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column4;
        private Evmenex.DMC.IDE.EtherCAT.Controls.GroupListViewTextColumn Column5;
    }
}
