using System.Drawing;
using System.Windows.Forms;

using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Forms
{
    partial class MotionTabForm
    {
        private void InitializeComponent()
        {
            SuspendLayout();
            ClientSize = new System.Drawing.Size(804, 442);
            Name = "MotionTabForm";

            ResumeLayout(false);
        }
    }
}
