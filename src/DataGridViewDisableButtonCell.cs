/*
 * Extends the grid's button cell with an Enabled flag. The flag is copied when cells are cloned,
 * gates click handling, and switches painting to a hand-drawn disabled button. When Enabled is
 * true, click and paint go straight to the base button cell.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace welroNor
{
    /// <summary>
    /// Button cell that can be disabled: it is then painted greyed and its clicks do nothing.
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        public bool Enabled { get; set; } = true;

        public override object Clone()
        {
            // The grid creates cells by cloning a template cell. Without this copy, clones would
            // fall back to the default true.
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.Enabled = Enabled;
            return cell;
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            // Skipping the base call means no click behaviour runs while the cell is disabled.
            if (Enabled)
                base.OnClick(e);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (Enabled)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            // Background and border as the grid draws them, then a flat greyed button.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // Only the parts the grid asked for are drawn: here the background, filled with
                // the style's back colour.
                using (SolidBrush brush = new SolidBrush(cellStyle.BackColor))
                    graphics.FillRectangle(brush, cellBounds);
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            // BorderWidths returns the left and top widths in X and Y and the right and bottom
            // widths in Width and Height. These values shift and shrink the button area.
            Rectangle buttonArea = cellBounds;
            Rectangle buttonAdjustment = BorderWidths(advancedBorderStyle);
            buttonArea.X += buttonAdjustment.X;
            buttonArea.Y += buttonAdjustment.Y;
            buttonArea.Height -= buttonAdjustment.Height;
            buttonArea.Width -= buttonAdjustment.Width;
            // PushButtonState.Disabled draws the disabled look whatever the focus or hover state.
            ButtonRenderer.DrawButton(graphics, buttonArea, PushButtonState.Disabled);

            // Only a string formatted value is drawn as text; any other value leaves the button
            // face blank.
            if (FormattedValue is string text)
                TextRenderer.DrawText(graphics, text, DataGridView.Font, buttonArea, SystemColors.GrayText);
        }
    }
}
