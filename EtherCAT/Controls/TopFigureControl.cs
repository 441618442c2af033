/*
 * Draws a snake-shaped topology picture into an off-screen bitmap shown by the picture box, and
 * turns mouse clicks and hovers on that picture back into the root or node under the pointer.
 * Callers fill NodeRoot and its Nodes, then call RefreshUI; resizing the picture box redraws on
 * its own. Draw and HitTest share the same hard-coded grid (origin 25,82, 48-pixel icons, 20-pixel
 * spacing), so they agree on positions only while those constants match. Mouse moves feed both the
 * click position and a debounced hover that sets the cursor and tooltip.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    public partial class TopFigureControl : UserControl
    {
        #region TopRoot
        /// <summary>
        /// The single root drawn above the node rows; HitTest returns this instance when the
        /// pointer is over the root icon area.
        /// </summary>
        public class TopRoot
        {
            public Image Image
            {
                get { return _Image; }
                set { _Image = value; }
            }
            Image _Image = null;

            public string Text
            {
                get { return _Text; }
                set { _Text = value; }
            }
            string _Text = null;

            public string ToolTips
            {
                get { return _ToolTips; }
                set { _ToolTips = value; }
            }
            string _ToolTips = null;

            public object Tag
            {
                get { return _Tag; }
                set { _Tag = value; }
            }
            object _Tag = null;

            /// <summary>
            /// Read-only reference, so the collection instance is fixed and callers fill it through
            /// Add.
            /// </summary>
            public TopNodeCollection Nodes
            {
                get { return _Nodes; }
            }
            TopNodeCollection _Nodes = new TopNodeCollection();
        }

        /// <summary>
        /// Read-only; callers change the figure by editing this instance and then calling
        /// RefreshUI.
        /// </summary>
        public TopRoot NodeRoot
        {
            get { return _NodeRoot; }
        }
        TopRoot _NodeRoot = new TopRoot();
        #endregion

        #region TopNodeCollection,TopNodeItem
        /// <summary>
        /// Only Add is exposed here, though Clear and RemoveAt come from CollectionBase; the index
        /// is the drawing order used by Draw and HitTest.
        /// </summary>
        public class TopNodeCollection : System.Collections.CollectionBase
        {
            public TopNodeItem this[int index]
            {
                // The "as" cast yields null for an entry that is not a TopNodeItem, which cannot
                // happen through Add.
                get { return base.InnerList[index] as TopNodeItem; }
            }

            public void Add(TopNodeItem item)
            {
                base.InnerList.Add(item);
            }
        }

        public class TopNodeItem
        {
            public Image Image
            {
                get { return _Image; }
                set { _Image = value; }
            }
            Image _Image = null;

            public string Text
            {
                get { return _Text; }
                set { _Text = value; }
            }
            string _Text = null;

            public string ToolTips
            {
                get { return _ToolTips; }
                set { _ToolTips = value; }
            }
            string _ToolTips = null;

            public object Tag
            {
                get { return _Tag; }
                set { _Tag = value; }
            }
            object _Tag = null;

            /// <summary>
            /// Always false, and ErrorMsg is always empty; Draw reads this to choose red labels and
            /// OnHover to append ErrorMsg to the tooltip.
            /// </summary>
            public bool IsError
            {
                get { return false; }
            }

            public string ErrorMsg
            {
                get { return ""; }
            }
        }
        #endregion

        #region ClickEventArgs
        /// <summary>
        /// Passed through InvokeOnClick as the Click event's EventArgs; handlers cast e to this
        /// type and read Obj, which is a TopRoot, a TopNodeItem or null.
        /// </summary>
        public class ClickEventArgs : EventArgs
        {
            public object Obj
            {
                get { return _Obj; }
            }
            object _Obj = null;

            public ClickEventArgs(object obj)
            {
                _Obj = obj;
            }
        }
        #endregion

        #region construction
        public TopFigureControl()
        {
            InitializeComponent();
        }

        private void TopFigureControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Nothing else redraws on data changes, so this must be called after NodeRoot or its Nodes
        /// are edited.
        /// </summary>
        public void RefreshUI()
        {
            Draw();
        }
        #endregion

        #region draw
        /// <summary>
        /// Rebuilds the whole picture into a new bitmap sized to the control and assigns it to the
        /// picture box.
        /// </summary>
        void Draw()
        {
            // Bitmap cannot be created with a zero or negative size, which happens while the
            // control is minimised or not yet laid out.
            if (this.Width <= 0 || this.Height <= 0) return;

            Bitmap bmp = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(bmp);

            g.Clear(this.BackColor);


            // Grid constants shared with HitTest: nodes start at x 25, y 82, each cell pitch is 48
            // + 20 = 68 pixels.
            int x = 25;
            int y = 82;
            int width = 48;
            int height = 48;
            int spacing = 20;
            int index = 0;
            int row = 0;
            int col = 0;
            Pen penLine = new Pen(Color.Blue, 3);
            Font font = new System.Drawing.Font("宋体", 9f);
            Color colorRed = Color.Red;
            // draw slaves
            if (_NodeRoot.Image != null)
            {
                // The root sits at the top-left, above the first node row at y 82.
                int x1 = x;
                int y1 = 0;
                g.DrawImage(_NodeRoot.Image, x1, y1, width, height);
                if (!string.IsNullOrEmpty(_NodeRoot.Text))
                {
                    SizeF size = g.MeasureString(_NodeRoot.Text, this.Font);
                    g.DrawString(_NodeRoot.Text, font, new SolidBrush(this.ForeColor), x1 + width / 2 - size.Width / 2, y1 + height - size.Height / 2);
                }
            }
            // Each pass lays out two rows: one left to right, then one right to left directly
            // below, giving a serpentine chain.
            while (index < _NodeRoot.Nodes.Count)
            {
                // line one
                bool isLastInRow = true;
                while (index < _NodeRoot.Nodes.Count)
                {
                    // Columns fill until the next icon would overflow the bitmap; for Width 500,
                    // column 6 ends at 25+68*6+48 = 481 and column 7 would end at 549, so 7
                    // columns fit.
                    int x1 = x + (width + spacing) * col;
                    int y1 = y + (height + spacing) * row;
                    if (x1 + width > bmp.Width)
                        break;

                    // node and port image
                    TopNodeItem item = _NodeRoot.Nodes[index];
                    if (item.Image != null)
                    {
                        g.DrawImage(item.Image, x1, y1, width, height);
                        if (!string.IsNullOrEmpty(item.Text))
                        {

                            // The label drawn is the part of ToolTips between the first '[' and
                            // the first ']', e.g. "Slave [Axis1]" gives "Axis1"; Text only decides
                            // whether a label is drawn.
                            int index1 = item.ToolTips.IndexOf("[");
                            int index2 = item.ToolTips.IndexOf("]");
                            string text = item.ToolTips.Substring(index1 + 1, index2 - index1 - 1);
                            if(string.IsNullOrEmpty(text))
                            {
                                text = "?????????";
                            }
                            // The label box is width + spacing (68) pixels wide, starting 5 pixels
                            // above the icon's bottom edge.
                            SizeF size = g.MeasureString(item.Text, this.Font, width + spacing);
                            g.DrawString(text, font
                                , new SolidBrush(item.IsError ? colorRed : this.ForeColor)
                                ,new RectangleF(x1 + width / 2 - size.Width / 2- spacing/2, y1 + height-5, width + spacing, height)
                                );
                        }
                    }

                    // The first node of a row gets a bracket on its left reaching upward toward
                    // the row above; node 0 gets a shorter one since no node row is above it.
                    if (isLastInRow)
                    {
                        isLastInRow = false;
                        GraphicsPath path = new GraphicsPath();
                        if(index ==0)
                        {
                             path.AddLines(
                                new Point[]
                                {
                            new Point(x1+10,  y1-height/2-5),
                            new Point(x1-5, y1-height/2-5),
                            new Point(x1-5, y1+height/2-5),
                            new Point(x1+10, y1+height/2-5)
                                }
                                );
                        }
                        else
                        {
                             path.AddLines(
                                new Point[]
                                {
                            new Point(x1+10,  y1-height/2-20),
                            new Point(x1-5, y1-height/2-20),
                            new Point(x1-5, y1+height/2-5),
                            new Point(x1+10, y1+height/2-5)
                                }
                                );
                        }
                        g.DrawPath(penLine, path);
                    }
                    else
                    {
                        // Later nodes get a horizontal link at y1 + 19 reaching back across the
                        // 20-pixel gap to the previous node's icon.
                        g.DrawLine(penLine,
                            new Point(x1-spacing-5,y1+height/2-5), 
                            new Point(x1+5,y1+height/2-5)
                            );
                    }

                    col++;
                    index++;
                }

                // line two
                if (col == 0)
                    break;
                // The return row starts under the last column just filled and walks leftward.
                col--;
                row++;
                isLastInRow = true;
                while (index < _NodeRoot.Nodes.Count)
                {
                    int x1 = x + (width + spacing) * col;
                    int y1 = y + (height + spacing) * row;
                    if (col < 0)
                        break;

                    // node and port image
                    TopNodeItem item = _NodeRoot.Nodes[index];
                    if (item.Image != null)
                    {
                        g.DrawImage(item.Image, x1, y1, width, height);
                        if (!string.IsNullOrEmpty(item.Text))
                        {
                            int index1 = item.ToolTips.IndexOf("[");
                            int index2 = item.ToolTips.IndexOf("]");
                            string text = item.ToolTips.Substring(index1 + 1, index2 - index1 - 1);
                            if (string.IsNullOrEmpty(text))
                            {
                                text = "?????????";
                            }
                            SizeF size = g.MeasureString(item.Text, this.Font, width + spacing);
                            g.DrawString(text, font
                                , new SolidBrush(item.IsError ? colorRed : this.ForeColor)
                                , new RectangleF(x1 + width / 2 - size.Width / 2 - spacing / 2, y1 + height - 5, width + spacing, height)
                                );
                        }
                    }

                    // On a right-to-left row, the first node's bracket is on its right side,
                    // joining the end of the row above.
                    if (isLastInRow)
                    {
                        isLastInRow = false;
                        GraphicsPath path = new GraphicsPath();
                        path.AddLines(
                            new Point[]
                            {
                            new Point(x1+width-10,  y1-height/2-20),
                            new Point(x1+width,y1-height/2-20),
                            new Point(x1+width, y1+height/2-5),
                            new Point(x1+width-10, y1+height/2-5)
                            }
                            );
                        g.DrawPath(penLine, path);
                    }
                    else
                    {
                        g.DrawLine(penLine,
                            new Point(x1+width-5, y1+height/2-5),
                            new Point(x1+width+spacing+5,y1+height/2-5)
                            );
                    }

                    col--;
                    index++;
                }

                // end
                col = 0;
                row++;
            }


            // The bitmap is not disposed because the picture box keeps showing it.
            g.Dispose();

            this.pictureBox1.Image = bmp;
        }
        #endregion

        #region hit test and actions
        /// <summary>
        /// 点击测试
        /// </summary>
        /// <param name="pt"></param>
        object HitTest(Point pt)
        {
            // These must match Draw's constants, or clicks and hovers map to the wrong node.
            int x = 25;
            int y = 82;
            int width = 48;
            int height = 48;
            int spacing = 20;
            int index = 0;
            int row = 0;
            int col = 0;
            int columnCount = 0;

            // Everything at or above the first node row's top counts as the root band; only the
            // root's icon columns 25 to 73 return the root.
            if (pt.Y <= y)
            {
                if (pt.X >= x && pt.X <= x + width)
                {
                    return _NodeRoot;
                }
                return null;
            }

            // Same column count Draw produces: (Width - 5) / 68, e.g. Width 500 gives 7.
            columnCount = (this.Width - x + spacing) / (width + spacing);
            // Integer division makes each 68-pixel cell include its spacing gap, so points between
            // icons still map to a node.
            row = (pt.Y - y) / (height + spacing);
            col = (pt.X - x) / (width + spacing);
            if (row % 2 == 0)
            {
                index = row * columnCount + col;
            }
            else
            {
                // Odd rows run right to left; with 7 columns, row 1 at column 0 gives 7 + (7 - 0 -
                // 1) = 13, the last node of that row.
                index = row * columnCount + (columnCount - col - 1);
            }

            // Points past the last node, or giving a negative index, return null.
            if (index >= 0 && index < _NodeRoot.Nodes.Count)
            {
                return _NodeRoot.Nodes[index];
            }
            return null;
        }
        #endregion

        /// <summary>
        /// hit test the item, then raise the click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Click carries no location, so the position comes from the last MouseMove.
            this.Focus();
            this.pictureBox1.Focus();

            object obj = HitTest(_MousePoint);
            // Raises this control's own Click event with the hit object, so handlers subscribe to
            // Click and cast the EventArgs.
            this.InvokeOnClick(this, new ClickEventArgs(obj));
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Stored for pictureBox1_Click, which has no mouse coordinates of its own.
            _MousePoint = e.Location;
            DelaySelect(e.Location);
        }

        #region DelaySelect
        /// <summary>
        /// Written from the UI thread and read by the pool worker; _IsDelaySelect lets only one
        /// worker run at a time.
        /// </summary>
        Point _MousePoint = new Point();
        Point _DelaySelectPoint = new Point();
        bool _IsDelaySelect = false;
        DateTime _DelaySelectTime = DateTime.Now;
        /// <summary>
        /// Debounces hovering: each move restarts a 200 ms quiet period, and OnHover runs once the
        /// pointer has rested that long.
        /// </summary>
        void DelaySelect(Point pt)
        {
            _DelaySelectTime = DateTime.Now;
            _DelaySelectPoint = pt;
            // A worker is already waiting; updating the time and point above is enough to push its
            // deadline back.
            if (_IsDelaySelect)
                return;

            _IsDelaySelect = true;
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(delegate (object a)
            {
                // Spins until 200 ms pass with no further move updating _DelaySelectTime.
                while (_IsDelaySelect)
                {
                    TimeSpan span = DateTime.Now - _DelaySelectTime;
                    if (span.TotalMilliseconds >= 200)
                        break;
                }
                try
                {
                    // OnHover touches the cursor and tooltip, so it is marshalled to the UI
                    // thread; exceptions from Invoke, such as after the control is disposed, are
                    // ignored.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.OnHover(_DelaySelectPoint);
                    }));
                }
                catch (Exception)
                {
                }
                // Cleared last, so the next mouse move starts a fresh worker.
                _IsDelaySelect = false;
            }));
        }

        /// <summary>
        /// Uses the same grid mapping as clicks; the hand cursor marks any hit on the root or a
        /// node.
        /// </summary>
        protected void OnHover(Point pt)
        {
            object obj = HitTest(pt);
            if (obj == null)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            else
            {
                this.Cursor = Cursors.Hand;
                string tooltips = null;
                if(obj is TopRoot)
                {
                    TopRoot node = obj as TopRoot;
                    tooltips = node.ToolTips;
                }
                else if(obj is TopNodeItem)
                {
                    TopNodeItem node = obj as TopNodeItem;
                    if (node.IsError)
                    {
                        tooltips = string.Format("{0},{1}", node.ToolTips, node.ErrorMsg);
                    }
                    else
                    {
                        tooltips = node.ToolTips;
                    }
                }
                // An empty tooltip leaves the previously set tooltip in place.
                if (!string.IsNullOrEmpty(tooltips))
                {
                    // Keeps the tip visible for 30 seconds.
                    toolTip1.AutoPopDelay = 30000;
                    toolTip1.IsBalloon = false;
                    toolTip1.UseFading = true;
                    toolTip1.Active = true;//设置气泡提示是否显示
                    toolTip1.SetToolTip(this.pictureBox1, tooltips);
                }
            }
        }
        #endregion

        /// <summary>
        /// Also fires when docking or layout resizes the box, keeping the bitmap matched to the
        /// current size.
        /// </summary>
        private void pictureBox1_SizeChanged(object sender, EventArgs e)
        {
            Draw();
        }
    }
}
