/*
 * Paints row-header cells and the line under each row, using the same flat-button fallback, themed
 * Header.Item elements and TreeListPainter grid pen as the column header painter.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
	public class RowPainter
	{
		#region 公开接口

        //绘制行头
        public void DrawHeader(Graphics dc, Rectangle r, bool isHot)
        {
            // Without visual styles, a flat button stands in for the themed header.
            if (!Application.RenderWithVisualStyles)
                ControlPaint.DrawButton(dc, r, ButtonState.Flat);
            else
            {
                VisualStyleElement elem = VisualStyleElement.Header.Item.Normal;
                if (isHot)
                    elem = VisualStyleElement.Header.Item.Hot;
                // If the theme lacks the element, nothing is drawn for the row header.
                if (VisualStyleRenderer.IsElementDefined(elem))
                {
                    VisualStyleRenderer vsr = new VisualStyleRenderer(elem);
                    vsr.DrawBackground(dc, r);
                }
            }
        }

        //绘制水平表格线
        public void DrawHorizontalGridLine(Graphics dc, Rectangle r)
        {
            //下
            dc.DrawLine(TreeListPainter.GridLinePen, r.Left, r.Bottom, r.Right, r.Bottom);
        }

        #endregion
    }
}
