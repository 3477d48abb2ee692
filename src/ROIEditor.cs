/*
 * Shows the active spectrum's ROIs in a read-only grid whose row i is ROI i, and runs a two-state
 * edit: StartEdit opens it for a new ROI or the selected one, graph clicks arrive through
 * TextBoxesStartEnd, ApplyROI checks and stores the bins, and EndEdit closes it. Stored or removed
 * ROIs go through the main window's UpdateAndReprocessSpectrum and then a full reload of the grid.
 * UpdateLayout sets the controls for the current state after each such change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using welroNor.Properties;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Dockable editor of the active spectrum's ROIs. Add or Modify starts an edit: the start and
    /// end boxes are filled by typing or by two clicks on the graph (creatingROI), then Done stores
    /// the ROI and Cancel drops the edit. Bins are those shown, so rebinned when the spectrum is.
    /// </summary>
    public class ROIEditor : DockContent
    {
        /// <summary>True while an ROI is being defined: graph clicks then fill the start and end boxes.</summary>
        public static bool creatingROI = false;
        /// <summary>Raised while the main window selects a row, so the selection is not acted on.</summary>
        public static bool avoidROISelectedRowChange = false;

        private readonly welroNorMain m_parent;
        /// <summary>
        /// The ROI replaced by the current edit; null when the edit adds a new one.
        /// </summary>
        private ROI modifiedROI;
        /// <summary>
        /// Which box the next graph click fills; reset to start by each new edit.
        /// </summary>
        private bool nextClickIsStart = true;

        private DataGridView dgvROI;
        private TextBox txtStart;
        private TextBox txtEnd;
        private Label lblStart;
        private Label lblEnd;
        private Button btnAdd;
        private Button btnModify;
        private Button btnRemove;
        private Button btnDone;
        private Button btnCancel;

        public ROIEditor(welroNorMain pForm)
        {
            InitializeComponent();
            m_parent = pForm;
            ReloadROIEditor();
        }

        private Spectrum ActiveSpectrum { get { return Mc2Settings.ActiveSpectrum; } }

        private ROI SelectedROI
        {
            get
            {
                Spectrum spect = ActiveSpectrum;
                if (spect == null || dgvROI.SelectedRows.Count == 0)
                    return null;
                int index = dgvROI.SelectedRows[0].Index;
                // The grid row index is the ROI's list index, which holds because rows are filled
                // in list order; an index past the end of the list gives null.
                return index < spect.ROI.Count ? spect.ROI[index] : null;
            }
        }

        public void EnableDisableForm(bool state)
        {
            Enabled = state;
        }

        /// <summary>Refreshes the figures of the rows, rebuilding them when the ROI count changed.</summary>
        public void UpdateROIEditor()
        {
            Spectrum spect = ActiveSpectrum;
            if (spect == null)
            {
                ClearROIEditor();
                return;
            }
            // Same count: the rows are refilled in place, keeping the selection; a different count
            // rebuilds the grid, which clears it.
            if (dgvROI.Rows.Count != spect.ROI.Count)
            {
                ReloadROIEditor();
                return;
            }
            for (int i = 0; i < spect.ROI.Count; i++)
                FillRow(dgvROI.Rows[i], i, spect.ROI[i]);
            UpdateLayout();
        }

        public void ReloadROIEditor()
        {
            // Clearing and adding rows raises SelectionChanged; the flag keeps the handler from
            // moving the pointer meanwhile.
            avoidROISelectedRowChange = true;
            dgvROI.Rows.Clear();
            Spectrum spect = ActiveSpectrum;
            if (spect != null)
            {
                for (int i = 0; i < spect.ROI.Count; i++)
                    FillRow(dgvROI.Rows[dgvROI.Rows.Add()], i, spect.ROI[i]);
            }
            // Leaves no row selected after the rebuild, so Modify and Remove stay disabled until
            // one is picked.
            dgvROI.ClearSelection();
            avoidROISelectedRowChange = false;
            UpdateLayout();
        }

        public void ClearROIEditor()
        {
            avoidROISelectedRowChange = true;
            dgvROI.Rows.Clear();
            avoidROISelectedRowChange = false;
            txtStart.Text = "";
            txtEnd.Text = "";
            UpdateLayout();
        }

        public void SelectROIRow(int index)
        {
            dgvROI.ClearSelection();
            if (index >= 0 && index < dgvROI.Rows.Count)
                dgvROI.Rows[index].Selected = true;
        }

        /// <summary>A graph click while an ROI is defined: the first fills the start, the second the end.</summary>
        public void TextBoxesStartEnd(string bin)
        {
            if (!creatingROI)
                return;
            // Clicks alternate: bins 40 then 90 give start 40 and end 90; a third click at 120
            // starts over with start 120 and an empty end.
            if (nextClickIsStart)
            {
                txtStart.Text = bin;
                txtEnd.Text = "";
            }
            else
            {
                txtEnd.Text = bin;
            }
            nextClickIsStart = !nextClickIsStart;
        }

        public void UpdateLayout()
        {
            bool hasSpectrum = ActiveSpectrum != null;
            // During an edit only Done, Cancel and the two boxes are active; Modify and Remove
            // also need a selected ROI.
            btnAdd.Enabled = hasSpectrum && !creatingROI;
            btnModify.Enabled = hasSpectrum && !creatingROI && SelectedROI != null;
            btnRemove.Enabled = hasSpectrum && !creatingROI && SelectedROI != null;
            btnDone.Enabled = creatingROI;
            btnCancel.Enabled = creatingROI;
            txtStart.Enabled = creatingROI;
            txtEnd.Enabled = creatingROI;
        }

        private static void FillRow(DataGridViewRow row, int index, ROI r)
        {
            // The ROI number is 1-based; start and end are the rebinned bins, matching what is
            // typed into the boxes.
            row.SetValues(index + 1, r.startBinRebinned, r.endBinRebinned, r.grossTotal, r.netTotal,
                r.centroid.ToString("N2"), r.fwhm.ToString("N2"), r.uncertainty.ToString("N2"));
        }

        private void StartEdit(ROI roi)
        {
            modifiedROI = roi;
            creatingROI = true;
            nextClickIsStart = true;
            txtStart.Text = roi == null ? "" : roi.startBinRebinned.ToString();
            txtEnd.Text = roi == null ? "" : roi.endBinRebinned.ToString();
            UpdateLayout();
        }

        private void EndEdit()
        {
            creatingROI = false;
            modifiedROI = null;
            // The main window removes its ROI pointers after Done and after Cancel alike.
            m_parent.RemoveROIPointers();
            UpdateLayout();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            StartEdit(null);
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            StartEdit(SelectedROI);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            ROI roi = SelectedROI;
            if (roi == null)
                return;
            ActiveSpectrum.ROI.Remove(roi);
            Reprocess();
        }

        /// <summary>
        /// Stores the edited ROI: start and end are bins as shown, with start before end and both
        /// inside the spectrum. Returns false, after a message, when they are refused.
        /// </summary>
        public bool ApplyROI(string startText, string endText)
        {
            Spectrum spect = ActiveSpectrum;
            int start, end;
            if (spect == null)
                return false;
            // Checks run in order: both texts must parse as integers, then start must be below
            // end, then both must lie in 0 to nbins - 1, so with 1024 bins 1023 is the highest
            // end. A refusal leaves the edit open.
            if (!int.TryParse(startText, out start) || !int.TryParse(endText, out end))
            {
                MessageBox.Show("Start and end must be whole bin numbers.", "ROI Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (start >= end)
            {
                MessageBox.Show("The start of the ROI must be lower than its end.", "ROI Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (start < 0 || end >= spect.nbins)
            {
                MessageBox.Show("The ROI must lie between bin 0 and bin " + (spect.nbins - 1) + ".", "ROI Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // A modified ROI is taken out first so the edit replaces it instead of adding a copy.
            if (modifiedROI != null)
                spect.ROI.Remove(modifiedROI);
            // Shown bins are scaled by the rebin factor: with factor 4, start 10 and end 20 become
            // 40 and 80.
            int factor = spect.rebin.rebinFactor;
            new ROI(spect, start * factor, end * factor);
            // Sorting keeps the list order that the grid's row index relies on.
            spect.SortROIList();
            Reprocess();
            EndEdit();
            return true;
        }

        private void Reprocess()
        {
            m_parent.UpdateAndReprocessSpectrum(ActiveSpectrum);
            ReloadROIEditor();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            ApplyROI(txtStart.Text, txtEnd.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            EndEdit();
            ReloadROIEditor();
        }

        private void dgvROI_SelectionChanged(object sender, EventArgs e)
        {
            // Buttons follow the selection even when the change is ignored below.
            UpdateLayout();
            ROI roi = SelectedROI;
            if (avoidROISelectedRowChange || roi == null)
                return;
            // The pointer moves into the selected ROI, which shows its figures in the properties.
            avoidROISelectedRowChange = true;
            // The flag is held while the pointer moves so a row selection coming back from the
            // main window is not acted on again; the pointer goes to the middle bin by integer
            // division, so an ROI from 40 to 91 puts it at 65.
            welroNorMain.MainF.SetPointerAtBin((roi.startBinRebinned + roi.endBinRebinned) / 2);
            avoidROISelectedRowChange = false;
        }

        private void ROIEditor_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            m_parent.ShowHelpWindow(Tag.ToString());
            hlpevent.Handled = true;
        }

        private void ROIEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An open edit is ended first so the shared creatingROI flag is not left true after
            // the editor closes.
            if (creatingROI)
                EndEdit();
            m_parent.MakeROIENull();
            // The window is disposed here unless it is docked as a document.
            if (DockState != DockState.Document)
                Dispose(true);
        }

        private static Button CreateButton(string text, Image image, Point location, EventHandler click)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Image = image;
            btn.ImageAlign = ContentAlignment.MiddleLeft;
            btn.TextAlign = ContentAlignment.MiddleRight;
            btn.Location = location;
            btn.Size = new Size(80, 26);
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// Column names are the captions without " %", so "Uncertainty %" is named Uncertainty; the
        /// help file name is kept in Tag for the HelpRequested handler.
        /// </summary>
        private void InitializeComponent()
        {
            dgvROI = new DataGridView();
            lblStart = new Label();
            lblEnd = new Label();
            txtStart = new TextBox();
            txtEnd = new TextBox();
            Panel pnlEdit = new Panel();
            btnAdd = CreateButton("Add", Resources.ROIE_ADD, new Point(4, 4), btnAdd_Click);
            btnModify = CreateButton("Modify", Resources.ROIE_MOD, new Point(88, 4), btnModify_Click);
            btnRemove = CreateButton("Remove", Resources.ROIE_REM, new Point(172, 4), btnRemove_Click);
            btnDone = CreateButton("Done", Resources.ROIE_DONE, new Point(450, 4), btnDone_Click);
            btnCancel = CreateButton("Cancel", Resources.ROIE_CANC, new Point(534, 4), btnCancel_Click);
            ((System.ComponentModel.ISupportInitialize)dgvROI).BeginInit();
            SuspendLayout();

            dgvROI.Dock = DockStyle.Fill;
            dgvROI.AllowUserToAddRows = false;
            dgvROI.AllowUserToDeleteRows = false;
            dgvROI.ReadOnly = true;
            dgvROI.MultiSelect = false;
            dgvROI.RowHeadersVisible = false;
            dgvROI.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvROI.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string column in new string[] { "ROI", "Start", "End", "Gross", "Net", "Centroid", "FWHM", "Uncertainty %" })
                dgvROI.Columns.Add(column.Replace(" %", ""), column);
            dgvROI.Name = "dgvROI";
            dgvROI.SelectionChanged += dgvROI_SelectionChanged;

            lblStart.Location = new Point(262, 9);
            lblStart.Size = new Size(35, 20);
            lblStart.Text = "Start";
            txtStart.Location = new Point(298, 6);
            txtStart.Size = new Size(55, 20);
            txtStart.Name = "txtStart";
            lblEnd.Location = new Point(358, 9);
            lblEnd.Size = new Size(30, 20);
            lblEnd.Text = "End";
            txtEnd.Location = new Point(390, 6);
            txtEnd.Size = new Size(55, 20);
            txtEnd.Name = "txtEnd";

            pnlEdit.Dock = DockStyle.Top;
            pnlEdit.Height = 34;
            pnlEdit.Controls.AddRange(new Control[] { btnAdd, btnModify, btnRemove, lblStart, txtStart, lblEnd, txtEnd, btnDone, btnCancel });

            ClientSize = new Size(620, 180);
            Controls.Add(dgvROI);
            Controls.Add(pnlEdit);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            Name = "ROIEditor";
            TabText = "ROI Editor";
            Text = "ROI Editor";
            Tag = "ROI Editor.htm";
            FormClosing += ROIEditor_FormClosing;
            HelpRequested += ROIEditor_HelpRequested;
            ((System.ComponentModel.ISupportInitialize)dgvROI).EndInit();
            ResumeLayout(false);
        }
    }
}
