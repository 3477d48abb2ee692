// Stand-in for BarionControls.BarionButton, a control of an outside UI library that can't be had:
// a Button whose face is a gradient between two colours at the given alphas, then its text.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BarionControls
{
    public class BarionButton : Button
    {
        public Color barionColor1 { get; set; } = Color.White;
        public Color barionColor2 { get; set; } = Color.Gray;
        public int barionTransparent1 { get; set; } = 255;
        public int barionTransparent2 { get; set; } = 255;

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);
            if (r.Width <= 0 || r.Height <= 0)
                return;
            Color c1 = Color.FromArgb(barionTransparent1, barionColor1);
            Color c2 = Color.FromArgb(barionTransparent2, barionColor2);
            if (!Enabled)
            {
                c1 = Color.FromArgb(barionTransparent1, SystemColors.Control);
                c2 = Color.FromArgb(barionTransparent2, SystemColors.ControlDark);
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(r, c1, c2, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, r);
            ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
