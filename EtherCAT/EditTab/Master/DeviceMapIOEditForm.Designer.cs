namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
	partial class DeviceMapIOEditForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button_var;
		private System.Windows.Forms.Button button_select;
		private System.Windows.Forms.TextBox textBox_var;
		private System.Windows.Forms.TextBox textBox_slave;
		private System.Windows.Forms.ComboBox comboBox_axistype;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox_maptype;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.CheckBox checkBox_AutoAddIo;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.NumericUpDown numericUpDown_io_num;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceMapIOEditForm));
            this.button_cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_AutoAddIo = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_var = new System.Windows.Forms.Button();
            this.button_select = new System.Windows.Forms.Button();
            this.textBox_var = new System.Windows.Forms.TextBox();
            this.textBox_slave = new System.Windows.Forms.TextBox();
            this.comboBox_axistype = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_maptype = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_io_num = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_io_num)).BeginInit();
            this.SuspendLayout();
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Controls.Add(this.checkBox_AutoAddIo);
            this.groupBox1.Controls.Add(this.comboBox_maptype);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBox_AutoAddIo
            // 
            resources.ApplyResources(this.checkBox_AutoAddIo, "checkBox_AutoAddIo");
            this.checkBox_AutoAddIo.Checked = true;
            this.checkBox_AutoAddIo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AutoAddIo.Name = "checkBox_AutoAddIo";
            this.checkBox_AutoAddIo.UseVisualStyleBackColor = true;
            this.checkBox_AutoAddIo.CheckedChanged += new System.EventHandler(this.checkBox_AutoAddIo_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_var);
            this.panel1.Controls.Add(this.button_select);
            this.panel1.Controls.Add(this.textBox_var);
            this.panel1.Controls.Add(this.textBox_slave);
            this.panel1.Controls.Add(this.comboBox_axistype);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // button_var
            // 
            resources.ApplyResources(this.button_var, "button_var");
            this.button_var.Name = "button_var";
            this.button_var.UseVisualStyleBackColor = true;
            this.button_var.Click += new System.EventHandler(this.button_var_Click);
            // 
            // button_select
            // 
            resources.ApplyResources(this.button_select, "button_select");
            this.button_select.Name = "button_select";
            this.button_select.UseVisualStyleBackColor = true;
            this.button_select.Click += new System.EventHandler(this.button_select_Click);
            // 
            // textBox_var
            // 
            resources.ApplyResources(this.textBox_var, "textBox_var");
            this.textBox_var.Name = "textBox_var";
            this.textBox_var.ReadOnly = true;
            // 
            // textBox_slave
            // 
            resources.ApplyResources(this.textBox_slave, "textBox_slave");
            this.textBox_slave.Name = "textBox_slave";
            this.textBox_slave.ReadOnly = true;
            // 
            // comboBox_axistype
            // 
            this.comboBox_axistype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_axistype.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_axistype, "comboBox_axistype");
            this.comboBox_axistype.Name = "comboBox_axistype";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBox_maptype
            // 
            this.comboBox_maptype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_maptype.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_maptype, "comboBox_maptype");
            this.comboBox_maptype.Name = "comboBox_maptype";
            this.comboBox_maptype.SelectedIndexChanged += new System.EventHandler(this.comboBox_maptype_SelectedIndexChanged);
            this.comboBox_maptype.DropDownStyleChanged += new System.EventHandler(this.comboBox_maptype_DropDownStyleChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button_ok
            // 
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.Name = "button_ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.numericUpDown_io_num);
            this.panel2.Controls.Add(this.label4);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numericUpDown_io_num
            // 
            resources.ApplyResources(this.numericUpDown_io_num, "numericUpDown_io_num");
            this.numericUpDown_io_num.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.numericUpDown_io_num.Name = "numericUpDown_io_num";
            // 
            // DeviceMapIOEditForm
            // 
            this.AcceptButton = this.button_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceMapIOEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DeviceMapIOEditForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_io_num)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
