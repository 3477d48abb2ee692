/*
 * Shows an image centered on a button cell and swaps it for a grey copy while the cell is
 * disabled. The Icon setter keeps the supplied image and builds its greyscale copy once.
 * updateIcon then picks which of the two Paint draws, and it runs again whenever Icon or the
 * hiding Enabled property is set. Paint draws the base button first and the chosen image on top.
 */
using System.Windows.Forms;
using System.Drawing;

namespace welroNor
{
    public class DataGridViewImageButtonCell : DataGridViewDisableButtonCell
    {
        private Image icon;
        private Image originalIcon;
        private Image grayScaledIcon;

        /// <summary>
        /// The image is cast to Bitmap, so another Image subclass throws an InvalidCastException.
        /// Each pixel's grey level weights red, green and blue by 0.30, 0.59 and 0.11 and keeps
        /// alpha: a pixel of (200,100,50) gives 60+59+5.5, truncated to 124 on all three channels.
        /// </summary>
        private Image MakeGrayscale(Image _original)
        {
            if (_original == null)
                return null;

            //create a blank bitmap the same size as original
            Bitmap original = (Bitmap)_original;
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //make the two for loops go through every pixel in image
            for (int x = 0; x < original.Width; x++)
            {
                for (int y = 0; y < original.Height; y++)
                {
                    //get colour of current pixel in loop
                    Color col = original.GetPixel(x, y);

                    //get greyscale average
                    int avg = (int)(col.R * .30 + col.G * .59 + col.B * .11);

                    //make color struct
                    Color newColor = Color.FromArgb(col.A, avg, avg, avg);

                    // Paint every pixel
                    newBitmap.SetPixel(x, y, newColor);
                }
            }

            //create new image from bitmap and return it
            return newBitmap;
        }

        /// <summary>
        /// icon is the image actually painted; a null Icon leaves both copies null, so nothing is
        /// drawn in either state.
        /// </summary>
        private void updateIcon()
        {
            if (Enabled)
                icon = originalIcon;
            else
                icon = grayScaledIcon;
        }

        public Image Icon
        {
            get { return originalIcon; }
            set 
            {
                originalIcon    = value;
                grayScaledIcon  = MakeGrayscale(originalIcon);

                updateIcon();
            }
        }

        /// <summary>
        /// Hides the base property, so the image swap happens only when Enabled is set through this
        /// type.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                updateIcon();
            }
        }
       
        /// <summary>
        /// Reassigning Icon on the clone rebuilds its grey copy and picks the shown image from the
        /// clone's own Enabled value.
        /// </summary>
        public override object Clone()
        {
            DataGridViewImageButtonCell cell = (DataGridViewImageButtonCell)base.Clone();
           
            cell.Icon = Icon;

            return cell;
        }

        public DataGridViewImageButtonCell()
        {
            Icon    = null;
        }
        public DataGridViewImageButtonCell(Image ic)
        {
            Icon    = ic;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // Paint the icon
            if (icon != null)
            {
                // The image is centered using the cell Size and shifted one pixel left: a 16x16
                // image in a 40x24 cell lands at Left+11, Top+4. An image larger than the cell
                // gets a negative offset.
                int x = cellBounds.Left + (Size.Width - icon.Size.Width) / 2 - 1;
                int y = cellBounds.Top + (Size.Height - icon.Size.Height) / 2;


                graphics.DrawImage(icon, x, y, icon.Size.Width, icon.Size.Height);

            }                
        }
    }
}
