/*
 * Lists the factors 1, 2, 4, 8 and 16, selects the active spectrum's current factor if listed (1
 * when there is no active spectrum), and on OK has the main window rebin the spectrum and update
 * its rebinning text. Cancel closes through its DialogResult alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Modal dialog choosing the rebin factor of the active spectrum among those the N42 reader
    /// accepts.
    /// </summary>
    public class SetRebin : Form
    {
        private readonly welroNorMain m_parent;
        private Label lblFactor;
        private ComboBox cmbFactor;
        private Button btnOK;
        private Button btnCancel;

        private static readonly int[] Factors = { 1, 2, 4, 8, 16 };

        public SetRebin(welroNorMain pForm)
        {
            InitializeComponent();
            m_parent = pForm;
            foreach (int f in Factors)
                cmbFactor.Items.Add(f);
            Spectrum spect = Mc2Settings.ActiveSpectrum;
            cmbFactor.SelectedItem = spect != null ? spect.rebin.rebinFactor : 1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Spectrum spect = Mc2Settings.ActiveSpectrum;
            int factor = (int)cmbFactor.SelectedItem;
            // Nothing is applied without an active spectrum or when the factor is unchanged;
            // Rebinningtext is given the state after ApplySpectrumRebin.
            if (spect != null && factor != spect.rebin.rebinFactor)
            {
                m_parent.ApplySpectrumRebin(spect, factor);
                m_parent.Rebinningtext(spect.rebin.isRebinned);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            lblFactor = new Label();
            cmbFactor = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblFactor.Location = new Point(12, 15);
            lblFactor.Size = new Size(90, 20);
            lblFactor.Text = "Rebin factor:";
            cmbFactor.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFactor.Location = new Point(105, 12);
            cmbFactor.Size = new Size(80, 21);
            cmbFactor.Name = "cmbFactor";
            btnOK.Location = new Point(30, 50);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(115, 50);
            btnCancel.Text = "Cancel";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(220, 85);
            Controls.AddRange(new Control[] { lblFactor, cmbFactor, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SetRebin";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Rebin";
            ResumeLayout(false);
        }
    }
}
