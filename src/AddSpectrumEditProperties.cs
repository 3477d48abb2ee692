/*
 * Builds one label and drop-down list per N42 field from the parallel Fields and Captions arrays,
 * preselecting each from the incoming EditPropertyFields. On OK a new EditPropertyFields is
 * assembled from the four selected indexes plus the original ADC bit count and exposed through
 * ResultFields. Cancel leaves ResultFields equal to the object passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace welroNor
{
    /// <summary>
    /// Edits the N42 descriptive fields of a new online spectrum: instrument, radiation, detector and
    /// measurement types. The ADC bits are kept.
    /// </summary>
    public class AddSpectrumEditProperties : Form
    {
        private readonly EditPropertyFields m_fields;
        /// <summary>
        /// Indexes 0 to 3 match Fields, Captions and the values array in the constructor.
        /// Reordering one array without the others pairs a field with the wrong value.
        /// </summary>
        private readonly ComboBox[] combos = new ComboBox[4];
        private static readonly N42PropertyFields[] Fields = { N42PropertyFields.InstrumentType, N42PropertyFields.RadiationType, N42PropertyFields.DetectorType, N42PropertyFields.MeasureType };
        private static readonly string[] Captions = { "Instrument", "Radiation", "Detector", "Measurement" };

        public EditPropertyFields ResultFields { get; private set; }

        public AddSpectrumEditProperties(EditPropertyFields fields)
        {
            m_fields = fields;
            // Set before the dialog is shown, so a cancelled dialog returns the unchanged input.
            ResultFields = fields;
            int[] values = { fields.instrumentType, fields.radiationType, fields.detectorType, fields.measureType };
            SuspendLayout();
            for (int i = 0; i < Fields.Length; i++)
            {
                Label lbl = new Label();
                // Each row sits 30 pixels lower than the last. Labels start 3 pixels below their
                // combo so the text lines up.
                lbl.Location = new Point(12, 15 + i * 30);
                lbl.Size = new Size(90, 20);
                lbl.Text = Captions[i];
                combos[i] = new ComboBox();
                combos[i].DropDownStyle = ComboBoxStyle.DropDownList;
                combos[i].Location = new Point(105, 12 + i * 30);
                combos[i].Size = new Size(240, 21);
                combos[i].Items.AddRange(EditPropertyFields.N42PropertyFieldNames(Fields[i]));
                // The stored value is used directly as a list index, so it must lie within the
                // names returned for that field. An out-of-range value throws here.
                combos[i].SelectedIndex = values[i];
                Controls.Add(lbl);
                Controls.Add(combos[i]);
            }
            Button btnOK = new Button();
            Button btnCancel = new Button();
            btnOK.Location = new Point(185, 135);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(270, 135);
            btnCancel.Text = "Cancel";
            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(360, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddSpectrumEditProperties";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Spectrum Properties";
            ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Argument order is ADC bits, then instrument, radiation, detector and measure type,
            // matching combos 0 to 3.
            ResultFields = new EditPropertyFields(m_fields.ADCNBits, combos[0].SelectedIndex, combos[1].SelectedIndex, combos[2].SelectedIndex, combos[3].SelectedIndex);
            // The OK button has no DialogResult of its own, so this line is what makes ShowDialog
            // return OK.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
