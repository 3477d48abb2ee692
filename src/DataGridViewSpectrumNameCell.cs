/*
 * Text cell that stores a Spectrum object as its value and displays that spectrum's name.
 */
using System.Windows.Forms;

namespace welroNor
{
    public class DataGridViewSpectrumNameCell : DataGridViewTextBoxCell
    {
        private Spectrum spectrum;

        public new  object Value
        {
            get
            {

                return spectrum;
            }

            set
            { 
                // A non-null value that is not a Spectrum throws on the cast, and null shows an
                // empty cell. Reads through a base-typed reference return the name text, not the
                // Spectrum.
                spectrum = (Spectrum)value; 

                if (spectrum != null)
                    base.Value = spectrum.spectrumName;
                else
                    base.Value = "";
            }
        }
        
    }
}
