// Stands in for the DY framework's wait dialog: modal box shown while work runs on a pool thread.
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace DY.Core.Forms
{
    /// <summary>
    /// 等待窗口
    /// </summary>
    public class WaitForm : Form
    {
        private bool _Done = false;

        private WaitForm(string text)
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = text;
            Controls.Add(label);
            ClientSize = new Size(320, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "请等待";
        }

        /// <summary>
        /// 在线程池中执行 work (参数为本等待窗口), 执行期间模态显示等待窗口; work 的异常在返回前重新抛出
        /// </summary>
        public static void Wait(string text, Action<object> work)
        {
            ExceptionDispatchInfo error = null;
            using (WaitForm form = new WaitForm(text))
            {
                form.Shown += (s, e) => ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        work(form);
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    form.BeginInvoke((MethodInvoker)(() =>
                    {
                        form._Done = true;
                        form.Close();
                    }));
                });
                form.ShowDialog();
            }
            if (error != null)
            {
                error.Throw();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 任务完成前不允许关闭
            if (!_Done)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }
}
