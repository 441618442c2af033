using WeifenLuo.WinFormsUI.Docking;

namespace Evmenex.DMC.IDE.Util
{
    /// <summary>
    /// IDoument操作MDI主框架接口
    /// </summary> 
    public interface IMainForm
    {
        /// <summary>
        /// MDI主框架中显示Docunment窗口
        /// </summary>
        /// <param name="form"></param>
        void ShowDocumentForm(DockContent form);

        /// <summary>
        /// MDI主框架中显示ToolForm窗口
        /// </summary>
        /// <param name="form"></param>
        void ShowBottomForm(DockContent form);

        /// <summary>
        /// 返回IDE主窗体的停靠panel
        /// </summary>
        /// <returns></returns>
        DockPanel GetDockPanel();

        /// <summary>
        /// 显示进度窗体属性栏栏位
        /// </summary>
        void ProgressBegin();
        
        /// <summary>
        /// 隐藏进度窗体属性栏位
        /// </summary>
        void ProgressEnd();

        /// <summary>
        /// 移动进度显示值
        /// </summary>
        /// <param name="progress"></param>
        void ProgressSet(double progress);

        /// <summary>
        /// 执行温复位
        /// </summary>
        /// <param name="motion">轴</param>
        void WarmReset(IMotion motion);

        /// <summary>
        /// 执行冷复位
        /// </summary>
        /// <param name="motion">轴</param>
        void ColdReset(IMotion motion);

        /// <summary>
        /// 执行原点复位
        /// </summary>
        void OriginalReset(IMotion motion);

        /// <summary>
        /// 刷新控制卡
        /// </summary>
        void RefreshCards();
    }
}
