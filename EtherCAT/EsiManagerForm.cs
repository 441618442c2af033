/*
 * Manages the XML files in the EtherCAT\ESI folder of the install directory and shows the
 * catalogue read from them through EsiGroupListView, using the context's AppInstance. Import
 * copies the picked files into the folder and delete removes the selected file. Both then call
 * RebuildCache, which deletes the cache through EtherCATContext.DeleteEsiCache, reloads the
 * EsiManager cache for the ENI file's language tag and relists. ListDevice runs at Load and at the
 * end of every rebuild. label_count shows progress text during import and rebuild, and ListDevice
 * puts the file and device counts back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DY.Core.Forms;
using EcCore;
using Evmenex.DMC.IDE.EtherCAT.Controls;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// The ESI manager dialog: lists the ESI catalogue, imports and deletes the files of the
    /// EtherCAT\ESI folder and rebuilds the catalogue cache from that folder.
    /// </summary>
    public class EsiManagerForm : Form
    {
        /// <summary>
        /// Supplies the AppInstance that is listed and whose EsiManager is reloaded; the
        /// constructor and every method use it without a null check.
        /// </summary>
        private EtherCATContext _Context = null;
        private EsiGroupListView esiGroupListView1 = new EsiGroupListView();
        private Label label_count = new Label();

        public EsiManagerForm(EtherCATContext context)
        {
            _Context = context;
            Text = "ESI管理";
            ClientSize = new Size(600, 470);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            // The name column takes whatever width is left, and the description column stays at
            // 200 px.
            esiGroupListView1.Columns.Add(new GroupListViewColumn { DataPropertyName = "Name", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            esiGroupListView1.Columns.Add(new GroupListViewTextColumn { DataPropertyName = "Description", Width = 200 });
            esiGroupListView1.SetBounds(10, 10, 580, 410);
            esiGroupListView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(esiGroupListView1);
            label_count.SetBounds(10, 437, 250, 20);
            label_count.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Controls.Add(label_count);
            // The buttons sit at x 270, 350, 430 and 510. Each is 75 wide, so they are spaced 80
            // px apart in one bottom row.
            AddButton("导入", 270, button_import_Click);
            AddButton("删除", 350, button_delete_Click);
            AddButton("重建缓存", 430, (s, e) => RebuildCache());
            AddButton("关闭", 510, (s, e) => Close());
            // Listing waits for Load, so the catalogue is read when the dialog is shown, not when
            // it is constructed.
            Load += (s, e) => ListDevice();
        }

        /// <summary>
        /// Buttons are 75x23 at y 433 and anchored bottom-right, so the row follows the lower-right
        /// corner when the dialog is resized.
        /// </summary>
        private void AddButton(string text, int x, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, 433, 75, 23);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button.Click += click;
            Controls.Add(button);
        }

        /// <summary>
        /// Folder the catalogue reads, as the context gives it to the engine.
        /// </summary>
        public static string EsiPath
        {
            // The result ends in a backslash, so callers append a bare file name, as in EsiPath +
            // name.
            get { return EcDefaultFileIo.GetInstallDir() + "EtherCAT\\ESI\\"; }
        }

        public void ListDevice()
        {
            // The AppInstance is set again on every call, before listing, so the list follows the
            // context's current instance.
            esiGroupListView1.AppInstance = _Context.AppInstance;
            esiGroupListView1.ListDevice();
            // The counts are read after ListDevice, so they describe the list just built.
            label_count.Text = string.Format(AppGlobal.GetTransText("ESI文件数:{0} 设备数量:{1}"), esiGroupListView1.EsiNum, esiGroupListView1.DevNum);
        }

        private void button_import_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "ESI (*.xml)|*.xml";
                dlg.Multiselect = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    ImportEsiFiles(dlg.FileNames);
            }
        }

        /// <summary>
        /// Copies the files into the ESI folder, asking before replacing a file of the same name,
        /// then rebuilds the cache.
        /// </summary>
        public void ImportEsiFiles(string[] files)
        {
            // Creates the folder if it is missing so File.Copy has a destination; an existing
            // folder is left as it is.
            Directory.CreateDirectory(EsiPath);
            for (int i = 0; i < files.Length; i++)
            {
                string name = Path.GetFileName(files[i]);
                label_count.Text = string.Format(AppGlobal.GetTransText("正在处理文件{0}/{1} {2}"), i + 1, files.Length, name);
                // Refresh repaints the label at once, because the copy loop runs on the UI thread
                // and gives no chance to repaint in between.
                label_count.Refresh();
                // Answering no skips only this file, and the remaining files are still copied.
                if (File.Exists(EsiPath + name) && !MessageBoxEx.ShowSystemQuestion(string.Format(AppGlobal.GetTransText("存在ESI文件{0},是否替换?"), name)))
                    continue;
                // Overwrite is allowed because the file is either new or its replacement was just
                // confirmed.
                File.Copy(files[i], EsiPath + name, true);
            }
            // The rebuild runs once after the loop, even when every file was skipped or the array
            // was empty.
            RebuildCache();
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            EcEniEngine.EcEsiManager.EsiFile file = esiGroupListView1.GetSelectedFile();
            // With no selection GetSelectedFile gives null, and nothing is asked or deleted.
            if (file != null && MessageBoxEx.ShowSystemQuestion(string.Format(AppGlobal.GetTransText("是否删除选择的ESI文件{0}?"), file.FileName)))
                DeleteEsiFile(file.FileName);
        }

        public void DeleteEsiFile(string fileName)
        {
            // The name is taken relative to EsiPath; File.Delete raises no error when the file
            // does not exist.
            File.Delete(EsiPath + fileName);
            RebuildCache();
        }

        /// <summary>
        /// Deletes the cache file and reads the ESI folder again.
        /// </summary>
        public void RebuildCache()
        {
            label_count.Text = AppGlobal.GetTransText("正在重新生成ESI缓存文件...");
            label_count.Refresh();
            Cursor = Cursors.WaitCursor;
            // The cache file is removed before LoadCache runs, so the following load does not
            // start from the old cache.
            EtherCATContext.DeleteEsiCache();
            _Context.AppInstance.EsiManager.LoadCache(_Context.AppInstance.EniFile.LanguageTag, false);
            Cursor = Cursors.Default;
            // Relisting also replaces the "regenerating" text in label_count with the new counts.
            ListDevice();
        }
    }
}
