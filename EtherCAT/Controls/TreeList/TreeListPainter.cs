/*
 * Holds one static pen, taken from SystemPens.Control, that tree list drawing code reads to draw
 * grid lines.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
    class TreeListPainter
    {
        static private Pen m_gridLinePen = SystemPens.Control;
        static public Pen GridLinePen { get { return m_gridLinePen; } }
    }
}
