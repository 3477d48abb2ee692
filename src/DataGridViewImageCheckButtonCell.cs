/*
 * Turns the image button cell into a two-state toggle that shows one image when checked and
 * another when unchecked. Checked, CheckedImage and UncheckedImage all drive the inherited Icon,
 * so the shown image follows the state. Each time Icon is set, the grey copy for the disabled look
 * is rebuilt.
 */
using System.Windows.Forms;
using System.Drawing;

namespace welroNor
{
    public class DataGridViewImageCheckButtonCell : DataGridViewImageButtonCell
    {
        private bool checkedState;
        private Image checkedImage;
        private Image uncheckedImage;

        public bool Checked
        {
            get { return checkedState; }
            set
            {
                // Icon is reassigned even when the state is unchanged, which rebuilds the grey
                // copy.
                checkedState = value;

                if (checkedState == false)
                    Icon = uncheckedImage;
                else
                    Icon = checkedImage;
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
                // A new checked image is shown at once only while checked; otherwise it is kept
                // for the next switch.
                checkedImage = value;

                if(Checked == true)
                    Icon = checkedImage;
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
                    Icon = uncheckedImage;
            }
        }
       
        public override object Clone()
        {
            DataGridViewImageCheckButtonCell cell = (DataGridViewImageCheckButtonCell)base.Clone();
           
            // Checked is copied before the two images, so the image setter that matches the copied
            // state updates the clone's Icon once its image field is filled.
            cell.Checked = Checked;
            cell.CheckedImage = CheckedImage;
            cell.UncheckedImage = UncheckedImage;

            return cell;
        }

        public DataGridViewImageCheckButtonCell()
        {
            commonConstructor();            
        }
        public DataGridViewImageCheckButtonCell(Image uncheckedI, Image checkedI)
        {
            commonConstructor();   
            // The checked image field is assigned directly; the unchecked image goes through its
            // setter so Icon shows it for the initial unchecked state.
            checkedImage    = checkedI;
            UncheckedImage  = uncheckedI;

        }

        /// <summary>
        /// Starts unchecked with no images. Icon is not touched here, so the parameterless
        /// constructor keeps the null Icon set by the base constructor.
        /// </summary>
        private void commonConstructor()
        {
            checkedState    = false;
            checkedImage    = null;
            uncheckedImage  = null;
        }

    }
}
