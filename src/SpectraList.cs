using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using welroNor.Properties;
using welroNor.Util;
using System.Globalization;

namespace welroNor
{
    /// <summary>
    /// Dockable list of loaded spectra, one row per spectrum, with the Spectrum object held in the
    /// name cell. Rows and Histogram.spectrumObjects are matched by reference. Indexes into
    /// spectrumObjects passed by the parent are translated to rows here.
    /// </summary>
    public class SpectraList : DockContent
    {
        #region Fields (16) 

        /// <summary>
        /// Guard that is true for the whole of ActiveSpectrumChange. While it is set,
        /// SetStopCriteria only moves the menu check and StopCriteriaClicked ignores clicks.
        /// Restoring a spectrum's stored criterion into the toolbar therefore never writes it back
        /// to the channel.
        /// </summary>
        private bool check;

        private readonly Image LED_AcqOFF;
        private readonly Image LED_AcqON;

        private readonly Image LED_AcqSAT;

        private welroNorMain m_parent;
        /// <summary>
        /// One tooltip shared by all grid cells, set on every cell enter and cleared on leave.
        /// </summary>
        private readonly ToolTip ToolTip1 = new ToolTip();

        #endregion Fields 

        #region Designer Fields

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton tsbStopCriteria;
        private ToolStripMenuItem manualToolStripMenuItem;
        private ToolStripMenuItem liveTimeToolStripMenuItem;
        private ToolStripMenuItem realTimeToolStripMenuItem;
        private ToolStripMenuItem countsToolStripMenuItem;
        private ToolStripTextBox txtStopCriteria;
        private ToolStripLabel toolStripLabel1;
        private CustomSelectionDataGridView dgvSpectraList;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private DataGridViewButtonColumn dataGridViewButtonColumn2;
        private DataGridViewButtonColumn dataGridViewButtonColumn3;
        private DataGridViewButtonColumn dataGridViewButtonColumn4;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private DataGridViewButtonColumn dataGridViewButtonColumn5;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbAddSpectrum;
        private ToolStripButton tsbSaveSpectrum;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn SpectrumNameColumn;
        private DataGridViewButtonColumn ColorColumn;
        private DataGridViewButtonColumn VisibleColumn;
        private DataGridViewButtonColumn ResetColumn;
        private DataGridViewButtonColumn DeleteColumn;
        private DataGridViewButtonColumn InfoColumn;
        private DataGridViewImageColumn AcqRunColumn;
        private ToolStripButton tsbConfigureAcquisition;
        private ToolStripButton tsbStartAcquisition;
        private ToolStripButton tsbArmAcquisition;
        private ToolStripButton tsbStopAcquisition;

        #endregion Designer Fields


        #region Constructor (1) 

        public SpectraList(welroNorMain pForm)
        {
            InitializeComponent();

            m_parent = pForm;

            LED_AcqOFF = Resources.SSA_AcqOFF;
            // Each LED image is tagged with its own literal so SetAcqLedBusy can tell which image
            // a cell shows. Tag is object, so those comparisons are by reference and rely on each
            // literal being one interned string.
            LED_AcqOFF.Tag = "LED_AcqOFF";
            LED_AcqON = Resources.SSA_AcqON;
            LED_AcqON.Tag = "LED_AcqON";
            LED_AcqSAT = Resources.SSA_AcqSAT;
            LED_AcqSAT.Tag = "LED_AcqSAT";

            // Templates are swapped before any row exists, and rows added later copy them. The
            // casts to these cell types throughout the class depend on this. It must follow
            // InitializeComponent, which creates the columns.
            dgvSpectraList.Columns[SpectrumNameColumn.Index].CellTemplate = new DataGridViewSpectrumNameCell();
            dgvSpectraList.Columns[ResetColumn.Index].CellTemplate = new DataGridViewImageButtonCell(Resources.SSA_Reset);
            dgvSpectraList.Columns[DeleteColumn.Index].CellTemplate = new DataGridViewImageButtonCell(Resources.SSA_Delete);
            dgvSpectraList.Columns[InfoColumn.Index].CellTemplate = new DataGridViewImageButtonCell(Resources.SSA_Info);

            dgvSpectraList.Columns[VisibleColumn.Index].CellTemplate = new DataGridViewImageCheckButtonCell(Resources.SSA_Visible, Resources.SSA_Invisible);

            // The run column shows LED_AcqON when checked and LED_AcqOFF otherwise. SetAcqLedBusy
            // later swaps the checked image between LED_AcqON and LED_AcqSAT.
            dgvSpectraList.Columns[AcqRunColumn.Index].CellTemplate = new DataGridViewCheckedImageCell(LED_AcqOFF, LED_AcqON);
            dgvSpectraList.Columns[ColorColumn.Index].CellTemplate = new DataGridViewColoredButtonCell();

            // Rows are built in spectrumObjects order, but later lookups match rows to spectra by
            // reference, not by position.
            for (int i = 0; i < Histogram.spectrumObjects.Count; i++)
            {
                AddSpectrum(Histogram.spectrumObjects[i]);
            }

            // With no active spectrum the last row becomes current; otherwise the row holding the
            // active spectrum does. ActiveSpectrumChange then brings the toolbar and visibility
            // buttons in line with that row.
            if (dgvSpectraList.Rows.Count > 0)
            {
                Spectrum activeSpect = Mc2Settings.ActiveSpectrum;

                for (int i = 0; i < dgvSpectraList.Rows.Count; i++)
                {
                    var spect = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[i].Cells[SpectrumNameColumn.Index]).Value;

                    if (activeSpect != null && spect == activeSpect)
                    {
                        dgvSpectraList.CurrentCell = dgvSpectraList.Rows[i].Cells[0];                        
                    }
                }

                if (activeSpect == null)
                {
                    dgvSpectraList.CurrentCell = dgvSpectraList.Rows[dgvSpectraList.Rows.Count - 1].Cells[0];
                }

                ActiveSpectrumChange();
            }
        }

        #endregion Constructor 


        #region Methods (60) 

        /// <summary>
        /// No spectrum: only Add stays enabled. Offline spectra only: Save is added. Any online
        /// spectrum: everything is enabled, with live, real and counts limited to what the selected
        /// spectrum's board supports.
        /// </summary>
        public void ManageEnabledDisabledFields()
        {
            tsbAddSpectrum.Enabled = true;

            if (!Histogram.atLeastOneSpectrumAdded)
            {
                tsbSaveSpectrum.Enabled = false;
                tsbConfigureAcquisition.Enabled = false;
                tsbStopCriteria.Enabled = false;
                txtStopCriteria.Enabled = false;
            }
            else if (!Histogram.atLeastOneOnlineSpectrumAdded)
            {
                tsbConfigureAcquisition.Enabled = false;
                tsbStopCriteria.Enabled = false;
                txtStopCriteria.Enabled = false;
                tsbSaveSpectrum.Enabled = true;
            }
            else
            {
                Channel channel = null;
                Spectrum sel_spect = GetSelectedSpectrum();
                if (sel_spect != null)
                {
                    channel = sel_spect.channel;
                }

                tsbConfigureAcquisition.Enabled = true;
                tsbStopCriteria.Enabled = true;
                txtStopCriteria.Enabled = true;
                tsbSaveSpectrum.Enabled = true;


                manualToolStripMenuItem.Enabled = true;
                // With no selected spectrum channel stays null, so only Manual remains enabled.
                realTimeToolStripMenuItem.Enabled = (channel != null) && channel.board.SupportsStopCriteriaRealTime;
                liveTimeToolStripMenuItem.Enabled = (channel != null) && channel.board.SupportsStopCriteriaLiveTime;
                countsToolStripMenuItem.Enabled = (channel != null) && channel.board.SupportsStopCriteriaCounts;
            }
        }

