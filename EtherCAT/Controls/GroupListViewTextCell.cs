/*
 * Draws a DataGridView text cell itself instead of using the base rendering. It fills the whole
 * cell with the grid's background colour, or sky blue with white text when the cell is selected.
 * The value's text is drawn left-aligned, three pixels from the left edge, vertically centred in
 * the grid font.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    public class GroupListViewTextCell : DataGridViewTextBoxCell
    {
        public GroupListViewTextCell()
        {

        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            Color textColor = Color.Black;
            Color backgroundColor = this.DataGridView.BackgroundColor;
            // Selected is one flag within cellState, so the mask test still succeeds when other
            // flags such as Visible are set at the same time.
            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                backgroundColor = Color.SkyBlue;
                textColor = Color.White;
            }
            SolidBrush backgroundBrush = new SolidBrush(backgroundColor);
            Rectangle fillRectangle = new Rectangle(cellBounds.Left, cellBounds.Top, cellBounds.Width, cellBounds.Height);
            graphics.FillRectangle(backgroundBrush, fillRectangle);

            string text = "";
            if (value != null)
            {
                text = value.ToString();
            }

            // Null values and values whose ToString is empty get only the background fill.
            if(!String.IsNullOrEmpty(text))
            {
                SizeF textSize = graphics.MeasureString(text, this.DataGridView.Font);//DataGridView.Font为与之匹配的一个字体对象 
                int x = cellBounds.Left + 3;
                int y = cellBounds.Top;
                // Example: a 24-pixel-high cell with text measuring 15.6 pixels gives (24 - 15) /
                // 2 = 4, so the text starts 4 pixels below the top. The cast truncates the height
                // before the subtraction.
                y += ((cellBounds.Height - (int)textSize.Height) / 2);//文本垂直显示位置

                graphics.DrawString(text, this.DataGridView.Font, new SolidBrush(textColor), new PointF(x, y));
            }
        }
    }
}
