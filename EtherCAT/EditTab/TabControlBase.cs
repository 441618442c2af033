/*
 * A base user control for edit tabs that holds a reference to an EtherCAT tree view, which callers
 * inject and derived tabs read back.
 */
using System.Windows.Forms;

using EcEniEngine;

using System.Drawing.Design;


namespace Evmenex.DMC.IDE.EtherCAT.EditTab
{
    public class TabControlBase : UserControl
    {
        private EtherCATTreeView _Explorer = null;

        public EtherCATTreeView Explorer
        {
            get { return _Explorer; }
        }

        /// <summary>
        /// Virtual so that derived tabs can react when the tree view is assigned; Explorer stays
        /// null until this is called.
        /// </summary>
        internal virtual void SetExplorer(EtherCATTreeView exp)
        {
            _Explorer = exp;
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TabControlBase
            // 
            this.Name = "TabControlBase";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
