/*
 * Lets the user add or edit entries of an EtherCAT device IO map collection, either one entry
 * bound to a chosen slave variable, one virtual entry, or one entry per matching variable of a
 * slave. The first constructor edits an existing item and the second creates new ones at an insert
 * position. Load fills both combo boxes and copies the item into the controls. The slave and
 * variable dialogs store their picks in _MapSlave and _MapVariable, which button_ok_Click later
 * writes into the collection, going through AutoAddInputOutputIOMap when the auto-add box is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EcCore;

using Evmenex.DMC.IDE.EtherCAT.Env;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
	public partial class DeviceMapIOEditForm : Form
	{
		EtherCATContext _Context = null;
		EtherCATDeviceIOMapCollection _IOMap = null;
		EtherCATDeviceIOMap _IOMapItem = null;
		/// <summary>
		/// A value of -1 means new items are appended; only the insert constructor sets it, and any
		/// value of 0 or more is passed to Insert.
		/// </summary>
		int _InsertIndex = -1;

		/// <summary>
		/// Selection state shared by the two picker dialogs and the OK handler; in edit mode it
		/// starts from the item being edited.
		/// </summary>
		EcSlave _MapSlave = null;                               //映射从站
		EcSlaveCfgVariables.Variable _MapVariable = null;       //映射变量

		bool autoAddIOMap = false;

		public DeviceMapIOEditForm(EtherCATContext context, EtherCATDeviceIOMapCollection iomap, EtherCATDeviceIOMap iomapitem)
		{
			InitializeComponent();

			_Context = context;
			_IOMap = iomap;
			_IOMapItem = iomapitem;

			// Seeding from the item means pressing OK without picking again keeps the item's
			// current slave and variable.
			if (_IOMapItem != null)
			{
				_MapSlave = _IOMapItem.Slave;
				_MapVariable = _IOMapItem.Variable;
			}
		}

		/// <summary>
		/// Chains with a null item, so _IOMapItem stays null until OK creates and places a new one.
		/// </summary>
		public DeviceMapIOEditForm(EtherCATContext context, EtherCATDeviceIOMapCollection iomap, int insertindex)
			: this(context, iomap, null)
		{
			_InsertIndex = insertindex;
		}

		private void DeviceMapIOEditForm_Load(object sender, EventArgs e)
		{
			// The order of these entries matters: indexes 0, 1 and 2 are compared directly in
			// MapTypeChanged, button_ok_Click and AddSingleInputOutputIOMap.
			comboBox_maptype.Items.Add("无");
			comboBox_maptype.Items.Add("EtherCAT");
			comboBox_maptype.Items.Add("Virtual");
			comboBox_maptype.SelectedIndex = 0;

			comboBox_axistype.Items.Add("数字IO");
			comboBox_axistype.Items.Add("模拟IO");
			comboBox_axistype.SelectedIndex = 0;

			if (_IOMapItem != null)
			{
				textBox_slave.Text = string.Format("[{0}] {1}", _IOMapItem.Address, _IOMapItem.DeviceName);
				textBox_var.Text = string.Format("{0}", _IOMapItem.VarName);
				numericUpDown_io_num.Value = _IOMapItem.IONum;


				// CAN and any unlisted map type fall back to index 0.
				switch (_IOMapItem.MapType)
				{
					case DeviceMapTypes.EtherCAT:
						comboBox_maptype.SelectedIndex = 1;
						break;
					case DeviceMapTypes.Virtual:
						comboBox_maptype.SelectedIndex = 2;
						break;
					case DeviceMapTypes.None:
					case DeviceMapTypes.CAN:
					default:
						comboBox_maptype.SelectedIndex = 0;
						break;
				}

				switch (_IOMapItem.IOType)
				{
					case DeviceIOTypes.Digital:
						comboBox_axistype.SelectedIndex = 0;
						break;
					case DeviceIOTypes.Analog:
						comboBox_axistype.SelectedIndex = 1;
						break;
					default:
						comboBox_axistype.SelectedIndex = 0;
						break;
				}
			}

			// Called explicitly so the panels and the auto-add controls match the final selection
			// once loading is done.
			MapTypeChanged();
		}

		/// <summary>
		/// Does nothing without a slave. Otherwise it walks every variable of the slave and creates
		/// a new item through AddSingleInputOutputIOMap for each variable whose direction matches
		/// the collection. Every item goes to the same _InsertIndex, so with list-style Insert
		/// semantics, variables A then B inserted at 3 end up with B at 3 and A at 4.
		/// </summary>
		private void AutoAddInputOutputIOMap()
		{
			if (_MapSlave == null)
				return;

			EcSlaveCfgVariables mapVariablesData = _MapSlave.VariablesData;
			IEnumerable<EcSlaveCfgVariables.Variable> mapVariables = mapVariablesData.Variables;

			foreach (EcSlaveCfgVariables.Variable mapVariable in mapVariables)
			{
				// Input collections take only input variables, and output collections take only
				// non-input ones.
				if ((_IOMap.IOMapType == EtherCATDeviceIOMapTypes.In) &&
					mapVariable.IsInput)
				{
					// For FM0200 slaves only the channel bits of the four listed module types are
					// mapped. Every other slave type maps each variable that passes the direction
					// check.
					if (_MapSlave.Type.Equals("FM0200"))
					{
						String Channel = "";
						String name = mapVariable.Pdo.Name;
						int lPos = name.IndexOf('(');
						int rPos = name.IndexOf(')');
						// Takes the text between the first '(' and the first ')' of the PDO name,
						// e.g. "Out (FM2118)" gives "FM2118"; a PDO name without both brackets in
						// that order gives an empty string.
						String FM0200_Device = (lPos >= 0 && rPos > lPos) ? name.Substring(lPos + 1, rPos - lPos - 1) : "";
						if (FM0200_Device.CompareTo("FM2118") == 0 ||
							FM0200_Device.CompareTo("FM2108") == 0 ||
							FM0200_Device.CompareTo("FM1118") == 0 ||
							FM0200_Device.CompareTo("FM1108") == 0)
						{
							// The PDO must have at least 8 entries, and the variable must be at
							// most 1 in size with a subindex of at most 8.
							if (mapVariable.Pdo.PdoEntries.Count >= 8 &&
								mapVariable.Size <= 1u &&
								mapVariable.PdoEntry.Subindex <= 8u)
							{
								// The name must be longer than 7 characters and begin with
								// "Channel", so "Channel 3" passes and a bare "Channel" does not.
								if (mapVariable.Name.Length > 7)
								{
									Channel = mapVariable.Name.Substring(0, 7);
									if (Channel.CompareTo("Channel") == 0)
									{
										AddSingleInputOutputIOMap(mapVariable);
									}
								}
							}
						}
					}
					else
					{
						AddSingleInputOutputIOMap(mapVariable);
					}
				}
				else if ((_IOMap.IOMapType == EtherCATDeviceIOMapTypes.Out) &&
					!mapVariable.IsInput)
				{
					if (_MapSlave.Type.Equals("FM0200"))
					{
						String Channel = "";
						String name = mapVariable.Pdo.Name;
						int lPos = name.IndexOf('(');
						int rPos = name.IndexOf(')');
						String FM0200_Device = (lPos >= 0 && rPos > lPos) ? name.Substring(lPos + 1, rPos - lPos - 1) : "";
						if (FM0200_Device.CompareTo("FM2118") == 0 ||
							FM0200_Device.CompareTo("FM2108") == 0 ||
							FM0200_Device.CompareTo("FM1118") == 0 ||
							FM0200_Device.CompareTo("FM1108") == 0)
						{
							if (mapVariable.Pdo.PdoEntries.Count >= 8 &&
								mapVariable.Size <= 1u &&
								mapVariable.PdoEntry.Subindex <= 8u)
							{
								if (mapVariable.Name.Length > 7)
								{
									Channel = mapVariable.Name.Substring(0, 7);
									if (Channel.CompareTo("Channel") == 0)
									{
										AddSingleInputOutputIOMap(mapVariable);
									}
								}
							}
						}
					}
					else
					{
						AddSingleInputOutputIOMap(mapVariable);
					}
				}
			}
		}


		/// <summary>
		/// Always creates and places a fresh item, replacing _IOMapItem. Index 0 sets only the None
		/// type. Index 1 binds the slave and the given variable and takes IONum from the variable's
		/// own size, not from the spinner, which auto-add mode disables.
		/// </summary>
		private void AddSingleInputOutputIOMap(EcSlaveCfgVariables.Variable mapVariable)
		{
			_IOMapItem = _IOMap.NewItem() as EtherCATDeviceIOMap;
			if (_InsertIndex >= 0)
				_IOMap.Insert(_InsertIndex, _IOMapItem);
			else
				_IOMap.Add(_IOMapItem);

			switch (comboBox_maptype.SelectedIndex)
			{
				case 0:
					_IOMapItem.MapType = DeviceMapTypes.None;
					break;
				case 1:
					_IOMapItem.MapType = DeviceMapTypes.EtherCAT;
					_IOMapItem.Slave = _MapSlave;
					_IOMapItem.Variable = mapVariable;
					_IOMapItem.IONum = Convert.ToInt32(mapVariable.Size);
					switch (comboBox_axistype.SelectedIndex)
					{
						case 0:
							_IOMapItem.IOType = DeviceIOTypes.Digital;
							break;

						case 1:
							_IOMapItem.IOType = DeviceIOTypes.Analog;
							break;
					}
					break;
			}
		}

		private void button_ok_Click(object sender, EventArgs e)
		{
			// The virtual path does not use the slave and always creates a new item, taking its
			// count from the spinner.
			if (comboBox_maptype.SelectedIndex == 2)
			{
				_IOMapItem = _IOMap.NewItem() as EtherCATDeviceIOMap;
				if (_InsertIndex >= 0)
					_IOMap.Insert(_InsertIndex, _IOMapItem);
				else
					_IOMap.Add(_IOMapItem);

				_IOMapItem.MapType = DeviceMapTypes.Virtual;
				_IOMapItem.Slave = null;
				_IOMapItem.SubAddress = 0;
				_IOMapItem.IONum = (int)numericUpDown_io_num.Value;

				DialogResult = DialogResult.OK;
				Close();
				return;
			}

			// Without a selected slave the handler returns, so the dialog stays open and nothing
			// is written.
			if (_MapSlave == null)
				return;

			if (checkBox_AutoAddIo.Checked == true)//当checkbox被选中（默认选中），则不需要手动选中，直接自动添加所有变量映射
			{
				AutoAddInputOutputIOMap();

				DialogResult = DialogResult.OK;
				Close();
			}
			else//如果checkbox未选中，则按照手动添加一个选中一个变量过程
			{
				// In edit mode the existing item is updated in place; otherwise a new one is
				// created and placed first.
				if (_IOMapItem == null)
				{
					_IOMapItem = _IOMap.NewItem() as EtherCATDeviceIOMap;
					if (_InsertIndex >= 0)
						_IOMap.Insert(_InsertIndex, _IOMapItem);
					else
						_IOMap.Add(_IOMapItem);
				}

				// Index 0 changes only the type, leaving any slave and variable already on the
				// item as they were.
				switch (comboBox_maptype.SelectedIndex)
				{
					case 0:
						_IOMapItem.MapType = DeviceMapTypes.None;
						break;
					case 1:
						_IOMapItem.MapType = DeviceMapTypes.EtherCAT;
						_IOMapItem.Slave = _MapSlave;
						_IOMapItem.Variable = _MapVariable;
						_IOMapItem.IONum = (int)numericUpDown_io_num.Value;
						switch (comboBox_axistype.SelectedIndex)
						{
							case 0:
								_IOMapItem.IOType = DeviceIOTypes.Digital;
								break;

							case 1:
								_IOMapItem.IOType = DeviceIOTypes.Analog;
								break;
						}

						break;

				}

				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void button_cancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Index 0 disables both panels, index 1 enables both, and index 2 hides the slave and
		/// variable panel. The checks after refreshAutoAddIoBtn must come last because that call
		/// may disable the spinner, and virtual mode needs it enabled.
		/// </summary>
		private void MapTypeChanged()
		{
			panel1.Visible = true;
			panel2.Visible = true;
			switch (comboBox_maptype.SelectedIndex)
			{
				case 0:
					panel1.Enabled = false;
					panel2.Enabled = false;
					break;
				case 1:
					panel1.Enabled = true;
					panel2.Enabled = true;
					break;
				case 2:
					panel1.Enabled = false;
					panel2.Enabled = true;

					panel1.Visible = false;
					break;
			}

			refreshAutoAddIoBtn();

			if (comboBox_maptype.SelectedIndex == 2)
			{
				numericUpDown_io_num.Enabled = true;
			}
		}

		private void comboBox_maptype_SelectedIndexChanged(object sender, EventArgs e)
		{
			MapTypeChanged();
		}

		/// <summary>
		/// Cancelling leaves the current slave unchanged, while OK with no slave clears both the
		/// slave and its text.
		/// </summary>
		private void button_select_Click(object sender, EventArgs e)
		{
			DeviceMapSelectSlaveForm dlg = new DeviceMapSelectSlaveForm(_Context);

			dlg.Slave = _MapSlave;

			DialogResult dr = dlg.ShowDialog();
			if (dr == DialogResult.OK)
			{
				EcSlave slave = dlg.Slave;
				if (slave != null)
				{
					_MapSlave = slave;
					textBox_slave.Text = string.Format("[{0}] {1}", _MapSlave.Address, _MapSlave.Name);
				}
				else
				{
					_MapSlave = null;
					textBox_slave.Text = "";
				}
			}
		}

		/// <summary>
		/// A slave must be chosen first. The dialog is limited to the collection's direction, and a
		/// picked variable copies its size into the spinner, while OK with no variable resets it to
		/// 0.
		/// </summary>
		private void button_var_Click(object sender, EventArgs e)
		{
			if (_MapSlave == null)
			{
				FormHelper.ShowErrorMessage("请先选择映射从站!");
				return;
			}

			DeviceMapSelectVariableForm dlg = new DeviceMapSelectVariableForm();

			dlg.Slave = _MapSlave;
			dlg.Variable = _MapVariable;

			if (_IOMap.IOMapType == EtherCATDeviceIOMapTypes.In)
			{
				dlg.VarType = DeviceMapSelectVariableForm.VarTypes.In;
			}
			else if (_IOMap.IOMapType == EtherCATDeviceIOMapTypes.Out)
			{
				dlg.VarType = DeviceMapSelectVariableForm.VarTypes.Out;
			}

			DialogResult dr = dlg.ShowDialog();
			if (dr == DialogResult.OK)
			{
				EcSlaveCfgVariables.Variable variable = dlg.Variable;
				if (variable != null)
				{
					_MapVariable = variable;
					textBox_var.Text = string.Format("{0}", _MapVariable.Name);
					numericUpDown_io_num.Value = variable.Size;
				}
				else
				{
					_MapVariable = null;
					textBox_var.Text = "";
					numericUpDown_io_num.Value = 0;
				}
			}
		}

		private void checkBox_AutoAddIo_CheckedChanged(object sender, EventArgs e)
		{
			refreshAutoAddIoBtn();
		}

		/// <summary>
		/// 刷新button状态：当checkbox为选中状态时，手动选中设备变量button不可选中
		/// </summary>
		private void refreshAutoAddIoBtn()
		{
			// With auto-add on, the variable button and spinner are disabled because each item
			// takes its size from its own variable.
			if (checkBox_AutoAddIo.Checked == true)//checkbox被选中时，选中设备变量button无效
			{
				button_var.Enabled = false;
				numericUpDown_io_num.Enabled = false;
			}
			else//checkbox未被选中时，选中设备变量button有效
			{
				button_var.Enabled = true;
				numericUpDown_io_num.Enabled = true;
			}
		}

		private void comboBox_maptype_DropDownStyleChanged(object sender, EventArgs e)
		{
			if (comboBox_axistype.SelectedIndex == 0)//Digital
			{

			}
			else if (comboBox_axistype.SelectedIndex == 1)//Analog
			{

			}
		}
	}
}
