/*
 * A drop-down combo box lists the names of Color's public static properties, except Transparent,
 * and draws each row as a small color swatch beside its name. The constructor fills the list by
 * reflection and selects the first entry. OnSelectedIndexChanged turns the chosen name back into a
 * Color for SelectedColor, and OnDrawItem paints each row from its own item text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Evmenex.DMC.IDE.Forms.Controls
{
    /// <summary>
    /// 颜色组合框控件
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        /// <summary>
        /// AliceBlue is only the value before the first selection change stores a color.
        /// </summary>
        private Color _SelectedColor = Color.AliceBlue;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ColorComboBox()
        {
            //设置属性
            this.DrawMode = DrawMode.OwnerDrawFixed;
            // Owner drawing sends every row through OnDrawItem. DropDownList limits the text to
            // listed names, so Color.FromName gets one of them.
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            //获得Color内部所有的颜色静态属性
            Type tp = typeof(System.Drawing.Color);
            // DeclaredOnly leaves out inherited static members, so only the named color properties
            // remain.
            PropertyInfo[] pList = tp.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static);

            //添加颜色名字到Combox中
            this.Items.Clear();
            foreach (PropertyInfo pInfo in pList)
            {
                if (pInfo.Name.Equals("Transparent")) continue;
                this.Items.Add(pInfo.Name);
            }

            //设置选择颜色
            this.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取选中的颜色
        /// </summary>
        public Color SelectedColor
        {
            get { return _SelectedColor; }
        }

        /// <summary>
        /// 绘制项目
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            //判断索引值
            if (e.Index < 0) return;

            //变量定义
            Color backColor = Color.White;
            Color foreColor = Color.Black;

            //获得画刷
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                backColor = Color.DodgerBlue;
                foreColor = Color.White;
            }

            //绘制背景
            Brush backBrush = new SolidBrush(backColor);
            // The whole row is filled first, so an earlier highlight is cleared before the swatch
            // and text are drawn.
            e.Graphics.FillRectangle(backBrush, e.Bounds);

            //获得文本内容
            string name = this.Items[e.Index].ToString();

            //获得颜色画刷
            Color cr = Color.FromName(name);
            Brush crBrush = new SolidBrush(cr);

            //获得颜色矩形
            Rectangle crRect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - 8) / 2 - 1, 16, 8);

            //绘制颜色矩形
            e.Graphics.DrawRectangle(new Pen(Color.Black), crRect);
            // The fill starts one pixel inside the outline. In a row 16 high at (0, 0), the box is
            // at (2, 3) and the fill is 15x7 at (3, 4).
            e.Graphics.FillRectangle(crBrush, crRect.X + 1, crRect.Y + 1, crRect.Width - 1, crRect.Height - 1);

            //绘制文本
            Brush moreBrush = new SolidBrush(foreColor);
            // The text starts at X+20, just past the 16-pixel swatch.
            e.Graphics.DrawString(name, e.Font, moreBrush, new Point(e.Bounds.X + 20, e.Bounds.Y + (e.Bounds.Height - e.Font.Height) / 2 + 1));
            moreBrush.Dispose();

            //调用基类
            base.OnDrawItem(e);
        }

        /// <summary>
        /// 选中改变
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // The selected name is resolved back to a Color, so SelectedColor follows the list.
            _SelectedColor = Color.FromName(this.SelectedItem.ToString());

            //调用基类
            base.OnSelectedIndexChanged(e);
        }
    }
}
