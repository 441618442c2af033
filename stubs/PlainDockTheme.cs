// Stands in for the missing docking theme package: a plain theme (rectangular tabs, caption bar with close box)
// written against the docking library's public ThemeBase/DockPanelExtender API.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// A plain docking theme whose one Factory object builds the pane strips, captions, auto-hide
    /// strip, dock windows and splitters, all drawn in system colors through the shared Measure,
    /// DrawTab and DrawClose helpers. Unlike the library's own themes, which supply drop indicators
    /// and a drag outline, it returns null for all four drag factories, so end-user docking is
    /// switched off when the auto-hide strip is created.
    /// </summary>
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            var f = new Factory();
            Extender.DockPaneStripFactory = f;
            Extender.DockPaneCaptionFactory = f;
            Extender.AutoHideStripFactory = f;
            Extender.AutoHideWindowFactory = f;
            Extender.DockWindowFactory = f;
            Extender.DockPaneSplitterControlFactory = f;
            Extender.WindowSplitterControlFactory = f;
            Extender.DockIndicatorFactory = f;
            Extender.PaneIndicatorFactory = f;
            Extender.PanelIndicatorFactory = f;
            Extender.DockOutlineFactory = f;
        }

        internal static int Measure(Control c, IDockContent content, bool icon)
        {
            return TextRenderer.MeasureText(content.DockHandler.TabText ?? "", c.Font).Width + (icon ? 28 : 12);
        }

        internal static void DrawTab(Graphics g, Control c, Rectangle r, IDockContent content, bool selected, bool icon, bool vertical = false)
        {
            g.FillRectangle(selected ? SystemBrushes.Window : SystemBrushes.ControlLight, r);
            g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            if (icon && content.DockHandler.Icon != null)
            {
                g.DrawIcon(content.DockHandler.Icon, new Rectangle(r.X + 4, r.Y + (r.Height - 16) / 2, 16, 16));
                r = new Rectangle(r.X + 20, r.Y, r.Width - 20, r.Height);
            }
            var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            if (!vertical)
            {
                TextRenderer.DrawText(g, content.DockHandler.TabText, c.Font, r, SystemColors.ControlText, flags);
                return;
            }
            GraphicsState state = g.Save();
            g.TranslateTransform(r.Right, r.Top);
            g.RotateTransform(90);
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(content.DockHandler.TabText, c.Font, SystemBrushes.ControlText, new RectangleF(0, 0, r.Height, r.Width), sf);
            }
            g.Restore(state);
        }

        internal static void DrawClose(Graphics g, Rectangle r, Color color)
        {
            using (var p = new Pen(color, 2))
            {
                g.DrawLine(p, r.Left + 3, r.Top + 3, r.Right - 3, r.Bottom - 3);
                g.DrawLine(p, r.Left + 3, r.Bottom - 3, r.Right - 3, r.Top + 3);
            }
        }

        class Factory : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IAutoHideStripFactory,
            DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IDockOutlineFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new Strip(pane);
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new Caption(pane);
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                // This theme has no drop indicators (the drag factories below give null), so the user's drag-to-dock is switched off.
                panel.AllowEndUserDocking = false;
                return new AutoHide(panel);
            }

            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new DockPanel.AutoHideWindowControl(panel);
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) => new Window(dockPanel, dockState);
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new DockPane.SplitterControlBase(pane);
            public SplitterBase CreateSplitterControl(ISplitterHost host) => new Splitter(host);
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) => null;
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => null;
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => null;
            public DockOutlineBase CreateDockOutline() => null;
        }

        class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        class Splitter : SplitterBase
        {
            readonly ISplitterHost host;

            public Splitter(ISplitterHost host)
            {
                this.host = host;
            }

            protected override int SplitterSize => host.DockPanel.Theme.Measures.SplitterSize;
            protected override void StartDrag() => host.DockPanel.BeginDrag(host, RectangleToScreen(ClientRectangle));
        }

        class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            }

            bool IsDoc => Appearance == DockPane.AppearanceStyle.Document;
            bool Icons => !IsDoc || DockPane.DockPanel.ShowDocumentIcon;
            Rectangle CloseRect => IsDoc ? new Rectangle(Width - 18, (Height - 16) / 2, 16, 16) : Rectangle.Empty;

            Rectangle TabRect(int index)
            {
                int x = 2;
                for (int i = 0; i < index; i++)
                {
                    x += PlainTheme.Measure(this, Tabs[i].Content, Icons);
                }
                return new Rectangle(x, 2, PlainTheme.Measure(this, Tabs[index].Content, Icons), Height - 4);
            }

            protected override int MeasureHeight() => Font.Height + 10;
            /// <summary>
            /// Empty here, so tabs wider than the strip are drawn past its edge and never scrolled
            /// into view; the library's themes shift the visible tab range to bring the requested
            /// tab into view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }
            protected override Rectangle GetTabBounds(Tab tab) => TabRect(Tabs.IndexOf(tab));
            protected override void OnRefreshChanges() => Invalidate();

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(TabRect(index)));
                return path;
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (TabRect(i).Contains(point))
                    {
                        return i;
                    }
                }
                return -1;
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                IDockContent active = DockPane.ActiveContent;
                if (e.Button == MouseButtons.Left && active != null && CloseRect.Contains(e.Location))
                {
                    TryCloseTab(Tabs.IndexOf(active));
                    return;
                }
                base.OnMouseUp(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    PlainTheme.DrawTab(e.Graphics, this, TabRect(i), Tabs[i].Content, Tabs[i].Content == DockPane.ActiveContent, Icons);
                }
                if (IsDoc && DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButtonVisible)
                {
                    PlainTheme.DrawClose(e.Graphics, CloseRect, SystemColors.ControlText);
                }
            }
        }

        class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            }

            Rectangle CloseRect => new Rectangle(Width - 18, (Height - 16) / 2, 16, 16);
            bool HasClose => DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButtonVisible;

            protected override int MeasureHeight() => Font.Height + 8;
            protected override void OnRefreshChanges() => Invalidate();

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && HasClose && CloseRect.Contains(e.Location))
                {
                    DockPane.CloseActiveContent();
                    return;
                }
                base.OnMouseUp(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                bool on = DockPane.IsActivated;
                e.Graphics.Clear(on ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
                Color text = on ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - 26, Height), text, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                if (HasClose)
                {
                    PlainTheme.DrawClose(e.Graphics, CloseRect, text);
                }
            }
        }

        class AutoHide : AutoHideStripBase
        {
            public AutoHide(DockPanel panel) : base(panel)
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            }

            IEnumerable<(Tab Tab, Rectangle Rect, bool Vertical)> Items()
            {
                foreach (DockState s in new[] { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide })
                {
                    Rectangle strip = GetTabStripRectangle(s);
                    bool v = s == DockState.DockLeftAutoHide || s == DockState.DockRightAutoHide;
                    int pos = v ? strip.Top : strip.Left;
                    foreach (Pane pane in GetPanes(s))
                    {
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            int len = PlainTheme.Measure(this, tab.Content, false);
                            yield return (tab, v ? new Rectangle(strip.X, pos, strip.Width, len) : new Rectangle(pos, strip.Y, len, strip.Height), v);
                            pos += len + 2;
                        }
                    }
                }
            }

            protected override int MeasureHeight() => Font.Height + 8;
            protected override void OnRefreshChanges() => Invalidate();

            // The strip spans the whole panel and relies on Region to hide its middle; where Region is ignored (Mono) keep it behind the dock windows.
            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                {
                    SendToBack();
                }
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                foreach (var t in Items())
                {
                    if (t.Tab.Content == tab.Content)
                    {
                        return t.Rect;
                    }
                }
                return Rectangle.Empty;
            }

            protected override IDockContent HitTest(Point point)
            {
                foreach (var t in Items())
                {
                    if (t.Rect.Contains(point))
                    {
                        return t.Tab.Content;
                    }
                }
                return null;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                foreach (var t in Items())
                {
                    PlainTheme.DrawTab(e.Graphics, this, t.Rect, t.Tab.Content, false, false, t.Vertical);
                }
            }
        }
    }
}
