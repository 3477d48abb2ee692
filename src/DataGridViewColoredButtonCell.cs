/*
 * Draws a button cell with a solid color rectangle painted over the standard button. Setting Color
 * or ColorPadding stores the value and asks the owning grid to repaint only this cell. Paint draws
 * the normal button first and then fills the inset rectangle on top, skipping the fill when Color
 * is Color.Empty.
 */
using System.Windows.Forms;
using System.Drawing;

namespace welroNor
{
    public class DataGridViewColoredButtonCell : DataGridViewButtonCell
    {
        Color color;
        Padding internalBorder = new Padding(0);

        /// <summary>
        /// A cell not yet added to a grid has no DataGridView, so nothing is invalidated; the new
        /// value is still kept and used at the next paint.
        /// </summary>
        private void InvalidateThisCell()
        {
            if (this.DataGridView != null)
                this.DataGridView.InvalidateCell(this.ColumnIndex, this.RowIndex);
        }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                InvalidateThisCell();
            }
        }

        public Padding ColorPadding
        {
            get { return internalBorder; }
            set 
            {
                internalBorder = value;
                InvalidateThisCell();
            }
        }


        /// <summary>
        /// The cast relies on the base clone creating an instance of this runtime type; color and
        /// padding are then copied through the properties.
        /// </summary>
        public override object Clone()
        {
            DataGridViewColoredButtonCell cell = (DataGridViewColoredButtonCell)base.Clone();

            cell.Color = Color;
            cell.ColorPadding = ColorPadding;

            return cell;
        }

        public DataGridViewColoredButtonCell()
        {
            Color = Color.Empty;
        }
        public DataGridViewColoredButtonCell(Color col)
        {
            Color = col;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // Paint the colored button
            if (color != Color.Empty)
            {
                // The inset starts two pixels inside the column padding plus ColorPadding: with
                // Left 10, column padding 1 and ColorPadding 3, x is 10+1+2+3=16. An offset past
                // the right edge falls back to the cell's left edge.
                int x =  cellBounds.Left + OwningColumn.DefaultCellStyle.Padding.Left + 2 + internalBorder.Left;

                if (x > cellBounds.Right)
                    x = cellBounds.Left;

                int y = cellBounds.Top + OwningColumn.DefaultCellStyle.Padding.Top + 2 + internalBorder.Top;
                
                if (y > cellBounds.Bottom)
                    y = cellBounds.Top;

                // The size comes from the cell Size minus twice the column's right (or bottom)
                // padding, 5 pixels and both ColorPadding sides: width 50, padding 1 and
                // ColorPadding 3 on each side gives 50-2-5-6=37. Negative results are clamped to
                // zero.
                int width = Size.Width - 2 * OwningColumn.DefaultCellStyle.Padding.Right - 5 - internalBorder.Left - internalBorder.Right;
                if (width < 0) width = 0;

                int height = Size.Height - 2 * OwningColumn.DefaultCellStyle.Padding.Bottom - 5 - internalBorder.Top - internalBorder.Bottom;
                if (height < 0) height = 0;

                using (Brush brush = new SolidBrush(color))
                    graphics.FillRectangle(brush, x, y, width, height);
            }
        }
    }
}
