/*
 * Image cell for a DataGridView that shows one of two images depending on a boolean checked state.
 * Setting Checked, or setting whichever image matches the current state, writes that image into
 * the cell's Value. Clone carries the state and both images over to the new cell.
 */
using System.Windows.Forms;
using System.Drawing;

namespace welroNor
{
    public class DataGridViewCheckedImageCell : DataGridViewImageCell
    {
        bool checkedState;

        Image checkedImage; // never a good idea to allow the cells to have different values
        Image uncheckedImage; // for these 2 fields, ie. they should be common between cells

        public bool Checked
        {
            get
            {
                return checkedState;
            }
            set
            {
                checkedState = value;
                // Value follows the state: false shows uncheckedImage, true shows checkedImage.
                if (!checkedState)
                    Value = uncheckedImage;
                else
                    Value = checkedImage;
            }
        }

        public Image CheckedImage
        {
            get
            {
                return checkedImage;
            }
            set
            {
                checkedImage = value;
                // Value is refreshed only when this image is the one on show, so replacing the
                // hidden image leaves the display alone.
                if (Checked == true)
                    Value = checkedImage;
            }
        }

        public Image UncheckedImage
        {
            get
            {
                return uncheckedImage;
            }
            set
            {
                uncheckedImage = value;
                if (Checked == false)
                    Value = uncheckedImage;
            }
        }

        public override object Clone()
        {
            DataGridViewCheckedImageCell dataGridViewCell =
                (DataGridViewCheckedImageCell)base.Clone();
            // Checked is copied first, so the image setters below push the image matching that
            // state into the clone's Value.
            dataGridViewCell.Checked = this.Checked;
            dataGridViewCell.CheckedImage = this.CheckedImage;
            dataGridViewCell.UncheckedImage = this.UncheckedImage;
            return dataGridViewCell;
        }

        public DataGridViewCheckedImageCell()
        {
            commonConstructor();
        }

        public DataGridViewCheckedImageCell(Image uncheckedI, Image checkedI)
        {
            commonConstructor();

            // The fields are set directly rather than through the properties, so Value is not
            // assigned until Checked or an image setter runs.
            checkedImage = checkedI;
            uncheckedImage = uncheckedI;
        }

        private void commonConstructor()
        {
            checkedState = false;
            checkedImage = null;
            uncheckedImage = null;
        }

    }
}
