/*
 * Paints each cell of the grouped list. The cell indents by the row's level, draws a box glyph
 * when the row has children, then an optional image from the row's "Image" column, then the text.
 * A left click anywhere in the cell calls the view's Toggle, which decides whether anything
 * changes.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// The group cell of GroupListView: indent by group level, +/- glyph for rows with children,
    /// the row's "Image" (when the table has one), then the text; a click toggles the group.
    /// </summary>
    public class GroupListViewCell : DataGridViewTextBoxCell
    {
        private const int Indent = 16;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            GroupListView view = this.DataGridView as GroupListView;
            bool selected = (cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected;
            // The whole cell is filled by hand, so cellStyle colours are not used.
            using (SolidBrush back = new SolidBrush(selected ? Color.SkyBlue : this.DataGridView.BackgroundColor))
            {
                graphics.FillRectangle(back, cellBounds);
            }
            int x = cellBounds.Left + 2;
            int midY = cellBounds.Top + cellBounds.Height / 2;
            if (view != null)
            {
                // Each level indents 16 pixels. For example, level 2 text starts 2 + 32 pixels
                // from the left edge.
                x += view.GetLevel(rowIndex) * Indent;
                if (view.HasChildren(rowIndex))
                {
                    Rectangle box = new Rectangle(x + 3, midY - 4, 8, 8);
                    graphics.FillRectangle(Brushes.White, box);
                    graphics.DrawRectangle(Pens.Gray, box);
                    graphics.DrawLine(Pens.Black, box.Left + 2, midY, box.Right - 2, midY);
                    // The horizontal bar is always drawn, and a collapsed row adds a vertical bar,
                    // so "+" means collapsed and "-" means expanded.
                    if (view.IsCollapsed(rowIndex))
                        graphics.DrawLine(Pens.Black, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                }
                // The glyph slot is reserved even for leaves, so their text lines up with the text
                // of their siblings.
                x += Indent;
                DataRow row = view.GetDataRow(rowIndex);
                Image img = row != null && row.Table.Columns.Contains("Image") ? row["Image"] as Image : null;
                if (img != null)
                {
                    // The image height is at most 16 and keeps the aspect ratio. For example, a
                    // 32x16 image in a 22-pixel cell is drawn 32x16. The Max(1, ...) avoids
                    // dividing by zero when an image has zero height.
                    int h = System.Math.Min(16, cellBounds.Height - 2);
                    graphics.DrawImage(img, x, midY - h / 2, h * img.Width / System.Math.Max(1, img.Height), h);
                    x += h * img.Width / System.Math.Max(1, img.Height) + 3;
                }
            }
            string text = value == null ? "" : value.ToString();
            if (text.Length > 0)
            {
                SizeF size = graphics.MeasureString(text, this.DataGridView.Font);
                using (SolidBrush fore = new SolidBrush(selected ? Color.White : Color.Black))
                {
                    graphics.DrawString(text, this.DataGridView.Font, fore, x, midY - size.Height / 2);
                }
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
            GroupListView view = this.DataGridView as GroupListView;
            if (view != null && e.Button == MouseButtons.Left)
                view.Toggle(e.RowIndex);
        }
    }
}
