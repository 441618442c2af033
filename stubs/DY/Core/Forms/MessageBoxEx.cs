// Stands in for the DY framework's message box helpers: plain MessageBox.Show calls.
using System.Windows.Forms;

namespace DY.Core.Forms
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class MessageBoxEx
    {
        public static void ShowErrorMessage(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowSystemMessage(string msg)
        {
            MessageBox.Show(msg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 是/否询问, 选"是"时返回 true
        /// </summary>
        public static bool ShowSystemQuestion(string msg)
        {
            return MessageBox.Show(msg, "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