        /// <summary>
        /// set one led on or off
        /// </summary>
        /// <param name="spect"></param>
        /// <param name="busy"></param>
        public void SetAcqLedBusy(Spectrum spect, bool busy)
        {
            for (int i = 0; i < dgvSpectraList.Rows.Count; i++)
            {
                // get the spectrum
                var grid_row_spect = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[i].Cells[SpectrumNameColumn.Index]).Value;

                if (spect == grid_row_spect)
                {
                    //at this point we have found the row in which this spectrum is visualized
                    var led = (DataGridViewCheckedImageCell)dgvSpectraList.Rows[i].Cells[AcqRunColumn.Index];

                    // Busy swaps in the saturation image and not busy the normal running image;
                    // the off image is left alone. The tag test skips reassigning an image the
                    // cell already shows. Only the first row holding spect is changed.
                    if (busy && led.CheckedImage.Tag != LED_AcqSAT.Tag)
                    {
                        led.CheckedImage = LED_AcqSAT;
                    }
                    else if (!busy && led.CheckedImage.Tag != LED_AcqON.Tag)
                    {
                        led.CheckedImage = LED_AcqON;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// returns the active spectrum, i.e. the one corresponding to the selected row in the list
        /// </summary>
        /// <returns></returns>
        private Spectrum GetSelectedSpectrum()
        {
            // MultiSelect is off and selection is full-row, so at most one row is selected; null
            // means nothing is selected.
            DataGridViewSelectedRowCollection selRows = dgvSpectraList.SelectedRows;
            if (selRows.Count > 0)
            {
                return (Spectrum)((DataGridViewSpectrumNameCell)selRows[0].Cells[SpectrumNameColumn.Index]).Value;
            }
            return null;
        }

        /// <summary>
        /// Setting the appropriate flag for stop criteria, depending on which menu item has been clicked.
        /// Updates the ActiveSpectrum stopCriteria property.
        /// </summary>
        /// <param name="SCDropDown"></param>
        /// <param name="It"></param>
        private void SetStopCriteria(ToolStripDropDownButton SCDropDown, ToolStripMenuItem It)
        {
            // Every drop-down item is cast to ToolStripMenuItem, so the menu may hold only menu
            // items; a separator would make this foreach throw. Other checked items are cleared
            // before It is checked, so at most one stays checked. Checking It at the end raises
            // CheckStateChanged when the state changes, which refreshes the icon, unit label and
            // text box through StopCriteriaChanged.
            foreach (ToolStripMenuItem mi in SCDropDown.DropDownItems)
            {
                if (mi.Checked && mi != It)
                {
                    mi.Checked = false;
                }
                else if (mi == It)
                {
                    // this is the menu item we have selected
                    StopCriteria sc = GetStopCriteriaType(mi);
                    Spectrum actvSpect = GetSelectedSpectrum();
                    // now set the active spectrum to this setting, with the value in txtStopCriteria                    
                    if (actvSpect != null && !check && txtStopCriteria.Text != null && txtStopCriteria.Text != "")
                    {
                        var setStopCriteriaError = m_parent.SetStopCriteria(actvSpect, sc, Convert.ToUInt64(Convert.ToDouble(txtStopCriteria.Text)));
                        // A non-zero return is an error code that is only reported; the menu check
                        // still moves to the new item.
                        if (setStopCriteriaError != 0)
                        {
                            // endError while setting the stop criteria
                            MessageBox.Show("Cannot set stop criteria: ERR " + setStopCriteriaError, "Set stop criteria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

            //Set selected item and CheckState
            It.Checked = true;
        }

        /// <summary>
        /// from the dropdown ToolStripMenuItem, returns the stop criteria
        /// </summary>
        /// <param name="MI"></param>
        /// <returns></returns>
        private StopCriteria GetStopCriteriaType(ToolStripMenuItem MI)
        {
            // Manual is also the result for an item matching none of the four.
            StopCriteria setStopCriteria = StopCriteria.Manual;
            if (MI == manualToolStripMenuItem)
            {
                setStopCriteria = StopCriteria.Manual;
            }
            else if (MI == liveTimeToolStripMenuItem)
            {
                setStopCriteria = StopCriteria.Live;
            }
            else if (MI == realTimeToolStripMenuItem)
            {
                setStopCriteria = StopCriteria.Real;
            }
            else if (MI == countsToolStripMenuItem)
            {
                setStopCriteria = StopCriteria.Counts;
            }
            return setStopCriteria;
        }

        /// <summary>
        /// event handler for a stop criteria menu item click. Calls SetStopCriteria.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopCriteriaClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Clicks that arrive while ActiveSpectrumChange runs are dropped so they cannot push a
            // criterion to the channel mid-update.
            if (check)
            {
                return;
            }

            var MI = (ToolStripMenuItem)e.ClickedItem;   //Get item that was clicked
            var SCDropDown = sender as ToolStripDropDownButton;  //Get Drop Down Button
            SetStopCriteria(SCDropDown, MI);
        }

        /// <summary>
        /// updates the UI depending on the stop criteria that has been selected
        /// </summary>
        /// <param name="MI"></param>
        private void updateStopCriteriaFields(ToolStripMenuItem MI)
        {
            if (MI.Checked == true)
            {
                // The drop-down button takes the checked item's icon. The value box is enabled
                // only for live, real or counts, and then only when tsbStopCriteria is enabled.
                // Live and real time are in seconds and counts in counts; Manual shows no unit.
                bool stopCriteriaControls = false;
                string stopCriteriaMeasureUnit = "";

                //Update Button image and Tooltip to that of ToolStripMenuItem MI
                MI.OwnerItem.Image = MI.Image;
                if (MI == manualToolStripMenuItem)
                {
                    stopCriteriaControls = false;
                    stopCriteriaMeasureUnit = "";
                }
                else if (MI == liveTimeToolStripMenuItem)
                {
                    stopCriteriaControls = tsbStopCriteria.Enabled;
                    stopCriteriaMeasureUnit = "s";
                }
                else if (MI == realTimeToolStripMenuItem)
                {
                    stopCriteriaControls = tsbStopCriteria.Enabled;
                    stopCriteriaMeasureUnit = "s";
                }
                else if (MI == countsToolStripMenuItem)
                {
                    stopCriteriaControls = tsbStopCriteria.Enabled;
                    stopCriteriaMeasureUnit = "counts";
                }

                Spectrum spect = GetSelectedSpectrum();
                if (spect != null)
                {
                    // Writing Text raises TextChanged, so StopCriteriaValueChanged parses this
                    // text straight back into StopValue. With no selected spectrum the old text
                    // stays. StopValue is a double printed in the current culture, e.g. 300 gives
                    // "300".
                    txtStopCriteria.Text = spect.StopValue.ToString();
                }
                txtStopCriteria.Enabled = stopCriteriaControls;
                toolStripLabel1.Text = stopCriteriaMeasureUnit;
            }
        }

        /// <summary>
        /// event handler for a change in the stop criteria settings.
        /// Calls update fields when stop critiera is updated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopCriteriaChanged(object sender, EventArgs e)
        {
            var MI = (ToolStripMenuItem)sender;  //Get menu item that was clicked
            // CheckStateChanged fires on both checking and unchecking. Only the newly checked item
            // updates the toolbar, so clearing the previous item in SetStopCriteria has no effect
            // here.
            if (MI.Checked == true)
            {
                updateStopCriteriaFields(MI);  //Update UI
            }
        }

        private void updateAcquisitionControls(Spectrum spect)
        {
            if (spect == null)
            {
                return;
            }

            bool acquisitionRunning = spect.Running;
            // Offline spectra keep the configure button and the stop-criteria controls disabled.
            // Online spectra get the stop-criteria controls only while not running.
            bool hardwareSpecSelected = spect.Type == SpectrumType.Online;

            tsbConfigureAcquisition.Enabled = hardwareSpecSelected;
            tsbStopCriteria.Enabled = !acquisitionRunning & hardwareSpecSelected;

            ToolStripMenuItem foundMI = null;
            switch (spect.StopCriteria)
            {
                case StopCriteria.Manual:
                    foundMI = manualToolStripMenuItem;
                    break;
                case StopCriteria.Live:
                    foundMI = liveTimeToolStripMenuItem;
                    break;
                case StopCriteria.Real:
                    foundMI = realTimeToolStripMenuItem;
                    break;
                case StopCriteria.Counts:
                    foundMI = countsToolStripMenuItem;
                    break;
            }

            // set the corresponding checkbox and UI controls
            if (hardwareSpecSelected)
            {
                // For online spectra this checks the menu item that matches the stored criterion.
                // Outside ActiveSpectrumChange the same call also sends the text box value to the
                // channel. Offline spectra leave the menu as it was.
                SetStopCriteria(tsbStopCriteria, foundMI);
            }

            // Adding spectra is blocked while any channel runs, not only the selected one.
            txtStopCriteria.Enabled = !acquisitionRunning & hardwareSpecSelected;
            // it's not possible to add spectra during a multiple run acqusition
            tsbAddSpectrum.Enabled = (Mc2Settings.ChannelsRunStatus == ChannelsRunStatus.NoChannelRunning);
        }

        /// <summary>
        /// update all controls in the form, except the visibility button
        /// </summary>
        public void UpdateAllControls()
        {
            // Mc2Settings.ActiveSpectrum drives the toolbar. The loop then refreshes the name, run
            // LED and reset button of every row and leaves the visibility buttons as they are.
            Spectrum spect = Mc2Settings.ActiveSpectrum;

            updateAcquisitionControls(spect);

            // from all the spectra, we cycle to be able to select the one in the active spectrum
            for (int i = 0; i < dgvSpectraList.Rows.Count; i++)
            {
                //Get spectrum object
                Spectrum spectrumObject = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[i].Cells[SpectrumNameColumn.Index]).Value;

                var spectrumCell = (DataGridViewSpectrumNameCell)dgvSpectraList.Rows[i].Cells[SpectrumNameColumn.Index];
                var runCell = (DataGridViewCheckedImageCell)dgvSpectraList.Rows[i].Cells[AcqRunColumn.Index];
                var resetCell = (DataGridViewImageButtonCell)dgvSpectraList.Rows[i].Cells[ResetColumn.Index];

                // Clearing and then reassigning the same object gives the cell a new value, so its
                // text is drawn again from the spectrum's current name.
                spectrumCell.Value = null;
                spectrumCell.Value = spectrumObject;

                runCell.Checked = spectrumObject.Running;
                // Here the reset button follows whether the spectrum has a channel, whereas
                // AddSpectrum bases it on SpectrumType.Online.
                resetCell.Enabled = spectrumObject.channel != null;
            }
        }

        /// <summary>
        /// Internal actions to perform if acquisition is running or not. No commands are sent to the boards.
        /// Take mainly care of setting UI controls are the acquisitions starts or stops.
        /// </summary>
        /// <param name="running">Indicates whether the acquisition is running or not.</param>
        private void setAcqRunning(bool running)
        {
            // Acts on the selected row only; with no selection nothing changes.
            DataGridViewSelectedRowCollection selRows = dgvSpectraList.SelectedRows;
            if (selRows.Count > 0)
            {
                int selectedSpectraIndex = -1;
                // from all the spectra, we cycle to be able to select the one in the active spectrum
                Spectrum sl_spect = GetSelectedSpectrum();
                // A spectrum not in spectrumObjects leaves the index at -1. The list write-back
                // and SetAcqStateToStop are then skipped, while the LED is still updated.
                if (Histogram.spectrumObjects.Contains(sl_spect))
                {
                    selectedSpectraIndex = Histogram.spectrumObjects.IndexOf(sl_spect);
                }

                if (sl_spect == null)
                {
                    return;
                }

                sl_spect.Running = running;

                updateAcquisitionControls(sl_spect);

                //Update the checkbox in the running column
                ((DataGridViewCheckedImageCell)selRows[0].Cells[AcqRunColumn.Index]).Checked = sl_spect.Running;
                if (selectedSpectraIndex >= 0)
                {
                    Histogram.spectrumObjects[selectedSpectraIndex] = sl_spect;
                    // The parent is told about a stop by list index; a start needs no such call
                    // here.
                    if (!running)
                    {
                        m_parent.SetAcqStateToStop(selectedSpectraIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Start acquisition for the Selected Spectrum
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartAcquisitionClicked(object sender, EventArgs e)
        {
            StartStopAcquisition(0);
        }

        /// <summary>
        /// Start acquisition for the selected Spectrum, if the stop criteria are matched then
        /// the acquisition starts. Used only when the stop criteria are real time or live time.
        /// For the manual and the counts no difference between run and arm.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ArmAcquisitionClicked(object sender, EventArgs e)
        {
            StartStopAcquisition(1);
        }

        /// <summary>
        /// Stop acquisition on the Selected Spectrum
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopAcquisitionClicked(object sender, EventArgs e)
        {
            StartStopAcquisition(2);

            // After a stop, the value box reopens for any criterion except Manual, whether or not
            // the stop command succeeded.
            foreach (ToolStripMenuItem itm in tsbStopCriteria.DropDownItems)
            {
                if (itm.Checked)
                {
                    if (itm == manualToolStripMenuItem)
                    {
                        txtStopCriteria.Enabled = false;
                    }
                    else
                    {
                        txtStopCriteria.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts or stops acquisition depending on the value of the parameter option.
        /// </summary>
        /// <param name="option">Determins whether acquisition should be started (option = 0), 
        /// armed (option = 1) or stopped (option = 2).</param>
        public void StartStopAcquisition(int option)
        {
            if (dgvSpectraList.SelectedRows.Count > 0)
            {
                //Get spectrum object
                Spectrum sl_Spect = GetSelectedSpectrum();
                if (sl_Spect == null)
                {
                    return;
                }

                Channel aChan = sl_Spect.channel;

                // Spectra without a channel cannot be started or stopped; the request is ignored.
                if (aChan != null)
                {
                    var err = m_parent.ChannelStartStopAcquisition(aChan, option);
                    // A non-zero error leaves the UI unchanged. Arm and start both switch the row
                    // and the parent indicator to running, since there is no separate armed
                    // display.
                    if (err == 0 && option != 2)
                    {
                        // regardless of whether the acquisition has been armed or started, we set the GUI to run mode
                        setAcqRunning(true);
                        m_parent.ONImage();
                    }
                    else if (err == 0 && option == 2)
                    {
                        // the acquisition has been stopped
                        setAcqRunning(false);
                        m_parent.OFFImage();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the requested spectrum, and sets all colors in spectrum list correctly.
        /// </summary>
        /// <param name="index">Index of the spectrum to be deleted.</param>
        public void DeleteSpectrumFromSpectrList(int index)
        {
            // index is a position in Histogram.spectrumObjects, not a row number; the row is found
            // by reference.
            int rowIndex = -1;
            int newSelectedIndex = -1;

            for (int i = 0; i < dgvSpectraList.Rows.Count; i++)
            {
                //Get spectrum object
                Spectrum spectrumObject = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[i].Cells[SpectrumNameColumn.Index]).Value;

                // The selected row is found wherever it stands, so the last row that will remain is
                // reselected after every delete, as the histogram makes the last spectrum active.
                // For example, with 4 spectra newSelectedIndex = 2 once one is removed.
                if (spectrumObject == GetSelectedSpectrum() && Histogram.spectrumObjects.Count > 1)
                {
                    newSelectedIndex = Histogram.spectrumObjects.Count - 2;
                }
                if (Histogram.spectrumObjects.Contains(spectrumObject) && Histogram.spectrumObjects[index] == spectrumObject)
                {
                    rowIndex = i;
                }
            }

            if (rowIndex >= 0)
            {
                // The row goes before the list entry because the scan above reads
                // spectrumObjects[index].
                dgvSpectraList.Rows.RemoveAt(rowIndex);
            }

            // in this instance, the spectrum is already removed from ms_pSpectra
            // spectrumObjects should correspond to ms_pSpectra spectra
            Histogram.spectrumObjects.RemoveAt(index);

            m_parent.SaveConnections(); //Update SAVE and REVERT buttons

            // Without reselection the grid keeps whatever selection it has, and
            // ActiveSpectrumChange is not called from here.
            if (newSelectedIndex >= 0)
            {
                dgvSpectraList.Rows[newSelectedIndex].Selected = true;
                ActiveSpectrumChange();
            }
        }

        /// <summary>
        /// Event handler for the selection of a row in the spectrum list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActiveSpectrumChanged(object sender, EventArgs e)
        {
            ActiveSpectrumChange();
        }

        /// <summary>
        /// When a new active spectrum is selected from the spectrum list -> Update UI fields.
        /// Then go ahead and plot all the other spectra that are not currently being shown.
        /// </summary>
        public void ActiveSpectrumChange()
        {
            // Set first, so every toolbar update below stays local and sends nothing to the
            // hardware. That includes the menu check done inside updateAcquisitionControls. It is
            // cleared at the end whether or not a row was selected.
            check = true;

            if (dgvSpectraList.SelectedRows.Count > 0)
            {
                // A new Active spectrum has been selected from the list

                bool prevStatus = m_parent.GetZedGraphPreventRefresh();
                // The previous refresh flag is saved and restored afterwards, so a caller that had
                // already blocked refreshes keeps them blocked.
                m_parent.SetZedGraphPreventRefresh(true);   // prevent display of graph while changing spectrum

                //Update all the visibility buttons to their correct state
                bool hasHiddenSelectedSpectrum = false;
                // In this grid a checked visibility button means hidden, since ManageCellClick
                // passes !Checked as the visibility. The selected row's button is disabled so the
                // active spectrum cannot be hidden, and every other row gets its button back.
                foreach (DataGridViewRow row in dgvSpectraList.Rows)
                {
                    var cell = (DataGridViewImageCheckButtonCell)row.Cells[VisibleColumn.Index];
                    if (row.Selected)
                    {
                        cell.Enabled = false;           // cannot hide currently selected spectrum in spectrum list
                        if (cell.Checked)
                        {
                            cell.Checked = false;       // unhide the selected spectrum
                        }
                        else
                        {
                            hasHiddenSelectedSpectrum = true;    // the actual spectrum has been hidden and  we need to show it
                        }
                    }
                    else
                    {
                        cell.Enabled = true;            // all other spectra are set to visible in spectrum list
                    }
                }

                Spectrum sl_Spectrum = GetSelectedSpectrum();
                if (Histogram.spectrumObjects.Contains(sl_Spectrum))
                {
                    m_parent.SetActiveSpectrum(sl_Spectrum);
                    // MakeSpectrumVisible runs only when the selected row's button was checked and
                    // has just been cleared. A selected row whose button was already unchecked
                    // skips the call.
                    if (!hasHiddenSelectedSpectrum) // hasHiddenSelectedSpectrum - clicking too quickly on different spectra in spectrum List may result in setting a different spectrum as current visible spectrum
                    {
                        // safe
                        m_parent.MakeSpectrumVisible(Histogram.spectrumObjects.IndexOf(sl_Spectrum), true);     //Active spectra should always be visible
                    }
                }

                StopCriteria mode = StopCriteria.Manual;
                if (Histogram.spectrumObjects.Contains(sl_Spectrum))
                {
                    ulong nStopCriteria;
                    // The criterion and value are read from the parent by list index. mode is
                    // filled, but the menu is set from sl_Spectrum.StopCriteria inside
                    // updateAcquisitionControls. The ulong value becomes StopValue as a double,
                    // e.g. 600 becomes 600.0.
                    m_parent.GetStopCriteria(Histogram.spectrumObjects.IndexOf(sl_Spectrum), out mode, out nStopCriteria);
                    int actSpectIdx = Histogram.spectrumObjects.IndexOf(sl_Spectrum);
                    sl_Spectrum.StopValue = Convert.ToDouble(nStopCriteria);
                    Histogram.spectrumObjects[actSpectIdx] = sl_Spectrum;
                    updateAcquisitionControls(sl_Spectrum);
                    // Written after updateAcquisitionControls, whose menu update also rewrites the
                    // box from StopValue; both now hold the value read from the parent.
                    txtStopCriteria.Text = nStopCriteria.ToString();
                }

                m_parent.SetZedGraphPreventRefresh(prevStatus); // finished selecting spectrum - can now reset this flag
                // Called after the refresh flag is restored so the child windows can redraw.
                m_parent.UpdateAllChildWindows();   // this should make ZedGraphForm refresh
            }
            check = false;
        }

        /// <summary>
        /// this method updates the spectraList grid (dgvSpectraList) with a new row for a new spectrum
        /// the new spectrum should already have been added to the ms_pSpectra dictionary
        /// </summary>
        /// <param name="spect">Reference to a Spectrum object. The new spectrum.</param>
        public void AddSpectrum(Spectrum spect)
        {
            DataGridViewRowCollection rowCollection = dgvSpectraList.Rows;
            // Rows are only appended, so the new row's index is the old count. The name cell's
            // Value holds the Spectrum object itself, and every other method reads the spectrum
            // back from there.
            int added = rowCollection.Count;
            rowCollection.Add();

            ((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[added].Cells[SpectrumNameColumn.Index]).Value = spect;
            ((DataGridViewColoredButtonCell)dgvSpectraList.Rows[added].Cells[ColorColumn.Index]).Color = spect.spectrumColor;
            ((DataGridViewImageButtonCell)dgvSpectraList.Rows[added].Cells[ResetColumn.Index]).Enabled = spect.Type == SpectrumType.Online;
            // Reset is enabled only for online spectra. Update repaints the new row at once.
            dgvSpectraList.Update();
        }

        /// <summary>
        /// Called when the Add Spectrum button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddSpectrumClicked(object sender, EventArgs e)
        {
            m_parent.AddSpectrum();
            ActiveSpectrumChange();
        }

        /// <summary>
        /// Set the row that correspond to activeSpect in the DGV
        /// </summary>
        /// <param name="activeSpect">The Spectrum to be selected in the list</param>
        public void SetSelectedSpectrum(Spectrum activeSpect)
        {
            foreach (DataGridViewRow row in dgvSpectraList.Rows)
            {
                var spect = (Spectrum)((DataGridViewSpectrumNameCell)row.Cells[SpectrumNameColumn.Index]).Value;
                // from all the spectra, we cycle to be able to select the one we added
                if (Histogram.spectrumObjects.Contains(spect) && spect == activeSpect)
                {
                    // Moving the current cell leaves this row the only selected one.
                    dgvSpectraList.CurrentCell = row.Cells[SpectrumNameColumn.Index];
                    row.Selected = true;
                }
            }
            ActiveSpectrumChange();
        }

        /// <summary>
        /// Validates the user input for the stop criteria.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidateStopCriteriaInput(object sender, KeyPressEventArgs e)
        {
            // Get the decimal separator of the current culture
            string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            //check if separator effectively determines decimal part of number and not something else
            string decSepCheck = e.KeyChar.ToString();

            Spectrum actv_Spectrum = GetSelectedSpectrum();
            if (actv_Spectrum == null)
            {
                return;
            }

            // Allow only numbers (0-9), backspaces and a single decimal separator
            if (char.IsDigit(e.KeyChar) || decSepCheck.Equals(decimalSeparator) && actv_Spectrum.StopCriteria != StopCriteria.Counts)
            {
                return;
            }
            if (e.KeyChar == 8)
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// event handlder for the StopCriteria valued changed: this function will be triggered
        /// when the active spectrum is changed. This function also changes the actual stop criteria
        /// for the active spectrum
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopCriteriaValueChanged(object sender, EventArgs e)
        {
            // Runs on every text change, including the programmatic writes in this class. Only the
            // local StopValue changes here; the channel is updated on Enter or when the box loses
            // focus.
            var toolBox = (ToolStripTextBox)sender;

            // check if a spectrum is the active
            Spectrum actvSpect = GetSelectedSpectrum();
            if (actvSpect == null)
            {
                return;
            }

            // check if the value has been written in the textbox
            if (toolBox.Text.Trim().Equals(String.Empty))
            {
                return;
            }

            // if a valid value has been written in the textbox (probably by the user) 
            // then we write it also as StopValue
            try
            {
                
                // double.Parse uses the current culture, the same one whose separator
                // ValidateStopCriteriaInput lets through.
                actvSpect.StopValue = double.Parse(toolBox.Text);
            }
            catch (Exception ex)
            {
                var stopCriteriaErrorDlg = new GenericDialog("Parse Error", ex.Message, GD_Level.Error, GD_Buttons.OKCancel);
                stopCriteriaErrorDlg.ShowDialog(this);
                // A parse failure shows the error and sets this form's DialogResult to Abort;
                // StopValue keeps its last value.
                DialogResult = DialogResult.Abort;
                stopCriteriaErrorDlg.Dispose();

            }
        }

        /// <summary>
        /// Callback for the Save Spectrum button. A dialog is shown where the user can decide wheter to save
        /// the spectrum only or as well the project that is currently open.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveSpectrumClicked(object sender, EventArgs e)
        {
            m_parent.AskSaveSpectrum();
        }

        private void ConfigureChannelClicked(object sender, EventArgs e)
        {
            Spectrum spectrum = GetSelectedSpectrum();

            if (spectrum == null)
            {
                return;
            }
            // With no selected spectrum or an offline one, the click does nothing.
            if (spectrum.Type == SpectrumType.Offline)
            {
                return;
            }


            m_parent.OpenAcquisitionSetup();
        }

        private void SpectraList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The parent drops its reference first. The panel disposes itself only when it is not
            // docked as a document.
            m_parent.MakeSpecListNull();
            if (this.DockState != DockState.Document)
            { Dispose(true); }
        }

        #endregion Methods 

        #region Methods (17) 

        private void dgvSpectraList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            var dgv = sender as CustomDataGridView;

            // The cell being entered is not the spectrum name --> readable in the cell
            // the spectrum name needs to be explicitly set as tooltip
            dgvSpectraList.ShowCellToolTips = false;
            // The grid's own cell tooltips are off so only ToolTip1 shows; row -1 is the column
            // header. The visibility tooltip names the current state, where checked means hidden.
            if (e.ColumnIndex == VisibleColumn.Index)
            {
                if (e.RowIndex == -1 && e.ColumnIndex != -1)
                {
                    // We are over the header of the Visible column
                    ToolTip1.SetToolTip(dgv, "Visible");
                }
                else if (e.RowIndex != -1)
                {
                    // check if visible
                    var cell = (DataGridViewImageCheckButtonCell)dgvSpectraList.Rows[rowIndex].Cells[VisibleColumn.Index];
                    if (cell.Checked)
                    {
                        ToolTip1.SetToolTip(dgv, "InVisible");
                    }
                    else
                    {
                        ToolTip1.SetToolTip(dgv, "Visible");
                    }
                }
            }
            else if (e.ColumnIndex == DeleteColumn.Index)
            {
                ToolTip1.SetToolTip(dgv, "Delete Curve");
            }
            else if (e.ColumnIndex == ColorColumn.Index)
            {
                if (e.RowIndex == -1 && e.ColumnIndex != -1)
                {
                    // We are over the header of the Color column
                    ToolTip1.SetToolTip(dgv, "Curve Color");
                }
                else if (e.RowIndex != -1)
                {
                    var cell = (DataGridViewColoredButtonCell)dgvSpectraList.Rows[rowIndex].Cells[ColorColumn.Index];
                    // Color.ToString gives a known name or the components, e.g. Color [A=125,
                    // R=255, G=0, B=0].
                    ToolTip1.SetToolTip(dgv, cell.Color.ToString());
                }
            }
            else if (e.ColumnIndex == InfoColumn.Index)
            {
                ToolTip1.SetToolTip(dgv, "Board Info");
            }
            else if (e.ColumnIndex == ResetColumn.Index)
            {
                ToolTip1.SetToolTip(dgv, "Reset Curve");
            }
            else if (e.ColumnIndex == SpectrumNameColumn.Index)
            {
                if (e.RowIndex == -1 && e.ColumnIndex != -1)
                {
                    // We are over the header of the Spectrum Name column
                    ToolTip1.SetToolTip(dgvSpectraList, "Spectrum Name");
                }
                else if (e.RowIndex != -1)
                {
                    // we are over a spectrum name cell, so we can retrieve the actual spectrum name
                    ToolTip1.SetToolTip(dgvSpectraList,
                                        ((Spectrum)
                                         ((DataGridViewSpectrumNameCell)
                                          dgvSpectraList.Rows[rowIndex].Cells[SpectrumNameColumn.Index])
                                             .Value).spectrumName);
                }
            }
        }

        private void dgvSpectraList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = sender as CustomDataGridView;

            // simply remove the tool tip if the cell is left
            ToolTip1.SetToolTip(dgv, null);
        }

        /// <summary>
        /// After a resize event, spectra can be converted from online (hardware) to offline.
        /// This method guarantees that the spectrum mode is compliant in spectrum list and histogram
        /// </summary>
        /// <param name="spectrumMode">Registered spectrum modewaiting to be checked.</param>
        public void UpdateSpectrumModeOnSpectrumList(List<bool> spectrumMode)
        {
            // from all the spectra, we cycle to be able to select the one in the active spectrum
            for (int i = 0; i < Histogram.spectrumObjects.Count; i++)
            {
                // check if spectrumObject is offline
                if (spectrumMode[i] == false)
                {
                    // spectrumMode runs parallel to spectrumObjects and needs at least as many
                    // entries; false means offline. Only online-to-offline is applied, so a true
                    // entry never brings an offline spectrum back online.
                    if (Histogram.spectrumObjects[i].Type == SpectrumType.Online)
                    {
                        // this should not be the case. We recover by setting spectrumObject to offline
                        //Find spectrum in list
                        int rowIndex = -1;
                        for (int j = 0; j < dgvSpectraList.Rows.Count; j++)
                        {
                            //Get spectrum object
                            Spectrum spectrumObject = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[j].Cells[SpectrumNameColumn.Index]).Value;

                            if (Histogram.spectrumObjects.Contains(spectrumObject) && Histogram.spectrumObjects[i] == spectrumObject)
                            {
                                rowIndex = j;
                                break;
                            }
                        }

                        if (rowIndex >= 0)
                        {
                            //Get spectrum object
                            var spectrumObject = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[rowIndex].Cells[SpectrumNameColumn.Index]).Value;

                            //Set spectrum object mode to Offline
                            spectrumObject.Type = SpectrumType.Offline;

                            //Update line in spectrum list
                            // Set the reset button to offset
                            ((DataGridViewImageButtonCell)dgvSpectraList.Rows[rowIndex].Cells[ResetColumn.Index]).Enabled = false;
                            // set the run indicator to stopped
                            ((DataGridViewCheckedImageCell)dgvSpectraList.Rows[rowIndex].Cells[AcqRunColumn.Index]).Checked = false;

                            Histogram.spectrumObjects[i] = spectrumObject;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the visual appearance of the spectrum list.
        /// </summary>
        /// <param name="sL_Spectrum">Reference to the spectrum object.</param> 
        /// <param name="acqStatusValue">Bool value of the BoardParam.AcqStatus property.</param>
        public void UpdateAcqStatus(Spectrum sL_Spectrum, bool acqStatusValue, int dgvSpectRowIdx = -2)
        {
            // A null spectrum is ignored. A row index below 0 (the -2 default) means the row is
            // unknown and is searched by reference. A given index wins instead, and the spectrum
            // is taken from that row rather than from the argument.
            if (sL_Spectrum == null) { return; }
            // identify corresponding DGV row index if not known
            if (dgvSpectRowIdx < 0)
            {
                for (int j = 0; j < dgvSpectraList.Rows.Count; j++)
                {
                    //Get spectrum object from DGV
                    var spectrumObject = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[j].Cells[SpectrumNameColumn.Index]).Value;
                    if (spectrumObject == sL_Spectrum)
                    {
                        dgvSpectRowIdx = j;
                        break;
                    }
                }
            }
            else
            {
                //Get spectrum object from DGV
                sL_Spectrum = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[dgvSpectRowIdx].Cells[SpectrumNameColumn.Index]).Value;
            }

            //Update line in spectrum list
            //-> updating acqRin status, which is only way to know procees completion !!!

            // Get the cell containing the run
            var runCell = (DataGridViewCheckedImageCell)dgvSpectraList.Rows[dgvSpectRowIdx].Cells[AcqRunColumn.Index];

            //Update UI
            sL_Spectrum.Running = acqStatusValue;
            runCell.Checked = sL_Spectrum.Running;	//Update the checkbox in the running column

            // update the user controls if necessary
            bool acquisitionRunning = sL_Spectrum.Running;
            bool hardwareSpecSelected = sL_Spectrum.Type == SpectrumType.Online;

            // Toolbar buttons change only when this is the selected spectrum; the value box is
            // left to other paths.
            if (GetSelectedSpectrum() == sL_Spectrum)
            {
                tsbConfigureAcquisition.Enabled = hardwareSpecSelected;
                tsbStopCriteria.Enabled = !acquisitionRunning & hardwareSpecSelected;
            }
        }

        /// <summary>
        /// Called by ChannelRunning(ChannelRunningEventArgs e) and other methods where a spectrum is selected and a hardware query has been done.
        /// Updates the appearance of the spectrum list grid.
        /// </summary>
        /// <param name="index">Index of the spectrum in the spectrumObjects list.</param>
        /// <param name="acqStatusValue">Bool value of the BoardParam.AcqStatus property.</param>
        public void UpdateAcqStatus(int index, bool acqStatusValue)
        {
            int rowIndex = -1;
            //Find spectrum in list
            for (int i = 0; i < dgvSpectraList.Rows.Count; i++)
            {
                //Get spectrum object
                Spectrum spectrumObject = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[i].Cells[SpectrumNameColumn.Index]).Value;

                // index must be a valid position in spectrumObjects; the Contains test does not
                // bound it.
                if (Histogram.spectrumObjects.Contains(spectrumObject) && Histogram.spectrumObjects[index] == spectrumObject)
                {
                    rowIndex = i;
                    break;
                }
            }

            //Update row
            if (rowIndex >= 0)
            {
                //Get spectrum object from DGV row
                var spectrumObject = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[rowIndex].Cells[SpectrumNameColumn.Index]).Value;
                UpdateAcqStatus(spectrumObject, acqStatusValue, rowIndex);
            }
        }

        /// <summary>
        /// Returns the index of a spectrum in the spectrum list based on the index of the corresponding
        /// element in the spectrum objects list (histogram member).
        /// </summary>
        /// <param name="index">Index of the spectrum in the histogram list.</param>
        /// <returns>Spectrum list index.</returns>
        public int GetSelectedSpectrumIndex(int index)
        {
            // Despite its name, this maps a spectrumObjects index to a grid row index and returns
            // -1 when no row holds that spectrum.
            int rowIndex = -1;
            for (int i = 0; i < dgvSpectraList.Rows.Count; i++)
            {
                //Get spectrum object
                Spectrum spectrumObject = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[i].Cells[SpectrumNameColumn.Index]).Value;

                if (Histogram.spectrumObjects.Contains(spectrumObject) && Histogram.spectrumObjects[index] == spectrumObject)
                {
                    rowIndex = i;
                    break;
                }
            }

            return rowIndex;
        }

        /// <summary>
        /// set the display of all rows to the given value
        /// </summary>
        /// <param name="running">true -> start stop, false -> set STOP icon</param>
        public void StartStopAllAcqRows(bool running)
        {
            // from all the spectra, we cycle to be able to select the one in the active spectrum
            for (int i = 0; i < dgvSpectraList.Rows.Count; i++)
            {
                int selectedSpectrumIndex = -1;
                // from all the spectra, we cycle to be able to select the one in the active spectrum
                var sl_Spect = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[i].Cells[SpectrumNameColumn.Index]).Value;

                // Offline rows keep their state; only online spectra and their LEDs follow
                // running.
                if (sl_Spect.Type != SpectrumType.Online)
                {
                    continue;
                }

                if (Histogram.spectrumObjects.Contains(sl_Spect))
                {
                    selectedSpectrumIndex = Histogram.spectrumObjects.IndexOf(sl_Spect);
                }

                sl_Spect.Running = running;

                //Update the checkbox in the running column
                ((DataGridViewCheckedImageCell)dgvSpectraList.Rows[i].Cells[AcqRunColumn.Index]).Checked = sl_Spect.Running;
                if (selectedSpectrumIndex >= 0)
                {
                    Histogram.spectrumObjects[selectedSpectrumIndex] = sl_Spect;
                }
            }
        }

        private void txtStopCriteria_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the value. updateStopCriteriaFields first rewrites the box from
            // StopValue, so typing 300 gives StopValue 300.0 and text "300". That text is then
            // sent, rounded to whole units, for the checked criterion. This path is not guarded by check.
            if (e.KeyCode == Keys.Return)
            {
                foreach (ToolStripMenuItem itm in tsbStopCriteria.DropDownItems)
                {
                    if (itm.Checked)
                    {
                        updateStopCriteriaFields(itm);
                        Spectrum actvSpect = GetSelectedSpectrum();
                        if (actvSpect == null)
                        {
                            return;
                        }
                        if (txtStopCriteria.Text != null)
                        {
                            var setStopCriteriaError = m_parent.SetStopCriteria(actvSpect, GetStopCriteriaType(itm),
                                                                                Convert.ToUInt64(Convert.ToDouble(txtStopCriteria.Text)));
                            if (setStopCriteriaError != 0)
                            {
                                // endError while setting the stop criteria
                                MessageBox.Show(
                                    "Error " + setStopCriteriaError +
                                    " setting Stop Criteria. This setting may not take effect.", "Stop Criteria Set",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
        }

        private void txtStopCriteria_Leave(object sender, EventArgs e)
        {
            // Leaving the box sends the value the same way as Enter, so a value committed with
            // Enter is sent again when focus moves away.
            foreach (ToolStripMenuItem itm in tsbStopCriteria.DropDownItems)
            {
                if (itm.Checked)
                {
                    updateStopCriteriaFields(itm);
                    Spectrum actvSpect = GetSelectedSpectrum();
                    if (actvSpect == null)
                    {
                        return;
                    }
                    if (txtStopCriteria.Text != null)
                    {
                        var setStopCriteriaError = m_parent.SetStopCriteria(actvSpect, GetStopCriteriaType(itm),
                                                                            Convert.ToUInt64(Convert.ToDouble(txtStopCriteria.Text)));
                        if (setStopCriteriaError != 0)
                        {
                            // endError while setting the stop criteria
                            MessageBox.Show(
                                "Error " + setStopCriteriaError +
                                " setting Stop Criteria. This setting may not take effect.", "Stop Criteria Set",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the enabled state of this window
        /// </summary>
        /// <param name="enable"></param>
        public void EnableDisableSpectrumList(bool enable)
        {
            Enabled = enable;
        }

        private void SpectraList_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The sender's Tag names the help page, which is "Spectra List.htm" for this form.
            m_parent.ShowHelpWindow((sender as Control).Tag.ToString());
            hlpevent.Handled = true;
        }

        private void dgvSpectraList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == SpectrumNameColumn.Index)
            {
                //Get row index
                int sl_SelIndex = e.RowIndex;
                if (sl_SelIndex < 0)
                {
                    return;
                }

                //Get spectrum object for selected row
                var spect = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[sl_SelIndex].Cells[SpectrumNameColumn.Index]).Value;

                // test if this is a valid name
                try
                {
                    // The name is accepted only when the cell's Value yields a non-empty string
                    // through ToString (an emptied cell is null on .NET and "" on Mono). Otherwise
                    // an error is shown and the cell gets spect back. The new name is that string.
                    if (dgvSpectraList.Rows[sl_SelIndex].Cells[SpectrumNameColumn.Index].Value.ToString().Length == 0)
                        throw new FormatException();
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid name provided.", "Spectrum name change", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[sl_SelIndex].Cells[SpectrumNameColumn.Index]).Value = spect;
                    return;
                }

                // set name for the spectrum
                spect.spectrumName = dgvSpectraList.Rows[sl_SelIndex].Cells[SpectrumNameColumn.Index].Value.ToString();

                // if the selected spectrum is the one that has been changed, update the form title
                m_parent.ShowSpectrumProperties();
            }
        }

        private void ManageCellClick(DataGridViewCellEventArgs e, out bool shouldReprocessSpectrum, out bool shouldUpdateGraph)
        {
            shouldReprocessSpectrum = false;
            shouldUpdateGraph = false;
            // Header clicks (row -1) are ignored. A disabled button, which is the selected row's,
            // ignores clicks. Checked means hidden, so !Checked is passed as the visibility.
            if (e.ColumnIndex == VisibleColumn.Index)
            {
                //Get selected row
                int sl_SelIndex = e.RowIndex;
                if (sl_SelIndex < 0)
                {
                    return;
                }

                //Set visibility on all the spectra (except the current one)
                var cell = (DataGridViewImageCheckButtonCell)dgvSpectraList.Rows[sl_SelIndex].Cells[VisibleColumn.Index];
                if (!cell.Enabled)
                {
                    return;
                }
                cell.Checked = !cell.Checked;

                //Visibility has been switched, so now it is cell.Checked

                //Get the spectrum object corresponding to the identified row
                var spect = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[sl_SelIndex].Cells[SpectrumNameColumn.Index]).Value;
                //If valid spectrum
                if (Histogram.spectrumObjects.Contains(spect))
                {
                    //Change spectrum visibility
                    m_parent.MakeSpectrumVisible(Histogram.spectrumObjects.IndexOf(spect), !cell.Checked);
                }
                shouldUpdateGraph = true;
            }
            else if (e.ColumnIndex == DeleteColumn.Index)
            {
                //Get selected row
                int sl_SelIndex = e.RowIndex;
                if (sl_SelIndex < 0)
                {
                    return; //exit if invalid row -> No item in the list
                }

                //Get spectrum object from row
                Spectrum aSpect = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[sl_SelIndex].Cells[SpectrumNameColumn.Index]).Value;
                //Verify that spectrum is valid
                if (aSpect == null)
                {
                    return;
                }

                string aSpectName = aSpect.spectrumName;    // for messagebox
                
                bool deleteSpectrumAndAssociatedSchema = false;

                // ask for confirmation
                var diag = new GenericDialog("Confirm Spectrum Delete", "Are you sure you want to delete spectrum " + aSpectName + "?", GD_Level.Question, GD_Buttons.YesNo);
                diag.ShowDialog(this);
                DialogResult result = diag.DialogResult;
                diag.Dispose();
                // Only an explicit No stops here; any other result of the first dialog carries on.
                if (result == DialogResult.No)
                {
                    // Do nothing
                    return;
                }

                // if the spectrum is online (captured from hardware we present an additional dialog
                if (aSpect.Type == SpectrumType.Online)
                {
                    var diagOnline = new GenericDialog("Keep Spectrum Offline", "Do you want to keep spectrum " + aSpectName + " as an offline spectrum?", GD_Level.Question, GD_Buttons.YesNoCancel);
                    diagOnline.ShowDialog(this);
                    result = diagOnline.DialogResult;
                    diagOnline.Dispose();
                    // For online spectra, Cancel keeps everything. Yes turns the spectrum into an
                    // offline one that stays in the list, with its LED off and reset disabled. No
                    // deletes it outright.
                    if (result == DialogResult.Cancel)
                    {
                        // do not delete and stay online
                        return;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        // delete online spectrum, create offline one if S/N is known from xml project file
                        int index = Histogram.spectrumObjects.IndexOf(aSpect);
                        // The parent is called by list index before the local Type and Running
                        // change.
                        m_parent.MakeSpectrumOffilneForChannel(index);

                        //Put the spectrum in offline mode
                        aSpect.Type = SpectrumType.Offline;
                        
                        aSpect.Running = false;
                        updateAcquisitionControls(aSpect);

                        //Update acquisition checkbox
                        int selIndex = GetSelectedSpectrumIndex(index);
                        if (selIndex >= 0)
                        {
                            ((DataGridViewCheckedImageCell)dgvSpectraList.Rows[selIndex].Cells[AcqRunColumn.Index]).Checked = aSpect.Running;
                        }

                        //If spectrum is selected in UI, update UI
                        if (aSpect == GetSelectedSpectrum())
                        {
                            m_parent.ShowSpectrumProperties();
                        }

                        //Update the current row
                        //Set the reset button to offset
                        ((DataGridViewImageButtonCell)dgvSpectraList.Rows[sl_SelIndex].Cells[ResetColumn.Index]).Enabled = false;
                        dgvSpectraList.Refresh();
                        Histogram.spectrumObjects[index] = aSpect;      // this is to keep it synchronized - for some reason histogram did not update - BUG
                                                                        // normally this is not necessary as update happens by reference but we want to be sure

                    }
                    else if (result == DialogResult.No)
                    {
                        // delete the spectrum completly and do not keep it as an offline one
                        deleteSpectrumAndAssociatedSchema = true;
                    }
                }
                else
                {
                    deleteSpectrumAndAssociatedSchema = true;
                }

                // Delete this spectrum now
                if (deleteSpectrumAndAssociatedSchema && Histogram.spectrumObjects.Contains(aSpect))
                {
                    // ClearCurrentHistogram runs before RemoveSpectrum, while index still refers
                    // to this spectrum.
                    int index = Histogram.spectrumObjects.IndexOf(aSpect);
                    m_parent.ClearCurrentHistogram(index, true);
                    m_parent.RemoveSpectrum(index);
                }
                
                // Once the last row is gone, the acquisition and stop-criteria controls are
                // locked.
                if (dgvSpectraList.Rows.Count == 0)
                {   // Block Acquisition & Tuner Controls
                    tsbConfigureAcquisition.Enabled = false;               
                    tsbStopCriteria.Enabled = false;                 
                    txtStopCriteria.Enabled = false;                 
                }

                shouldUpdateGraph = true; // graph needs update to reflect removal of spectrum
            }
            else if (e.ColumnIndex == ColorColumn.Index)
            {
                //Get selected row
                int sl_SelIndex = e.RowIndex;
                if (sl_SelIndex < 0)
                {
                    return;
                }

                var MyDialog = new ColorDialog();
                DialogResult result = MyDialog.ShowDialog(this);

                var colorCell = (DataGridViewColoredButtonCell)dgvSpectraList.Rows[sl_SelIndex].Cells[ColorColumn.Index];
                Color aColor = colorCell.Color;

                // Update color
                if (!result.Equals(DialogResult.Cancel))
                {
                    // Alpha is fixed at 125 of 255, so every curve is drawn semi-transparent:
                    // picking pure red gives ARGB(125, 255, 0, 0).
                    aColor = Color.FromArgb(125, MyDialog.Color.R, MyDialog.Color.G, MyDialog.Color.B);
                    colorCell.Color = aColor;
                }

                //Get spectrum object for given row
                Spectrum spect = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[sl_SelIndex].Cells[SpectrumNameColumn.Index]).Value;

                //Check for spectrum object validity
                if (Histogram.spectrumObjects.Contains(spect))
                {
                    // Also runs after Cancel, passing the unchanged color, and the graph is still
                    // updated.
                    m_parent.SpectrumColorChange(aColor, Histogram.spectrumObjects.IndexOf(spect));
                    int actSpectIdx = Histogram.spectrumObjects.IndexOf(spect);
                    spect.spectrumColor = aColor;
                    Histogram.spectrumObjects[actSpectIdx] = spect;
                    shouldUpdateGraph = true;
                }
            }
            else if (e.ColumnIndex == InfoColumn.Index)
            {
                //Get selected row
                int sl_SelIndex = e.RowIndex;
                if (sl_SelIndex < 0)
                {
                    return;
                }

                //Get spectrum object from list
                Spectrum spect = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[sl_SelIndex].Cells[SpectrumNameColumn.Index]).Value;
                if (Histogram.spectrumObjects.Contains(spect))
                {
                    m_parent.BoardInfo(spect);
                }
            }
            else if (e.ColumnIndex == ResetColumn.Index)
            {
                int sl_selIndex = e.RowIndex;
                // Row -1 is the column header, and clicking it clears every spectrum. Disabled
                // reset buttons ignore clicks.
                if (sl_selIndex < -1)
                {
                    //Invalid spectrum
                    return;
                }

                //Action button cannot be pressed when no spectrum is present
                if (sl_selIndex == -1)
                {
                    //Clear data from all spectra
                    m_parent.ClearAllSpectra();
                }
                else
                {
                    //If button is disabled
                    var cell = (DataGridViewImageButtonCell)dgvSpectraList.Rows[sl_selIndex].Cells[ResetColumn.Index];
                    if (!cell.Enabled)
                    {
                        return;
                    }

                    //Clear data from the given spectrum
                    Spectrum aSpectrum = (Spectrum)((DataGridViewSpectrumNameCell)dgvSpectraList.Rows[sl_selIndex].Cells[SpectrumNameColumn.Index]).Value;
                    m_parent.ClearSpectrum(aSpectrum);
                }

                shouldUpdateGraph = true;
            }
        }

        private void SpectListCellClick(object sender, DataGridViewCellEventArgs e)
        {
            bool sp;    // not used
            bool graph;

            // RefreshZedGraph from m_pParentForm is a rather slow operation (low level drawing stuff)
            // a basic optimisation is to prevent immediate redraws
            bool prevStatus = m_parent.GetZedGraphPreventRefresh();
            // Refresh is blocked while the click is handled so several changes lead to one redraw.
            // The previous flag is restored before the single RefreshZedGraph, which runs only
            // when the click asked for it.
            m_parent.SetZedGraphPreventRefresh(true);

            ManageCellClick(e, out sp, out graph);

            // finished processing stuff - reset this flag and do bulk graph draw anyway
            m_parent.SetZedGraphPreventRefresh(prevStatus);     
            if (graph)
            {
                m_parent.RefreshZedGraph();
            }            
        }

        // Clean up any resources being used.

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods 

        #region Windows Form Designer generated code

        /// <summary>
        /// The column order in AddRange fixes the Index used throughout this class. Configure, the
        /// stop-criteria drop-down and the value box start disabled, and no menu item starts
        /// checked. Each menu item's CheckStateChanged feeds StopCriteriaChanged, SelectionChanged
        /// feeds ActiveSpectrumChanged, and TextChanged feeds StopCriteriaValueChanged.
        /// </summary>
        private static ToolStripButton CreateAcquisitionButton(string name, string text, Image image, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text, image, click, name);
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            return button;
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.tsbAddSpectrum = new ToolStripButton();
            this.tsbSaveSpectrum = new ToolStripButton();
            this.tsbConfigureAcquisition = new ToolStripButton();
            this.tsbStartAcquisition = CreateAcquisitionButton("tsbStartAcquisition", "Start Acquisition", Resources.ASS_Start, this.StartAcquisitionClicked);
            this.tsbArmAcquisition = CreateAcquisitionButton("tsbArmAcquisition", "Arm Acquisition", Resources.ASS_Arm, this.ArmAcquisitionClicked);
            this.tsbStopAcquisition = CreateAcquisitionButton("tsbStopAcquisition", "Stop Acquisition", Resources.ASS_Stop, this.StopAcquisitionClicked);
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbStopCriteria = new ToolStripDropDownButton();
            this.manualToolStripMenuItem = new ToolStripMenuItem();
            this.liveTimeToolStripMenuItem = new ToolStripMenuItem();
            this.realTimeToolStripMenuItem = new ToolStripMenuItem();
            this.countsToolStripMenuItem = new ToolStripMenuItem();
            this.txtStopCriteria = new ToolStripTextBox();
            this.toolStripLabel1 = new ToolStripLabel();
            this.dgvSpectraList = new CustomSelectionDataGridView();
            this.SpectrumNameColumn = new DataGridViewTextBoxColumn();
            this.ColorColumn = new DataGridViewButtonColumn();
            this.VisibleColumn = new DataGridViewButtonColumn();
            this.ResetColumn = new DataGridViewButtonColumn();
            this.DeleteColumn = new DataGridViewButtonColumn();
            this.InfoColumn = new DataGridViewButtonColumn();
            this.AcqRunColumn = new DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn2 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn3 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn4 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn5 = new DataGridViewButtonColumn();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new DataGridViewImageColumn();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dgvSpectraList)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsbAddSpectrum,
            this.tsbSaveSpectrum,
            this.tsbConfigureAcquisition,
            this.tsbStartAcquisition,
            this.tsbArmAcquisition,
            this.tsbStopAcquisition,
            this.toolStripSeparator1,
            this.tsbStopCriteria,
            this.txtStopCriteria,
            this.toolStripLabel1});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(287, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAddSpectrum
            // 
            this.tsbAddSpectrum.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbAddSpectrum.Image = Resources.SSA_ADD;
            this.tsbAddSpectrum.ImageTransparentColor = Color.Magenta;
            this.tsbAddSpectrum.Name = "tsbAddSpectrum";
            this.tsbAddSpectrum.Size = new Size(23, 22);
            this.tsbAddSpectrum.Text = "Add Spectrum";
            this.tsbAddSpectrum.Click += new EventHandler(this.AddSpectrumClicked);
            // 
            // tsbSaveSpectrum
            // 
            this.tsbSaveSpectrum.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbSaveSpectrum.Image = Resources.SSA_Save;
            this.tsbSaveSpectrum.ImageTransparentColor = Color.Magenta;
            this.tsbSaveSpectrum.Name = "tsbSaveSpectrum";
            this.tsbSaveSpectrum.Size = new Size(23, 22);
            this.tsbSaveSpectrum.Text = "Save Spectrum";
            this.tsbSaveSpectrum.Click += new EventHandler(this.SaveSpectrumClicked);
            // 
            // tsbConfigureAcquisition
            // 
            this.tsbConfigureAcquisition.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbConfigureAcquisition.Enabled = false;
            this.tsbConfigureAcquisition.Image = Resources.SSA_Config;
            this.tsbConfigureAcquisition.ImageTransparentColor = Color.Magenta;
            this.tsbConfigureAcquisition.Name = "tsbConfigureAcquisition";
            this.tsbConfigureAcquisition.Size = new Size(23, 22);
            this.tsbConfigureAcquisition.Text = "Configure Acquisition";
            this.tsbConfigureAcquisition.Click += new EventHandler(this.ConfigureChannelClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsbStopCriteria
            // 
            this.tsbStopCriteria.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbStopCriteria.DropDownItems.AddRange(new ToolStripItem[] {
            this.manualToolStripMenuItem,
            this.liveTimeToolStripMenuItem,
            this.realTimeToolStripMenuItem,
            this.countsToolStripMenuItem});
            this.tsbStopCriteria.Enabled = false;
            this.tsbStopCriteria.Image = Resources.SSA_Manual;
            this.tsbStopCriteria.ImageTransparentColor = Color.Magenta;
            this.tsbStopCriteria.Name = "tsbStopCriteria";
            this.tsbStopCriteria.Size = new Size(29, 22);
            this.tsbStopCriteria.Text = "Stop Criteria";
            this.tsbStopCriteria.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.StopCriteriaClicked);
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Image = Resources.SSA_Manual;
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new Size(152, 22);
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.CheckStateChanged += new EventHandler(this.StopCriteriaChanged);
            // 
            // liveTimeToolStripMenuItem
            // 
            this.liveTimeToolStripMenuItem.Image = Resources.SSA_Live;
            this.liveTimeToolStripMenuItem.Name = "liveTimeToolStripMenuItem";
            this.liveTimeToolStripMenuItem.Size = new Size(152, 22);
            this.liveTimeToolStripMenuItem.Text = "Live Time";
            this.liveTimeToolStripMenuItem.CheckStateChanged += new EventHandler(this.StopCriteriaChanged);
            // 
            // realTimeToolStripMenuItem
            // 
            this.realTimeToolStripMenuItem.Image = Resources.SSA_Real;
            this.realTimeToolStripMenuItem.Name = "realTimeToolStripMenuItem";
            this.realTimeToolStripMenuItem.Size = new Size(152, 22);
            this.realTimeToolStripMenuItem.Text = "Real Time";
            this.realTimeToolStripMenuItem.CheckStateChanged += new EventHandler(this.StopCriteriaChanged);
            // 
            // countsToolStripMenuItem
            // 
            this.countsToolStripMenuItem.Image = Resources.SSA_Counts;
            this.countsToolStripMenuItem.Name = "countsToolStripMenuItem";
            this.countsToolStripMenuItem.Size = new Size(152, 22);
            this.countsToolStripMenuItem.Text = "Counts";
            this.countsToolStripMenuItem.CheckStateChanged += new EventHandler(this.StopCriteriaChanged);
            // 
            // txtStopCriteria
            // 
            this.txtStopCriteria.BorderStyle = BorderStyle.FixedSingle;
            this.txtStopCriteria.Enabled = false;
            this.txtStopCriteria.Name = "txtStopCriteria";
            this.txtStopCriteria.Size = new Size(50, 25);
            this.txtStopCriteria.Control.MinimumSize = new Size(50, 0);
            this.txtStopCriteria.Leave += new EventHandler(this.txtStopCriteria_Leave);
            this.txtStopCriteria.KeyDown += new KeyEventHandler(this.txtStopCriteria_KeyDown);
            this.txtStopCriteria.KeyPress += new KeyPressEventHandler(this.ValidateStopCriteriaInput);
            this.txtStopCriteria.TextChanged += new EventHandler(this.StopCriteriaValueChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(43, 22);
            this.toolStripLabel1.Text = "counts";
            this.toolStripLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dgvSpectraList
            // 
            this.dgvSpectraList.AllowUserToAddRows = false;
            this.dgvSpectraList.AllowUserToDeleteRows = false;
            this.dgvSpectraList.Dock = DockStyle.Fill;
            this.dgvSpectraList.BackgroundColor = SystemColors.Window;
            this.dgvSpectraList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSpectraList.Columns.AddRange(new DataGridViewColumn[] {
            this.SpectrumNameColumn,
            this.ColorColumn,
            this.VisibleColumn,
            this.ResetColumn,
            this.DeleteColumn,
            this.InfoColumn,
            this.AcqRunColumn});
            this.dgvSpectraList.Location = new Point(0, 28);
            this.dgvSpectraList.MultiSelect = false;
            this.dgvSpectraList.Name = "dgvSpectraList";
            this.dgvSpectraList.RowHeadersVisible = false;
            this.dgvSpectraList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvSpectraList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSpectraList.Size = new Size(287, 40);
            this.dgvSpectraList.TabIndex = 1;
            // Header clicks (row -1) come through ColumnHeaderMouseClick, which .NET and Mono both
            // raise; Mono raises no CellClick for them. Mono raises CellClick inside the mouse-down,
            // before it selects the clicked row, so row clicks are handled once the mouse-down is over.
            this.dgvSpectraList.CellClick += (s, e) => { if (e.RowIndex >= 0) this.BeginInvoke(new Action(() => this.SpectListCellClick(s, e))); };
            this.dgvSpectraList.ColumnHeaderMouseClick += (s, e) => this.SpectListCellClick(s, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
            this.dgvSpectraList.CellEndEdit += new DataGridViewCellEventHandler(this.dgvSpectraList_CellEndEdit);
            this.dgvSpectraList.CellMouseEnter += new DataGridViewCellEventHandler(this.dgvSpectraList_CellMouseEnter);
            this.dgvSpectraList.CellMouseLeave += new DataGridViewCellEventHandler(this.dgvSpectraList_CellMouseLeave);
            this.dgvSpectraList.SelectionChanged += new EventHandler(this.ActiveSpectrumChanged);
            // 
            // SpectrumNameColumn
            // 
            this.SpectrumNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.SpectrumNameColumn.HeaderText = "Name";
            this.SpectrumNameColumn.Name = "SpectrumNameColumn";
            // 
            // ColorColumn
            // 
            this.ColorColumn.HeaderText = "C";
            this.ColorColumn.Name = "ColorColumn";
            this.ColorColumn.ReadOnly = true;
            this.ColorColumn.Resizable = DataGridViewTriState.False;
            this.ColorColumn.Width = 22;
            // 
            // VisibleColumn
            // 
            this.VisibleColumn.HeaderText = "V";
            this.VisibleColumn.Name = "VisibleColumn";
            this.VisibleColumn.ReadOnly = true;
            this.VisibleColumn.Resizable = DataGridViewTriState.False;
            this.VisibleColumn.Width = 22;
            // 
            // ResetColumn
            // 
            this.ResetColumn.HeaderText = "R";
            this.ResetColumn.Name = "ResetColumn";
            this.ResetColumn.ReadOnly = true;
            this.ResetColumn.Resizable = DataGridViewTriState.False;
            this.ResetColumn.Width = 22;
            // 
            // DeleteColumn
            // 
            this.DeleteColumn.HeaderText = "D";
            this.DeleteColumn.Name = "DeleteColumn";
            this.DeleteColumn.ReadOnly = true;
            this.DeleteColumn.Resizable = DataGridViewTriState.False;
            this.DeleteColumn.Width = 22;
            // 
            // InfoColumn
            // 
            this.InfoColumn.HeaderText = "I";
            this.InfoColumn.Name = "InfoColumn";
            this.InfoColumn.ReadOnly = true;
            this.InfoColumn.Resizable = DataGridViewTriState.False;
            this.InfoColumn.Width = 22;
            // 
            // AcqRunColumn
            // 
            this.AcqRunColumn.HeaderText = "A";
            this.AcqRunColumn.Name = "AcqRunColumn";
            this.AcqRunColumn.ReadOnly = true;
            this.AcqRunColumn.Resizable = DataGridViewTriState.False;
            this.AcqRunColumn.Width = 22;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewButtonColumn1
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.Padding = new Padding(2);
            this.dataGridViewButtonColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewButtonColumn1.HeaderText = "C";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.ReadOnly = true;
            this.dataGridViewButtonColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewButtonColumn1.Width = 22;
            // 
            // dataGridViewButtonColumn2
            // 
            this.dataGridViewButtonColumn2.HeaderText = "V";
            this.dataGridViewButtonColumn2.Name = "dataGridViewButtonColumn2";
            this.dataGridViewButtonColumn2.ReadOnly = true;
            this.dataGridViewButtonColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewButtonColumn2.Width = 22;
            // 
            // dataGridViewButtonColumn3
            // 
            this.dataGridViewButtonColumn3.HeaderText = "R";
            this.dataGridViewButtonColumn3.Name = "dataGridViewButtonColumn3";
            this.dataGridViewButtonColumn3.ReadOnly = true;
            this.dataGridViewButtonColumn3.Resizable = DataGridViewTriState.False;
            this.dataGridViewButtonColumn3.Width = 22;
            // 
            // dataGridViewButtonColumn4
            // 
            this.dataGridViewButtonColumn4.HeaderText = "I";
            this.dataGridViewButtonColumn4.Name = "dataGridViewButtonColumn4";
            this.dataGridViewButtonColumn4.ReadOnly = true;
            this.dataGridViewButtonColumn4.Resizable = DataGridViewTriState.False;
            this.dataGridViewButtonColumn4.Width = 22;
            // 
            // dataGridViewButtonColumn5
            // 
            this.dataGridViewButtonColumn5.HeaderText = "I";
            this.dataGridViewButtonColumn5.Name = "dataGridViewButtonColumn5";
            this.dataGridViewButtonColumn5.ReadOnly = true;
            this.dataGridViewButtonColumn5.Resizable = DataGridViewTriState.False;
            this.dataGridViewButtonColumn5.Width = 22;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "D";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 22;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "A";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewImageColumn2.Width = 22;
            // 
            // SpectraList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new Size(276, 68);
            this.ClientSize = new Size(287, 68);
            this.Controls.Add(this.dgvSpectraList);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "SpectraList";
            this.Tag = "Spectra List.htm";
            this.Text = "Spectra List";
            this.FormClosing += new FormClosingEventHandler(this.SpectraList_FormClosing);
            this.HelpRequested += new HelpEventHandler(this.SpectraList_HelpRequested);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)(this.dgvSpectraList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
