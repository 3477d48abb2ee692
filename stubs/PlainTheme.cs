// Stand-in for a DockPanelSuite theme package (none is served for DockPanelSuite 3.1.1, which ships
// only the abstract ThemeBase): a plain theme that sets the factories the library needs, draws plain
// captions and tabs in the colours of its Skin, and works around what Mono does differently
// (auto-hide strip region, auto-hide window layout, splitter drag).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelThemes
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Skin = CreateSkin();
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.DockPaneStripFactory = new Factory();
            Extender.AutoHideStripFactory = new Factory();
            Extender.AutoHideWindowFactory = new Factory();
            Extender.DockWindowFactory = new Factory();
            Extender.DockPaneSplitterControlFactory = new Factory();
            Extender.WindowSplitterControlFactory = new Factory();
            Extender.DockIndicatorFactory = new Factory();
            Extender.DockOutlineFactory = new Factory();
            Extender.PaneIndicatorFactory = new Factory();
            Extender.PanelIndicatorFactory = new Factory();
        }

        private static TabGradient Gradient(Color start, Color end, Color text)
        {
            TabGradient gradient = new TabGradient();
            gradient.StartColor = start;
            gradient.EndColor = end;
            gradient.TextColor = text;
            gradient.LinearGradientMode = LinearGradientMode.Vertical;
            return gradient;
        }

        /// <summary>Plain colours for every gradient the painting reads; the program may recolour them.</summary>
        private static DockPanelSkin CreateSkin()
        {
            DockPanelSkin skin = new DockPanelSkin();
            skin.DockPaneStripSkin = new DockPaneStripSkin();
            skin.DockPaneStripSkin.TextFont = SystemFonts.DefaultFont;
            DockPaneStripGradient document = new DockPaneStripGradient();
            DockPaneStripToolWindowGradient tool = new DockPaneStripToolWindowGradient();
            foreach (DockPaneStripGradient strip in new DockPaneStripGradient[] { document, tool })
            {
                strip.DockStripGradient = Gradient(SystemColors.Control, SystemColors.Control, SystemColors.ControlText);
                strip.ActiveTabGradient = Gradient(SystemColors.Window, SystemColors.Window, SystemColors.ControlText);
                strip.HoverTabGradient = Gradient(SystemColors.ControlLight, SystemColors.ControlLight, SystemColors.ControlText);
                strip.InactiveTabGradient = Gradient(SystemColors.Control, SystemColors.ControlLight, SystemColors.GrayText);
            }
            tool.ActiveCaptionGradient = Gradient(SystemColors.ActiveCaption, SystemColors.GradientActiveCaption, SystemColors.ActiveCaptionText);
            tool.InactiveCaptionGradient = Gradient(SystemColors.InactiveCaption, SystemColors.GradientInactiveCaption, SystemColors.InactiveCaptionText);
            skin.DockPaneStripSkin.DocumentGradient = document;
            skin.DockPaneStripSkin.ToolWindowGradient = tool;
            skin.AutoHideStripSkin = new AutoHideStripSkin();
            skin.AutoHideStripSkin.TextFont = SystemFonts.DefaultFont;
            skin.AutoHideStripSkin.DockStripGradient = Gradient(SystemColors.Control, SystemColors.Control, SystemColors.ControlText);
            skin.AutoHideStripSkin.TabGradient = Gradient(SystemColors.ControlLight, SystemColors.Control, SystemColors.ControlText);
            return skin;
        }

        private static void Fill(Graphics g, Rectangle r, DockPanelGradient gradient)
        {
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(r, gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
                g.FillRectangle(brush, r);
        }

        private static int TextWidth(IDockContent content, Font font)
        {
            return TextRenderer.MeasureText(content.DockHandler.TabText ?? "", font).Width + 12;
        }

        private class Factory : DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new AutoHideWindow(panel); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new PaneSplitter(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            // Drag-docking is off under Mono, so the library never asks for the indicators.
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return null; }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return null; }
        }

        /// <summary>
        /// Showing and closing the drag outline do nothing here, so no outline is drawn while a
        /// window is dragged; the library's own outline shows the place where the window would
        /// dock.
        /// </summary>
        private class Outline : DockOutlineBase
        {
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        /// <summary>Tool-window title with a close box at its right.</summary>
        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

            /// <summary>
            /// The caption holds only this close box, a square as wide as the caption is high at
            /// its right end; the library's own captions also carry auto-hide and options buttons.
            /// </summary>
            private Rectangle CloseBox { get { return new Rectangle(Width - Height, 0, Height, Height); } }

            protected override int MeasureHeight() { return Font.Height + 6; }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                DockPaneStripToolWindowGradient skin = DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient;
                TabGradient gradient = DockPane.IsActivated ? skin.ActiveCaptionGradient : skin.InactiveCaptionGradient;
                Fill(e.Graphics, ClientRectangle, gradient);
                Rectangle text = new Rectangle(4, 0, Width - Height - 4, Height);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, text, gradient.TextColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                TextRenderer.DrawText(e.Graphics, "x", Font, CloseBox, gradient.TextColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && CloseBox.Contains(e.Location) && DockPane.ActiveContent != null)
                    DockPane.CloseActiveContent();
                else
                    base.OnMouseUp(e);
            }
        }

        /// <summary>Tabs of a pane: documents carry a close box, tool windows show tabs only when there are several.</summary>
        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

            private bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

            protected override int MeasureHeight()
            {
                return (!IsDocument && Tabs.Count <= 1) ? 0 : Font.Height + 8;
            }

            private Rectangle TabRectangle(int index)
            {
                int x = 2;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    int width = TextWidth(Tabs[i].Content, Font) + (IsDocument ? Height : 0);
                    if (i == index)
                        return new Rectangle(x, 0, width, Height);
                    x += width + 2;
                }
                return Rectangle.Empty;
            }

            private Rectangle CloseBox(int index)
            {
                Rectangle r = TabRectangle(index);
                return new Rectangle(r.Right - Height, r.Top, Height, Height);
            }

            protected override Rectangle GetTabBounds(Tab tab) { return TabRectangle(Tabs.IndexOf(tab)); }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (TabRectangle(i).Contains(point))
                        return i;
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(TabRectangle(index)));
                return path;
            }

            /// <summary>
            /// No tab is scrolled or shrunk into view here, so tabs that run past the strip's right
            /// edge stay hidden; the library's own strips keep the active tab visible.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                DockPaneStripGradient skin = IsDocument ? DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.DocumentGradient
                                                       : (DockPaneStripGradient)DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient;
                Fill(e.Graphics, ClientRectangle, skin.DockStripGradient);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    TabGradient gradient = Tabs[i].Content == DockPane.ActiveContent ? skin.ActiveTabGradient : skin.InactiveTabGradient;
                    Rectangle r = TabRectangle(i);
                    Fill(e.Graphics, r, gradient);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, new Rectangle(r.X + 6, r.Y, r.Width, r.Height),
                        gradient.TextColor, TextFormatFlags.VerticalCenter);
                    if (IsDocument)
                        TextRenderer.DrawText(e.Graphics, "x", Font, CloseBox(i), gradient.TextColor,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                int index = HitTest(e.Location);
                if (index >= 0 && ((e.Button == MouseButtons.Left && IsDocument && CloseBox(index).Contains(e.Location)) || e.Button == MouseButtons.Middle))
                    TryCloseTab(index);
                else
                    base.OnMouseUp(e);
            }
        }

        /// <summary>Tabs of the auto-hidden windows along the four edges of the panel.</summary>
        private class AutoHideStrip : AutoHideStripBase
        {
            private static readonly DockState[] States = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };

            public AutoHideStrip(DockPanel panel) : base(panel)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
                // Mono does not clip child windows to Region: keep the strip under the dock windows.
                panel.Layout += (s, e) => SendToBack();
            }

            protected override int MeasureHeight() { return Font.Height + 8; }

            private IEnumerable<KeyValuePair<Tab, Rectangle>> TabRectangles()
            {
                foreach (DockState state in States)
                {
                    Rectangle strip = GetTabStripRectangle(state);
                    bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    int offset = 4;
                    foreach (Pane pane in GetPanes(state))
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            int length = TextWidth(tab.Content, Font);
                            yield return new KeyValuePair<Tab, Rectangle>(tab, vertical
                                ? new Rectangle(strip.X, strip.Y + offset, strip.Width, length)
                                : new Rectangle(strip.X + offset, strip.Y, length, strip.Height));
                            offset += length + 4;
                        }
                }
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                foreach (KeyValuePair<Tab, Rectangle> pair in TabRectangles())
                    if (pair.Key == tab)
                        return pair.Value;
                return Rectangle.Empty;
            }

            protected override IDockContent HitTest(Point point)
            {
                foreach (KeyValuePair<Tab, Rectangle> pair in TabRectangles())
                    if (pair.Value.Contains(point))
                        return pair.Key.Content;
                return null;
            }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                AutoHideStripSkin skin = DockPanel.Theme.Skin.AutoHideStripSkin;
                foreach (DockState state in States)
                    Fill(e.Graphics, GetTabStripRectangle(state), skin.DockStripGradient);
                foreach (KeyValuePair<Tab, Rectangle> pair in TabRectangles())
                {
                    Rectangle r = pair.Value;
                    Fill(e.Graphics, r, skin.TabGradient);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    string text = pair.Key.Content.DockHandler.TabText;
                    if (r.Height > r.Width)
                    {
                        // Vertical text drawn through a rotation: DirectionVertical is garbled under Mono.
                        GraphicsState saved = e.Graphics.Save();
                        e.Graphics.TranslateTransform(r.Right, r.Top);
                        e.Graphics.RotateTransform(90);
                        TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(6, 0, r.Height, r.Width), skin.TabGradient.TextColor, TextFormatFlags.VerticalCenter);
                        e.Graphics.Restore(saved);
                    }
                    else
                        TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(r.X + 6, r.Y, r.Width, r.Height), skin.TabGradient.TextColor, TextFormatFlags.VerticalCenter);
                }
            }
        }

        /// <summary>The slid-out window of an auto-hidden content, laid out by hand (Mono leaves the pane at 1x1).</summary>
        private class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel dockPanel) : base(dockPanel) { }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                if (m_splitter != null)
                {
                    switch (DockState)
                    {
                        case DockState.DockLeftAutoHide: m_splitter.Dock = DockStyle.Right; break;
                        case DockState.DockRightAutoHide: m_splitter.Dock = DockStyle.Left; break;
                        case DockState.DockTopAutoHide: m_splitter.Dock = DockStyle.Bottom; break;
                        case DockState.DockBottomAutoHide: m_splitter.Dock = DockStyle.Top; break;
                    }
                }
                if (ActivePane != null)
                    ActivePane.Bounds = DisplayingRectangle;
                base.OnLayout(levent);
            }
        }

        /// <summary>Moves the splitter by the mouse travel between press and release (the library's drag never sees the release under Mono).</summary>
        private class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost host;
            private Point pressed;

            public WindowSplitter(ISplitterHost host) { this.host = host; }

            protected override int SplitterSize { get { return 4; } }

            protected override void OnMouseDown(MouseEventArgs e) { pressed = MousePosition; }

            /// <summary>
            /// The splitter does not follow the mouse while the button is held; it moves once, on
            /// release, by the distance travelled since the press along its axis (pressed at X 200
            /// and released at X 260 on a vertical splitter gives MoveSplitter(60)).
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                ISplitterDragSource source = host as ISplitterDragSource;
                if (e.Button == MouseButtons.Left && source != null)
                    source.MoveSplitter(source.IsVertical ? MousePosition.X - pressed.X : MousePosition.Y - pressed.Y);
            }
        }

        private class PaneSplitter : DockPane.SplitterControlBase
        {
            private Point pressed;

            public PaneSplitter(DockPane pane) : base(pane) { }

            protected override void OnMouseDown(MouseEventArgs e) { pressed = MousePosition; }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                ISplitterDragSource source = this;
                if (e.Button == MouseButtons.Left)
                    source.MoveSplitter(source.IsVertical ? MousePosition.X - pressed.X : MousePosition.Y - pressed.Y);
            }
        }
    }
}
