/*
 * Shows the context's output as a tab document. The constructor subscribes to MessageOutput and
 * ErrorOutput, and OnFormClosed unsubscribes. Each event's OutputEventArgs.Message is appended to
 * a read-only text box, and error text gets a prefix. Append moves the call onto the UI thread
 * when needed and drops text once the form is disposed.
 */
using System;
using System.Windows.Forms;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// The EtherCAT debug window: a document showing the context's message and error output.
    /// </summary>
    public class EtherCATDebugForm : TabForm
    {
        private EtherCATContext _Context;
        private TextBox _Output = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public EtherCATDebugForm(EtherCATContext context)
        {
            _Context = context;
            // The title carries the motion's name when the context has one.
            TabText = Text = context.Motion != null ? string.Format("EtherCAT调试 {0}", context.Motion.Name) : "EtherCAT调试";
            Controls.Add(_Output);
            _Context.MessageOutput += Context_MessageOutput;
            _Context.ErrorOutput += Context_ErrorOutput;
            // Hides the close-all item so that the menu offers only closing this document.
            关闭所有ToolStripMenuItem.Visible = false;
        }

        private void Context_MessageOutput(object sender, EventArgs e)
        {
            Append((e as EtherCATContext.OutputEventArgs).Message);
        }

        private void Context_ErrorOutput(object sender, EventArgs e)
        {
            Append("错误: " + (e as EtherCATContext.OutputEventArgs).Message);
        }

        private void Append(string msg)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // BeginInvoke queues the call without blocking the thread that raised the event.
                // The queued call then takes the UI-thread path.
                BeginInvoke((MethodInvoker)(() => Append(msg)));
                return;
            }
            // Adds a line break only when one is missing; for example, "a" becomes "a" plus a
            // newline, and "b\n" is appended unchanged.
            _Output.AppendText(msg.EndsWith("\n") ? msg : msg + Environment.NewLine);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unsubscribing stops the context from keeping this closed form referenced and calling
            // into it.
            _Context.MessageOutput -= Context_MessageOutput;
            _Context.ErrorOutput -= Context_ErrorOutput;
            base.OnFormClosed(e);
        }

        public override void toolStripMenuItem_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
