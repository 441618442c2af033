/*
 * Paints the header strip of the tree list: the blank area beside the columns, each column's
 * header cell with its caption, and vertical grid lines at the right edge of every visible column.
 * Each cell method draws a flat button when visual styles are off, and otherwise the themed header
 * item, drawing nothing when that element is not defined. The methods are virtual, so a derived
 * painter can replace any single part.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
	public class ColumnHeaderPainter
    {
        #region 公开接口

        //绘制列头空白处
        public virtual void DrawHeaderFiller(Graphics dc, Rectangle r)
        {
            // Without visual styles the filler is a flat button, so it looks like the header cells
            // drawn by DrawHeader in the same mode.
            if (!Application.RenderWithVisualStyles)
                ControlPaint.DrawButton(dc, r, ButtonState.Flat);
            else
            {
                VisualStyleElement elem = VisualStyleElement.Header.Item.Normal;
                if (VisualStyleRenderer.IsElementDefined(elem))
                {
                    VisualStyleRenderer vsr = new VisualStyleRenderer(elem);
                    vsr.DrawBackground(dc, r);
                }
            }
        }

        //绘制列头
        public virtual void DrawHeader(Graphics dc, Rectangle cellRect, TreeListColumn column,
            TreeList.TextFormatting format, bool isHot)
        {
            if (!Application.RenderWithVisualStyles)
                ControlPaint.DrawButton(dc, cellRect, ButtonState.Flat);
            else
            {
                VisualStyleElement elem = VisualStyleElement.Header.Item.Normal;
                // The Hot element gives the hover look; otherwise the Normal element is used, as
                // in DrawHeaderFiller.
                if (isHot)
                    elem = VisualStyleElement.Header.Item.Hot;
                if (VisualStyleRenderer.IsElementDefined(elem))
                {
                    VisualStyleRenderer vsr = new VisualStyleRenderer(elem);
                    vsr.DrawBackground(dc, cellRect);

                    // A Transparent back colour skips the fill, so the themed background stays
                    // visible under the caption.
                    if (format.BackColor != Color.Transparent)
                    {
                        SolidBrush br = new SolidBrush(format.BackColor);
                        dc.FillRectangle(br, cellRect);
                        br.Dispose();
                    }

                    // Padding shrinks the rectangle before the text is placed, so the caption
                    // never touches the cell border.
                    cellRect = Util.AdjustRectangle(cellRect, format.Padding);
                    Color fc = format.ForeColor;
                    // EndEllipsis cuts a caption too wide for the padded cell and ends it with an
                    // ellipsis; the column's own alignment flags are added on top.
                    TextFormatFlags flgs = TextFormatFlags.EndEllipsis;
                    flgs |= format.GetFormattingFlags();
                    TextRenderer.DrawText(dc, column.Caption, column.Font, cellRect, fc, flgs);
                }
            }
        }

        //绘制竖直方向表格线
        public virtual void DrawVerticalGridLines(TreeListColumnCollection columns, Graphics dc,
            Rectangle r, int hScrollOffset)
        {
            TreeListColumn c;
            int x;
            TreeListColumn[] v = columns.VisibleColumns;
            for (int i = 0; i < v.Length; i++)
            {
                c = v[i];
                // The right edge is moved into view coordinates, e.g. Right 250 with offset 300
                // gives -50, so that column's line is skipped.
                x = c.CalculatedRect.Right - hScrollOffset;
                if (x < 0) //列在显示范围左边（仅当pinLeftColumns为false）
                    continue;

                dc.DrawLine(TreeListPainter.GridLinePen, x, r.Top, x, r.Bottom);
            }
        }
        #endregion
    }
}
