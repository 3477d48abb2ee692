/*
 * Dialog that edits the LLD, ULD and niters background settings of the active spectrum, with LLD
 * and ULD shown divided by the rebin factor. Each accepted edit is pushed straight to the parent
 * form and the spectrum reprocessed, so changes preview live; lld, uld and niters hold the last
 * loaded or applied values, which closing restores when the controls differ. The
 * preventNudGeneral_ValueChanged flag stops value changes made by code from triggering validation
 * and reprocessing.
 */
using welroNor.Util;
using System;
using System.Windows.Forms;

namespace welroNor
{
    public partial class ConfigureBackGround : Form
    {
        private welroNorMain m_parent;
        /// <summary>
        /// Committed values: set on load and by Apply, and restored on close.
        /// </summary>
        decimal lld, uld, niters;

        public ConfigureBackGround(welroNorMain pForm)
        {
            InitializeComponent( );
            m_parent = pForm;
        }

        bool preventNudGeneral_ValueChanged = false;
        private void nudGeneral_ValueChanged(object sender, EventArgs e)
        {
            if (preventNudGeneral_ValueChanged) return;
            decimal num = -1;
            Spectrum spec = Mc2Settings .ActiveSpectrum;
            // Integer division, so 16384 points at rebin factor 4 give 4096 bins and ULD must stay
            // below 4096.
            int bins = spec .spectrumList .Count/spec .rebin .rebinFactor;
            NumericUpDown senderNumUpDown = sender as NumericUpDown;
            if (senderNumUpDown == nudLLD)
                if (senderNumUpDown .Value < nudULD .Value && senderNumUpDown .Value >= 0)
                    num = senderNumUpDown.Value;
                else
                    num = lld;
            else if (senderNumUpDown == nudULD)
                if (senderNumUpDown .Value > nudLLD .Value && senderNumUpDown .Value < bins)
                    num = senderNumUpDown .Value;
                else
                    num = uld;
            else if (senderNumUpDown == nudniters)
                if (senderNumUpDown .Value > 0)
                    num = senderNumUpDown .Value;
                else
                    num = niters;
            // An invalid entry is replaced by the committed value; that assignment raises this
            // handler again, which then accepts and applies it.
            if (senderNumUpDown .Value == num)
                ConfigureSpectrumBackGround( );
            else
                senderNumUpDown .Value = num;
        }

        private void ConfigureBackGround_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing without Apply, including through Cancel, rolls the controls back and
            // reapplies the committed settings once; the flag keeps the three assignments from
            // each reprocessing.
            if (nudLLD .Value != lld || nudULD .Value != uld || nudniters .Value != niters)
            {
                preventNudGeneral_ValueChanged = true;
                nudLLD .Value = lld;
                nudULD .Value = uld;
                nudniters .Value = niters;
                preventNudGeneral_ValueChanged = false;
                ConfigureSpectrumBackGround( );
            }
            Mc2Settings .configureBackGroundOpen = false;
            m_parent .EnableDisableForms( true );
            this .TopMost = false;
            m_parent .RefreshZedGraph( );
            Dispose( true );
        }

        private void ConfigureBackGround_Load(object sender, EventArgs e)
        {
            Mc2Settings .configureBackGroundOpen = true;
            this .TopMost = true;

            preventNudGeneral_ValueChanged = true;

            Spectrum spec = Mc2Settings .ActiveSpectrum;
            // Maximums are set before the values so the loaded values fit the range; NumericUpDown
            // throws when Value falls outside Minimum and Maximum.
            nudLLD .Maximum = General .DoubleToDecimal( spec .spectrumList [ spec .spectrumList .Count - 1 ] .X / spec .rebin .rebinFactor );
            nudULD .Maximum = General .DoubleToDecimal( spec .spectrumList [ spec .spectrumList .Count - 1 ] .X / spec .rebin .rebinFactor );
            lld = spec .LLD / spec .rebin .rebinFactor;
            uld = spec .ULD / spec .rebin .rebinFactor;
            niters = spec .niters;
            nudLLD .Value = lld;
            nudULD .Value = uld;
            nudniters .Value = niters;

            // Applied once here, after all three controls hold consistent values.
            preventNudGeneral_ValueChanged = false;
            ConfigureSpectrumBackGround( );
        }

        public void ConfigureSpectrumBackGround()
        {
            m_parent .ConfigureSpectrumBackGround( nudLLD .Value, nudULD .Value, nudniters .Value );
            m_parent .UpdateAndReprocessSpectrum( Mc2Settings .ActiveSpectrum );
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            lld = nudLLD .Value;
            uld = nudULD .Value;
            niters = nudniters .Value;
            ConfigureSpectrumBackGround( );
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this .Close( );
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            btnApply_Click( sender, e );
            this .Close( );
        }
    }
}
