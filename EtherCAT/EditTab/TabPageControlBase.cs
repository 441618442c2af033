/*
 * Base user control for the editor pages; it keeps the explorer tree view passed to SetExplorer
 * and exposes it read-only as Explorer.
 */
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab
{
    public class TabPageControlBase : UserControl
    {
        EtherCATTreeView _Explorer = null;

        public EtherCATTreeView Explorer { get { return _Explorer; } }

        /// <summary>
        /// 初始化中保存工程管理组件.
        /// </summary>
        /// <param name="exp">工程管理组件</param>
        virtual internal void SetExplorer(EtherCATTreeView exp)
        {
            _Explorer = exp;
        }
    }
}
