/*
 * Moves board and channel settings between the parameter wrappers and this form's controls, and
 * reshapes those controls for each board from an XML limits file. When the active spectrum
 * changes, OnActiveSpectrumChanged first tunes the board and channel tab pages from the limits
 * file. That tuning sets page and control visibility, enabled state, numeric ranges, combo items
 * and the list of decimation-sensitive controls. It then writes current values into the controls
 * with FillAllParameters and FillDppParameters. Both fill methods raise preventAutoApply while
 * they write, so the change handlers, which route to AutoApply, do not send half-filled settings
 * back through btnDone_Click. Changing the decimation combo rescales the ranges of the
 * decimation-sensitive controls from the limits file, multiplied by the decimation factor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;
using welroNor.Util;
using System.IO;

namespace welroNor
{
    public partial class AcquisitionSetup : DockContent
    {
        ///////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Fills the board parameter controls from the board configuration.
        /// </summary>
        ///////////////////////////////////////////////////////////////////////////////////
        public void FillAllParameters(Board BRD)
        {
            // A null board leaves every control and preventAutoApply unchanged.
            if (BRD == null)
                return;

            // Every board-level value below is read from this wrapper and never from the board
            // object directly.
            BoardParametersWrapper bpw = getBoardParametersWrapper(BRD);
            // Must be raised before the first control write, because the value-changed handlers
            // call AutoApply and only this flag stops them from applying a partly filled form; it
            // is lowered again as the last step.
            preventAutoApply = true;

            //*********************
            //Output   

            ListParameters LP = bpw.listParameters;            
            //Tab page output is added only when family is not Hexagon, and other way around

            if(tctlBoardSettings.Controls.Contains(tabPageOutputHexagon))
            {
                // Only the value 1 checks the box; zero or any other value leaves it unchecked.
                gbeHexagonListMode.Checked = (LP.enabled == 1 ? true : false);
                // The Hexagon page shows the stored file name as one string, whereas the other
                // output page splits it into name and directory.
                tbxHexagonSaveFilename.Text = LP.fileName;
                // Selects the ListMode whose save mode equals the stored one; if none matches, the
                // previous selection stays, and if several match, the last one wins.
                foreach (object Item in cmbHexagonSaveMode.Items)
                {
                    ListMode LM = Item as ListMode;
                    if (LM.ToListSaveMode() == LP.saveMode)
                        cmbHexagonSaveMode.SelectedItem = LM;
                }
                // Only bit 2 (value 4) of the save mask is shown on the Hexagon page.
                cbxHexagonSaveFlags.Checked = (LP.saveMask & 0x4) != 0;
                cbxHexagonSaveFakes.Checked = LP.enableFakes == 1 ? true : false;
            }
            
            else if(tctlBoardSettings.Controls.Contains(tabPageOutput)) 
            {
                // Same rule as the Hexagon page: only the value 1 enables list mode.
                gbxListModeControls.Checked = (LP.enabled == 1 ? true : false);

                // Path.GetFileName and Path.GetDirectoryName throw on paths containing invalid
                // characters; the catch then falls back to the defaults instead of leaving the
                // boxes half-filled.
                try
                {
                    // Example: a stored path of runs\data.txt gives the name data.txt and the
                    // directory runs.
                    tbxFilename.Text = Path.GetFileName(LP.fileName);
                    tbxDirectory.Text = Path.GetDirectoryName(LP.fileName);
                }
                catch (Exception)
                {
                    //Default values
                    tbxFilename.Text = "data";
                    // SpecialFolder.Personal is the user's Documents folder.
                    tbxDirectory.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                // Same matching as the Hexagon combo: the last item whose save mode equals the
                // stored one is selected.
                foreach (object Item in cbxMode.Items)
                {
                    ListMode LM = Item as ListMode;
                    if (LM.ToListSaveMode() == LP.saveMode)
                        cbxMode.SelectedItem = LM;
                }
                // Each box reads one bit. For example, a mask of 5 (binary 101) checks time tag
                // and extras and leaves energy unchecked.
                chkDumpTimeTag.Checked = (LP.saveMask & 0x1) != 0;    //Timetag mask: 000...01 (1)
                chkDumpEnergy.Checked = (LP.saveMask & 0x2) != 0;     //Energy Mask: 000...010 (2)
                chkDumpExtras.Checked = (LP.saveMask & 0x4) != 0;     //Extras Mask: 000...100 (4)
            }

            //*********************
            //DPP family Hardcoded
            HardcodedParameters HP = bpw.hardcodedParameters;            
            // NumericUpDown.Value throws when set below Minimum, so a smaller stored aggregation
            // is raised to the minimum. A value above Maximum is not clamped here.
            if (HP.EventAggr < nudMinEvtsNum.Minimum)
                nudMinEvtsNum.Value = nudMinEvtsNum.Minimum;
            else
                nudMinEvtsNum.Value = HP.EventAggr;

            //*********************
            //GATE hexagon            
            CoincidenceParameters CP = bpw.coincidenceParameters;
            // Holds the single logic shared by all coincidence channels; it stays None when no
            // channel uses coincidence or when channels disagree.
            CAENDPP_CoincLogic_t CoincLogic = CAENDPP_CoincLogic_t.CAENDPP_CoincLogic_None;

            if (tctlBoardSettings.Controls.Contains(tabPageCoincidenceHexagon))
            {
                // Set when any channel has a logic other than None; it drives the group box check.
                bool atLeastOneCoinc = false;
                bool errorCoincOperation = false;    //We cannot switch coincLogic if it differs between channels
                Decimal minAverage = -1;            //Largest coincidence window found among channels
                // One pass collects three things for the Hexagon page: which channels take part,
                // the largest window, and whether all active channels share one logic.
                for (int i = 0; i < bpw.channels.Count; i++)
                {
                    // The per-channel check box shown on the Hexagon coincidence page is taken
                    // from the gate controls list at the same index.
                    CheckBox cbx = gateParametersControlsList[i].CbxChannel;

                    // A channel counts as taking part whenever its logic is anything other than
                    // None.
                    if (CP.channelParameters[i].CoincLogic != CAENDPP_CoincLogic_t.CAENDPP_CoincLogic_None)
                    {
                        atLeastOneCoinc = true;
                        cbx.Checked = true;
                    }
                    else
                        cbx.Checked = false;

                    // The stored window is divided by 1000 before it is shown.
                    Decimal trgWin = (decimal)(CP.channelParameters[i].TrgWin / 1000);
                    // Keeps the largest window. For example, scaled windows of 2, 5, 3 give 2 from
                    // channel 0, then 5 from channel 1, which also sets the error flag; channel 2
                    // changes nothing, and the control shows 5.
                    if (trgWin > minAverage)
                    {
                        if (i != 0)
                            errorCoincOperation = true;
                        minAverage = trgWin;
                    }

                    // Channels with None are ignored. The first active channel fixes the common
                    // logic, and a later active channel with a different logic sets the error flag
                    // and resets the common logic to None.
                    if (CP.channelParameters[i].CoincLogic != CAENDPP_CoincLogic_t.CAENDPP_CoincLogic_None && CP.channelParameters[i].CoincLogic != CoincLogic)
                    {
                        if (CoincLogic != CAENDPP_CoincLogic_t.CAENDPP_CoincLogic_None)
                        {
                            errorCoincOperation = true;
                            CoincLogic = CAENDPP_CoincLogic_t.CAENDPP_CoincLogic_None;
                        }
                        else
                            CoincLogic = CP.channelParameters[i].CoincLogic;
                    }
                }
                

                //Takes the maximum between the averages for correcting error
                nudHexagonCoincLength.Value = minAverage;
                // The group box is checked only if at least one channel takes part.
                gbeHexagonCoincidence.Checked = atLeastOneCoinc;
                // Selects the combo entry whose value matches the common logic cast to int.
                General.CMB_SelectValue(cmbHexagonCoincType, (int)CoincLogic, 0);

                // The warning appears after the controls already show the merged values, so the
                // user sees what Apply will write.
                if (errorCoincOperation)
                    MessageBox.Show("Coincidence values set on board " + BRD.boardName + " cannot be shown on the GUI. " +
                                "They have been set to common values and will be set after you click 'Apply'.",
                                "Parameters Modification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            //******************************
            //GATE coincidence & Temp. Corr.
            int dim = ctCoincidence.NumChannels;
            if (ctCoincidence.ShowExtChannel)
                dim++;

            // Capped at the number of control rows, so extra grid channels without a control row
            // are not filled.
            dim = Math.Min(dim, coincControlsList.Count);
            for (int i = 0; i < dim; i++)
            {
                // Row i of the grid, the controls in coincControlsList[i] and channelParameters[i]
                // all describe the same channel.
                CoincidenceControlsArray CCA = coincControlsList[i];
                ConnectDevice.CAENDPP_CoincParams_t CoincParams = CP.channelParameters[i];
                
                //GATE coincidence options
                if (CoincParams.CoincLogic == CAENDPP_CoincLogic_t.CAENDPP_CoincLogic_None)
                {
                    // With no coincidence logic, the operator shows NONE and the anticoincidence
                    // box is cleared, whatever operator is stored.
                    CCA.CoincLogic.SelectedItem = "NONE";
                    CCA.CoincMode.Checked = false;
                }
                else
                {
                    // AND and MAJ map to their own items; any other operator is shown as OR.
                    if (CoincParams.CoincOp == CAENDPP_CoincOp_t.CAENDPP_CoincOp_AND)
                        CCA.CoincLogic.SelectedItem = "AND";
                    else if (CoincParams.CoincOp == CAENDPP_CoincOp_t.CAENDPP_CoincOp_MAJ)
                        CCA.CoincLogic.SelectedItem = "MAJ";
                    else
                        CCA.CoincLogic.SelectedItem = "OR";

                    // The mode check box is checked only for anticoincidence; plain coincidence
                    // leaves it unchecked.
                    if (CoincParams.CoincLogic == CAENDPP_CoincLogic_t.CAENDPP_CoincLogic_Anticoincidence)
                        CCA.CoincMode.Checked = true;
                    else
                        CCA.CoincMode.Checked = false;
                }

                // Bit j of this channel's mask says whether channel j is part of its coincidence.
                uint data = CoincParams.CoincChMask;                                                       
                for (int j = 0; j < dim; j++)
                {
                    // Cells are addressed with a +1 offset in both directions. Bit j goes to
                    // column j+1 in row i+1, so a mask of 5 (binary 101) for row 0 checks columns
                    // 1 and 3.
                    DataGridViewColoredCheckBoxCell chk = ctCoincidence.GetCellAt(j + 1, i + 1);
                    bool k = (data >> j & 0x1) == 1;
                    chk.Checked = k;
                }

                // The control shows the stored majority level plus one, so a stored 0 appears as
                // 1.
                CCA.MajLevel.Value = (decimal)CoincParams.MajLevel + 1;
                // A single window control is written on every row, so after the loop it holds the
                // last row's window.
                nudCoincidenceWindow.Value = (decimal)(CoincParams.TrgWin / 1000);
            }
            // Called after the grid is filled so it works on the values just written.
            UpdateCoincidenceEnabledChannels(BRD);

            //Temperature Correction           
            TemperatureCorrectionParameters TCP = bpw.temperatureCorrectionParameters;
            // LLD and ULD are shown as the begin and end of the temperature-correction range.
            gbxTemperatureCorrection.Checked = TCP.enabled;
            nudTCBegin.Value = (decimal)TCP.LLD;
            nudTCEnd.Value = (decimal)TCP.ULD;            

            //Gate
            for (int i = 0; i < gateParametersControlsList.Count; i++)
            {
                // Every gate row is written, including rows for channels the board does not have.
                GateParameters GP = null;
                if (i < bpw.channels.Count)
                {
                    // Rows within the board's channel count are enabled and show that channel's
                    // gate settings.
                    gateParametersControlsList[i].GbxEnabled.Enabled = true;
                    GP = bpw.channels[i].gateParameters;
                }
                else
                {
                    // Rows beyond the board's channel count are disabled and show the values of a
                    // newly constructed GateParameters.
                    gateParametersControlsList[i].GbxEnabled.Enabled = false;
                    GP = new GateParameters();
                }
                gateParametersControlsList[i].GbxEnabled.Checked = GP.Enabled;
                // Logic and polarity combos are selected by the enum value cast to int.
                General.CMB_SelectValue(gateParametersControlsList[i].CmbLogic, (Int32)GP.GateLogic, -1);
                General.CMB_SelectValue(gateParametersControlsList[i].CmbPolarity, (Int32)GP.Polarity, -1);
                gateParametersControlsList[i].NudLength.Value = GP.ShapeTime;
            }

            //*******************
            //Global parameters

            //RUN SPECIFICATIONS
            RunSpecifications RunSpecs = bpw.runSpecifications;
            // Run duration, pause and cycle count go straight into NumericUpDowns, which throw if
            // a stored value is outside the designer-set range.
            tbxGSRunName.Text = RunSpecs.RunName;
            nudGSJobsNumber.Value = RunSpecs.CyclesCount;
            nudGSRunDuration.Value = RunSpecs.DurationSec;
            nudGSRunPause.Value = RunSpecs.PauseSec;
            cbxGSClearHisto.Checked = RunSpecs.ClearHistos;
            cbxGSGPSEnable.Checked = RunSpecs.GPSEnable;
            cbxGSSaveLists.Checked = RunSpecs.SaveLists;

            //GPIO
            GPIOParameters GPIOParams = bpw.gpioParameters;
            // Combo items are NamedEnum wrappers, so the item is looked up by enum value rather
            // than assigned directly.
            cmbGPIOLogic.SelectedItem = NamedEnums.getElement(NamedEnums.GPIOLogic, GPIOParams.GPIOLogic);
            nudGPIOTimeWin.Value = GPIOParams.TimeWindow;
            nudGPIOResetLength.Value = GPIOParams.TransResetLength;
            nudGPIOResetPeriod.Value = (decimal)GPIOParams.TransResetPeriod;
            cmbGPIOTriggerControl.SelectedItem = NamedEnums.getElement(NamedEnums.GPIOTriggerControl, GPIOParams.TRGControl);
            
            //GPIO GPIO1. It is converted to shorter version to maintain the code readable
            GPIO G = GPIOParams.GPIOs[0];
            cbxGPIODACInvert.Checked = G.DACInvert;
            nudGPIODACOffset.Value = (decimal)G.DACOffset;
            NamedEnum<CAENDPP_GPIOMode_t> Mode = NamedEnums.getElement(NamedEnums.GPIOModes, G.Mode);
            cmbGPIO1Mode.SelectedItem = Mode;
            cmbGPIO1SignalOut.SelectedItem = NamedEnums.getElement(NamedEnums.GPIOOutSignal, G.SigOut);

            //GPIO2 
            G = GPIOParams.GPIOs[1];
            cmbGPIO2Mode.SelectedItem = NamedEnums.getElement(NamedEnums.GPIOModes, G.Mode);
            cmbGPIO2SignalOut.SelectedItem = NamedEnums.getElement(NamedEnums.GPIOOutSignal, G.SigOut);

            //GENERIC WRITES
            GenericWriteParameters GWP = bpw.gwParameters;
            // Checking this box runs chkEnableGenericWrites_CheckedChanged, which enables the
            // register group box; AutoApply stays blocked by preventAutoApply.
            chkEnableGenericWrites.Checked = GWP.Enabled;
            // Rebuilds the generic-write table from the wrapper's entries.
            ReloadGenericWritesTable(GWP);                       

            //Sets current IOLevel
            General.CMB_SelectValue(cmbIOLevel, General.DecimalToInt((int)HP.IOlev), -1);
            // Lowered only on the normal path; an exception thrown above leaves it raised.
            preventAutoApply = false;
        }

        /// <summary>
        /// Scales the range of a decimation sensitive control by the decimation factor
        /// </summary>
        /// <param name="nud">Control to update</param>
        /// <param name="doc">Parsed limits file of the current board</param>
        /// <param name="dec">Current decimation value</param>
        private void UpdateControlOnDecimationChanged(NumericUpDown nud, XmlDocument doc, int dec)
        {
            // Finds the element for this control under the channel-settings tab pages of the
            // limits file, matching the control's Name attribute.
            string query = "//TabPagesInfo/TabControl[@name='tctlChannelSettings']/TabPage/Control[@name='" + nud.Name + "']";
            XmlNode ctrlNode = doc.SelectSingleNode(query);
            // A control with no element in the file keeps its current range.
            if (ctrlNode == null)
                return;

            XmlAttribute attMin = ctrlNode.Attributes["min"];
            if (attMin != null)
            {
                // The file holds undecimated limits, and each present attribute is multiplied by
                // the factor. For example, min 2 with dec 4 gives a Minimum of 8.
                decimal min = Convert.ToDecimal(attMin.Value);
                // Minimum and Maximum are set one after the other, and NumericUpDown adjusts Value
                // into the new range as each is set.
                nud.Minimum = min * dec;
            }

            XmlAttribute attMax = ctrlNode.Attributes["max"];
            if (attMax != null)
            {
                decimal max = Convert.ToDecimal(attMax.Value);
                nud.Maximum = max * dec;
            }

            XmlAttribute attIncr = ctrlNode.Attributes["incr"];
            if (attIncr != null)
            {
                decimal incr = Convert.ToDecimal(attIncr.Value);
                nud.Increment = incr * dec;
            }
        }

        /// <summary>
        /// Gets the limits file for current board from Mc2Settings, parses the file, and updates decimation sensitive controls
        /// </summary>
        /// <param name="filename">Full path to current board limits.dppsettings file</param>
        /// <param name="dec">Current decimation value</param>
        private void UpdateDecimationFields(string filename, int dec)
        {
            // A missing limits file leaves all ranges as they are.
            if (File.Exists(filename))
            {
                XmlDocument doc = new XmlDocument();
                // A load or parse error here is outside the try below and reaches the caller; the
                // parameterless overload catches it and shows the warning.
                doc.Load(filename);

                try
                {
                    // The list is filled by ManageControl from decsens attributes and cleared in
                    // TuneUI_Channel, so only controls marked in the current channel's file are
                    // rescaled.
                    foreach (Control c in decimationSensControls)
                    {
                        // Entries that are not NumericUpDown are skipped.
                        if (c is NumericUpDown)
                            UpdateControlOnDecimationChanged(c as NumericUpDown, doc, dec);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Error managing controls ranges regarding decimation field. Controls ranges may be not correct.",
                        "Range Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Gathers info necessary for calling other updating UI method
        /// </summary>
        private void UpdateDecimationFields()
        {
            // Any failure, from the selected channel to the file read, ends in one warning and
            // leaves the remaining ranges as far as they got.
            try
            {
                // Without a selected channel there is no board to read limits for.
                Channel CH = Mc2Settings.SelectedChannel;
                if (CH == null)
                    return;

                int selection = cmbDecimation.SelectedIndex;
                // The combo index is the power of two. Index 0 gives 1, 1 gives 2, 2 gives 4, and
                // 3 gives 8.
                int dec = 1 << selection;
                // The limits file belongs to the board of the selected channel.
                string filename = m_parent.GetBoardLimitsFilePath(CH.board);

                UpdateDecimationFields(filename, dec);
            }
            catch (Exception)
            {
                MessageBox.Show("Error managing controls ranges regarding decimation field. Controls ranges may be not correct.",
                    "Range Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        //////////////////////////////////////////////////////////////////////////////////
        // Parsing XML files for setting min, max values and accepted values
        //////////////////////////////////////////////////////////////////////////////////        
        private void updateLabelTextAndPosition(Label lbl, string text, string align)
        {
            // The label's width is taken before and after the text changes, so the new X depends
            // on how far the width changed.
            int orginalWidth = lbl.Size.Width;
            int originalX = lbl.Location.X;
            int originalY = lbl.Location.Y;

            lbl.Text = text;

            // The width changes only if the label resizes to its text; otherwise newX equals
            // originalX in every case.
            int newWidth = lbl.Size.Width;

            int newX;
            // Example: X 100, width 60, new width 40. Center gives 100 + 10 = 110 and right gives
            // 100 + 20 = 120, keeping the middle or right edge fixed. Any other value keeps the
            // left edge.
            switch (align)
            {
                case "center":
                    newX = originalX + (int)((orginalWidth - newWidth) / 2f); break;
                case "right":
                    newX = originalX + (int)(orginalWidth - newWidth); break;
                default:
                    newX = originalX; break;
            }

            lbl.Location = new System.Drawing.Point(newX, originalY);
        }

        /// <summary>
        /// Adjusts control at run time according to limits.dppsettings file
        /// </summary>
        /// <param name="node">Current node being processed, may be root if no improved parameters are found</param>
        /// <param name="ctrl">Control to adjust, together with its children</param>
        private void ManageControl(XmlNode node, Control ctrl)
        {
            // Looks for the element carrying this control's Name attribute, with the given node as
            // context.
            string query = "//Control[@name='" + ctrl.Name + "']";
            XmlNode myNode = node.SelectSingleNode(query);

            // When no element names this control, its children are matched with the same context
            // node, so nested controls can still be found.
            if (myNode == null)
            {
                myNode = node;
            }

            //Recursive call for manage child nodes
            foreach (Control c in ctrl.Controls)
                ManageControl(myNode, c);

            //Mange the current node
            query = "//Control[@name='" + ctrl.Name + "']";
            // This runs after the recursion over children, so the control's own settings are
            // applied last.
            XmlNode thisNode = node.SelectSingleNode(query);
            if (thisNode != null)
            {
                //Changes in the internal node take priority over its children

                //Changes visibility if visible attribute exists
                bool visible = true;
                // If the element exists but has no visible attribute, the control is made visible;
                // a missing attribute does not keep an earlier hidden state.
                XmlAttribute attVisible = thisNode.Attributes["visible"];
                if (attVisible != null)
                    visible = Convert.ToBoolean(attVisible.Value);
                ctrl.Visible = visible;
                                                
                //Changes enabled state if enabled attribute exists
                bool enabled = true;
                // Same rule as visibility: without an enabled attribute the control is enabled.
                XmlAttribute attEnabled = thisNode.Attributes["enabled"];
                if (attEnabled != null)
                    enabled = Convert.ToBoolean(attEnabled.Value);
                ctrl.Enabled = enabled;

                //Checks if this control should stay sensitive to decimation factor change
                XmlAttribute attDecimationSensitive = thisNode.Attributes["decsens"];
                // Marked controls are rescaled by UpdateDecimationFields when the decimation
                // changes; a decsens value of false is the same as leaving it out.
                if (attDecimationSensitive != null && Convert.ToBoolean(attDecimationSensitive.Value))
                    decimationSensControls.Add(ctrl);

                //Check if Min, Max and Incr exits, for NumericUpDown
                if (ctrl is NumericUpDown)
                {
                    // Each of min, max, incr and decimals is applied only when present. The text
                    // goes through Convert, so a malformed value throws to the TuneUI caller.
                    NumericUpDown num = ctrl as NumericUpDown;
                    XmlAttribute att = thisNode.Attributes["min"];
                    if (att != null)
                        num.Minimum = Convert.ToDecimal(att.Value);

                    att = thisNode.Attributes["max"];
                    if (att != null)
                        num.Maximum = Convert.ToDecimal(att.Value);

                    att = thisNode.Attributes["incr"];
                    if (att != null)
                        num.Increment = Convert.ToDecimal(att.Value);

                    // DecimalPlaces is parsed as an int, unlike the other three, which are parsed
                    // as decimal.
                    att = thisNode.Attributes["decimals"];
                    if (att != null)
                        num.DecimalPlaces = Convert.ToInt32(att.Value);
                }
                //Check if Items exits, for ComboBox
                else if (ctrl is ComboBox)
                {
                    ComboBox cb = ctrl as ComboBox;
                    // Reads only the direct Item children of this control's element.
                    XmlNodeList itemList = thisNode.SelectNodes("child::Item");

                    //If at least one "Item" node exists, then the ComboBox must be updated
                    if (itemList.Count > 0)
                    {
                        // Existing items are replaced only when the file gives at least one Item;
                        // with none, the designer items stay.
                        cb.Items.Clear();
                        foreach (XmlNode item in itemList)
                        {
                            // A missing value or text attribute skips that one item after a
                            // message, and the loop continues. A non-numeric value throws
                            // FormatException, which is not caught here.
                            try
                            {
                                ComboboxItem CBI = new ComboboxItem();
                                // Each item keeps an int value and display text, which
                                // General.CMB_SelectValue can match later.
                                CBI.Value = Convert.ToInt32(item.Attributes["value"].Value);
                                CBI.Text = item.Attributes["text"].Value;
                                cb.Items.Add(CBI);
                            }
                            catch (NullReferenceException ex)
                            {
                                MessageBox.Show("Error processing items for combobox '" + cb.Name + "': " + ex.Message,
                        "Tune UI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                else if (ctrl is Label)
                {
                    // Text and alignment are optional; without text the label keeps its text but
                    // is still realigned.
                    Label lbl = ctrl as Label;
                    XmlAttribute attText = thisNode.Attributes["text"];
                    XmlAttribute attAlign = thisNode.Attributes["align"];

                    string txt = lbl.Text;
                    if (attText != null)
                        txt = attText.Value;

                    // Without an align attribute the label is right-aligned, keeping its right
                    // edge in place.
                    string align = "right";     //Default alignment is right
                    if (attAlign != null)
                        align = attAlign.Value;

                    updateLabelTextAndPosition(lbl, txt, align);
                }

                //This is to maintain backwards compatibility
                if (ctrl is NumericUpDownSlider)
                {
                    // Same optional min, max, incr and decimals handling as for NumericUpDown,
                    // applied to NumericUpDownSlider controls.
                    NumericUpDownSlider nud = ctrl as NumericUpDownSlider;
                    XmlAttribute att = thisNode.Attributes["min"];
                    if (att != null)
                        nud.Minimum = Convert.ToDecimal(att.Value);

                    att = thisNode.Attributes["max"];
                    if (att != null)
                        nud.Maximum = Convert.ToDecimal(att.Value);

                    att = thisNode.Attributes["incr"];
                    if (att != null)
                        nud.Increment = Convert.ToDecimal(att.Value);

                    att = thisNode.Attributes["decimals"];
                    if (att != null)
                        nud.DecimalPlaces = Convert.ToInt32(att.Value);
                }
            }
        }

        /// <summary>
        /// Manages all controls present in the page
        /// </summary>
        /// <param name="node">Root node with the whole configuration</param>
        /// <param name="page">Current tab page being processed</param>
        private void ManageTabPage(XmlNode node, TabPage page)
        {
            // Only the page's direct controls are passed in; ManageControl recurses into their
            // children.
            foreach (Control ctrl in page.Controls)
            {
                ManageControl(node, ctrl);
            }
        }

        /// <summary>
        /// Tunes channel UI before manually modifying values. With this, the new values for controls 
        /// are modified and match hardware values.
        /// </summary>
        private void TuneUI_Channel(Channel CH)
        {
            // A null channel leaves the channel pages as they are.
            if (CH == null)
                return;

            try
            {
                // The limits file is chosen from the channel's board.
                string filename = m_parent.GetBoardLimitsFilePath(CH.board);

                //File must exist to continue
                if (File.Exists(filename))
                {
                    // Without the file, the tab pages keep their current visibility, but the input
                    // ranges and enabled state below are still refreshed.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filename);

                    //Tunes controls and page visibility granularly for each page parameter knowing the file.
                    decimationSensControls.Clear();                         //Clears controls from previous channel/board                    
                    // Iterates the full stored page set of the channel tab control, not TabPages,
                    // so pages removed earlier can be added back.
                    foreach (TabPage page in tabPages[tctlChannelSettings])
                    {
                        bool visibleBoardPage = false;
                        // The page's element is looked up by tab control name and page name.
                        string query = "//TabPagesInfo/TabControl[@name='" + tctlChannelSettings.Name + "']/TabPage[@name='" + page.Name + "']";
                        XmlNode tabPageNode = doc.SelectSingleNode(query);
                        // A page without an element in the file is not tuned and ends up hidden.
                        if (tabPageNode != null)
                        {
                            XmlAttribute attVisible = tabPageNode.Attributes["visible"];
                            if (attVisible != null)
                                visibleBoardPage = Convert.ToBoolean(attVisible.Value);

                            // Controls are tuned with the page element as context.
                            ManageTabPage(tabPageNode, page);
                        }

                        //Adds or removes page without considering if visibility is explicit or
                        //not. The result is that the page is hidden unless the visibility
                        //attribute exists and is true in the original node
                        if ((visibleBoardPage) && (!tctlChannelSettings.TabPages.Contains(page)))
                            tctlChannelSettings.TabPages.Add(page);
                        else if ((!visibleBoardPage) && (tctlChannelSettings.TabPages.Contains(page)))
                            tctlChannelSettings.TabPages.Remove(page);
                    }
                }               

                //Fills input range for channel
                cmbInputRange.Items.Clear();                
                // The combo is rebuilt from the board's input ranges on every call, so it never
                // keeps ranges of a board shown earlier.
                foreach (InputRange IR in CH.board.boardInfo.inputRanges)
                    cmbInputRange.Items.Add(IR);

                //Sets a flag to enable input range controls depending on board family Support
                cmbInputRange.Enabled = CH.board.SupportsInputRange;

                // Enabled state of the fields follows the shared flag for whether any channel is
                // enabled.
                bool atLeatOneChannelEnabled = Mc2Settings.atLeastOneChannelEnabled;
                EnableDisableFields(atLeatOneChannelEnabled);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error tuning channel UI: " + ex.Message,
                        "Tune UI", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Tunes channel UI before manually modifying values. With this, the new values for controls 
        /// are modified and match hardware values.
        /// </summary>
        private void TuneUI_Board(Board BRD)
        {
            if (BRD == null)
                return;

            try
            {
                // Same page tuning as for the channel pages, applied to the board settings tab
                // control and its stored page set.
                string filename = m_parent.GetBoardLimitsFilePath(BRD);

                //File must exist to continue
                if (File.Exists(filename))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filename);

                    //Tunes controls and page visibility granularly for each page parameter knowing the file.
                    foreach (TabPage page in tabPages[tctlBoardSettings])
                    {
                        // A page is shown only when its element exists and its visible attribute
                        // is true; otherwise it is removed.
                        bool visibleBoardPage = false;
                        string query = "//TabPagesInfo/TabControl[@name='" + tctlBoardSettings.Name + "']/TabPage[@name='" + page.Name + "']";
                        XmlNode tabPageNode = doc.SelectSingleNode(query);
                        if (tabPageNode != null)
                        {
                            XmlAttribute attVisible = tabPageNode.Attributes["visible"];
                            if (attVisible != null)
                                visibleBoardPage = Convert.ToBoolean(attVisible.Value);

                            ManageTabPage(tabPageNode, page);
                        }

                        // Adds or removes the page only when its presence differs from the file.
                        if ((visibleBoardPage) && (!tctlBoardSettings.TabPages.Contains(page)))
                            tctlBoardSettings.TabPages.Add(page);
                        else if ((!visibleBoardPage) && (tctlBoardSettings.TabPages.Contains(page)))
                            tctlBoardSettings.TabPages.Remove(page);
                    }

                    //Special case when ComboBox have a different items configuration per board
                    foreach (CoincidenceControlsArray CCA in coincControlsList)
                        CCA.populateComboBox();
                }

                // Runs whether or not the limits file exists.
                bool atLeatOneChannelEnabled = Mc2Settings.atLeastOneChannelEnabled;
                EnableDisableFields(atLeatOneChannelEnabled);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error tuning board UI: " + ex.Message,
                        "Tune UI", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the values of DPP controls reading the hardware.
        /// </summary>
        /// <returns>Returns 0 if success. Negative value if it fails.</returns>
        public int FillDppParameters(Channel CH)
        {
            // A null channel counts as success and changes nothing.
            if (CH == null)
                return 0;

            Board BRD = CH.board;
            int bid = BRD.DPPLibBid;
            int chNum = CH.boardChNum;
            // All values below come from this wrapper; the board and its family decide which
            // family-specific controls are written.
            ChannelParametersWrapper cpw = getChannelParametersWrapper(CH);

            try
            {
                DppParameters DPPParams = cpw.dppParameters;
                // Raised before writing any control so the value-changed handlers do not
                // auto-apply a half-filled channel.
                preventAutoApply = true;

                //Hexagon Parameters
                General.CMB_SelectValue(cmbDecimation, General.DecimalToInt(DPPParams.decimation));
                // The decimation must be selected and ranges rescaled before the
                // decimation-sensitive values are written, because NumericUpDown.Value throws when
                // outside the current Minimum and Maximum.
                UpdateDecimationFields();
                nudDecayTime.Value = DPPParams.M;

                nudTrapFlatTop.Value = DPPParams.m;
                nudTrapRiseTime.Value = DPPParams.k;
                // Stored values below the control's minimum are raised to it rather than throwing.
                if (DPPParams.ftd < nudFlatTopDelay.Minimum)
                    nudFlatTopDelay.Value = Convert.ToDecimal(nudFlatTopDelay.Minimum);
                else
                    nudFlatTopDelay.Value = DPPParams.ftd;

                General.CMB_SelectValue(cmbRCCR2Smoothing, General.DecimalToInt(DPPParams.a));

                nudInputRiseTime.Value = DPPParams.b;

                nslThreshold.Value = DPPParams.thr;

                General.CMB_SelectValue(cmbBaseLineMean, General.DecimalToInt(DPPParams.nsbl));

                int nspk = 0;                       
                double pkho = 0, blho = 0;

                // Manual is checked first, so the mode is manual unless a preset matches below.
                rdoMan.Checked = true;
                // The stored peak mean, peak holdoff and baseline holdoff are compared with the
                // RESOLUTION preset, then RATE, then BALANCED; the first preset whose three values
                // all match is selected.
                CH.board.getPredefinedRateParameters(RateParametersType.RESOLUTION, ref nspk, ref blho, ref pkho);
                if (General.DecimalToInt(DPPParams.nspk) == nspk && (double)DPPParams.pkho == pkho && (double)DPPParams.blho == blho)
                    rdoHiRes.Checked = true;
                else
                {
                    // Reached only when the resolution preset did not match; the ref variables are
                    // overwritten with the RATE preset values.
                    CH.board.getPredefinedRateParameters(RateParametersType.RATE, ref nspk, ref blho, ref pkho);
                    if (General.DecimalToInt(DPPParams.nspk) == nspk && (double)DPPParams.pkho == pkho && (double)DPPParams.blho == blho)
                        rdoHiRate.Checked = true;
                    else
                    {
                        // Last preset tried; if this also differs, the channel is treated as
                        // manual.
                        CH.board.getPredefinedRateParameters(RateParametersType.BALANCED, ref nspk, ref blho, ref pkho);
                        if (General.DecimalToInt(DPPParams.nspk) == nspk && (double)DPPParams.pkho == pkho && (double)DPPParams.blho == blho)
                            rdoBal.Checked = true;
                        else
                        {
                            // Only in manual mode are the peak mean and both holdoff controls
                            // written; a matching preset leaves them unchanged.
                            rdoMan.Checked = true;

                            General.CMB_SelectValue( cmbPeakMean, General.DecimalToInt(DPPParams.nspk));

                            nudPeakHoldoff.Value = DPPParams.pkho;
                            nudBaseLineHoldoff.Value = DPPParams.blho;
                        }
                    }
                }

                nudTriggerHoldoff.Value = DPPParams.trgho;

                // The fine gain is raised to the control's minimum when smaller; no upper clamp is
                // applied.
                if (nudFineGain.Minimum > DPPParams.enf)
                    nudFineGain.Value = nudFineGain.Minimum;
                else
                    nudFineGain.Value = (decimal)DPPParams.enf;

                // The remaining controls are written without clamping, so a value outside a
                // control's range throws to the catch below.
                nslDCOffset.Value = Convert.ToDecimal(DPPParams.DCoffset);
                cmbPulsePolarity.SelectedIndex = General.PulsePolarityIndex(DPPParams.PulsePolarity);
                General.CMB_SelectValue(cmbInputImpedance, DPPParams.InputImpedance);
                // Maps the stored range to an index in the input-range combo, which TuneUI_Channel
                // rebuilt from the board's ranges.
                cmbInputRange.SelectedIndex = General.InputRangeIndex(DPPParams.InputRange, cmbInputRange);
                cmbInputRange.Enabled = CH.board.SupportsInputRange;

                // Transistor-reset threshold, holdoff and gain are written only for the XX770
                // family.
                if (BRD.boardInfo.family == CAENDPP_BoardFamilyCode_t.XX770)
                {
                    chkTREnable.Checked = DPPParams.transistorResetParameters.Enabled;
                    nudTRThreshold.Value = DPPParams.transistorResetParameters.Threshold;
                    nudTRHoldoff.Value = DPPParams.transistorResetParameters.Length;
                    cbxTRGain.SelectedIndex = DPPParams.TRGain;
                }
                cbxBaselineClipping.Checked = DPPParams.BaselineClipEnabled;
                cbxFastFilterCorrection.Checked = DPPParams.FastTriggerCorrectionEnabled;

                //Hexagon stuff
                if (BRD.boardInfo.family == CAENDPP_BoardFamilyCode_t.XX000)
                {
                    // Pole-zero, coupling and transistor-reset length for the XX000 family.
                    nudHexPoleZero.Value = DPPParams.ACPoleZero;
                    General.CMB_SelectValue(cmbHexCoupling, DPPParams.InputCoupling);
                    gbeHexTransitorReset.Checked = DPPParams.transistorResetParameters.Enabled;
                    nudHexExtLength.Value = DPPParams.transistorResetParameters.Length;
                }
                
                // Lowered only on success; the catch path returns without clearing it.
                preventAutoApply = false;
                return 0;
            }            
            catch (Exception ex)
            {
                // Any exception above shows its message, and the method returns -1 after the
                // optional reset.
                MessageBox.Show(ex.Message, "Fill DPP parameters", MessageBoxButtons.OK, MessageBoxIcon.Error);                
                
                //Resets configuration if there is an error and user wants to reset the configuration
                if (BRD.boardInfo.family == CAENDPP_BoardFamilyCode_t.XX7GS)
                {
                    // The reset is offered only for the XX7GS family, and only if the user
                    // confirms with OK.
                    if (MessageBox.Show("GammaStream board configuration will be reset.", "Configuration Reset",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)
                    {                        
                        try
                        {
                            // The board configuration is reset and read back before the controls
                            // are filled again.
                            ConnectDevice.Instance.ResetConfiguration(BRD);
                            ConnectDevice.Instance.GetConfig(BRD);

                            //This is to configure channel memmbers with the required minimum (DPP-Limits) values
                            if (!fillDppParamFail)
                            {
                                // The flag lets only one nested FillDppParameters call happen, so
                                // a fill that fails again after the reset does not offer another
                                // reset.
                                fillDppParamFail = true;
                                FillDppParameters(CH);
                                fillDppParamFail = false;
                            }
                        }
                        catch (Exception ex2)
                        {
                            MessageBox.Show(ex2.Message, "Error resetting board. Configuration must be reset manually.");
                        }
                    }
                }
                // Returns -1 even when the reset and the nested fill succeed.
                return -1;
            }


        }

        /// <summary>
        /// Each import/export button does nothing without entries in Mc2Settings.lcd.
        /// </summary>
        private void btnBoardExport_Click(object sender, EventArgs e)
        {

            if (Mc2Settings.lcd.Count == 0)
                return;

            // The dialog gets no mode argument; the mode goes through the shared
            // importExportFormType, set just before the form is created.
            Mc2Settings.importExportFormType = General.ImportExportFormType.ExportBoard;
            ImportExport ImExFm = new ImportExport(this);
            ImExFm.ShowDialog();

            // ShowDialog does not dispose the form, so it is disposed explicitly after it closes.
            ImExFm.Dispose();
        }

        /// <summary>
        /// Same pattern as board export, opening the shared dialog in channel-import mode.
        /// </summary>
        private void btnChannelImport_Click(object sender, EventArgs e)
        {
            if (Mc2Settings.lcd.Count == 0)
                return;

            Mc2Settings.importExportFormType = General.ImportExportFormType.ImportChannel;
            ImportExport ImExFm = new ImportExport(this);
            ImExFm.ShowDialog();

            ImExFm.Dispose();
        }

        /// <summary>
        /// Resetting channels uses the import dialog in the default-channel import mode.
        /// </summary>
        private void btnResetChannels_Click(object sender, EventArgs e)
        {
            if (Mc2Settings.lcd.Count == 0)
                return;

            Mc2Settings.importExportFormType = General.ImportExportFormType.ImportDefaultChannel;
            ImportExport ImExFm = new ImportExport(this);
            ImExFm.ShowDialog();

            ImExFm.Dispose();
        }

        /// <summary>
        /// Same pattern as the other buttons, opening the dialog in channel-export mode.
        /// </summary>
        private void btnChannelExport_Click(object sender, EventArgs e)
        {
            if (Mc2Settings.lcd.Count == 0)
                return;

            Mc2Settings.importExportFormType = General.ImportExportFormType.ExportChannel;
            ImportExport ImExFm = new ImportExport(this);
            ImExFm.ShowDialog();

            ImExFm.Dispose();
        }

        /// <summary>
        /// Update the lblChannelControlled with the channel name
        /// </summary>
        public void UpdateControlledSpectrumLabel()
        {
            // With no controlled channel the label is cleared.
            string channelName = String.Empty;
            if (mChannel != null)
                channelName = mChannel.spectrum.spectrumName;

            lblControlledChannel.Text = channelName;
        }

        /// <summary>
        /// Acts depending of the current spectrum change.
        /// </summary>
        public void OnActiveSpectrumChanged()
        {
            // Nothing happens unless the selected channel differs from the one the form currently
            // shows.
            Channel newChannel = Mc2Settings.SelectedChannel;
            Board newBoard = Mc2Settings.SelectedBoard;
            if (mChannel != newChannel)
            {
                string boardName = String.Empty;
                if (mChannel != null)
                {
                        // Called on the previous channel and its board before the controls are
                        // tuned and refilled for the new one.
                        LoadAllParameters(mChannel.board);
                        LoaddppParameters(mChannel);
                }

                // The board pages are tuned before the channel pages, and both are tuned before
                // any value is filled, so ranges and combo items match the new board.
                if (newChannel != null)
                {                    
                    //Tunes UI before filling controls
                    TuneUI_Board(newBoard);
                    TuneUI_Channel(newChannel);

                    //If the ini file is valid
                    if (boardParametersEdit.Count > 0)
                    {
                        // Values are filled only when boardParametersEdit has entries; otherwise
                        // the tuned controls keep their previous values.
                        FillAllParameters(newBoard);
                        FillDppParameters(newChannel);
                    }

                    // Without a selected channel the whole form is disabled and the board label is
                    // cleared.
                    Enabled = true;
                    boardName = newBoard.boardName;
                }
                else
                    Enabled = false;

                // mChannel must be updated before UpdateControlledSpectrumLabel, which reads it.
                mChannel = newChannel;
                UpdateControlledSpectrumLabel();
                lblControlledBoard.Text = boardName;
            }
        }

        private void AcquisitionSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The parent drops its reference to this form on close.
            m_parent.MakeAcqSetupFNull();
            // The form is disposed explicitly only when it is not docked as a document.
            if (DockState != WeifenLuo.WinFormsUI.Docking.DockState.Document)
                Dispose(true);            
        }

        private void chkGeneral_CheckedChanged(object sender, EventArgs e)
        {
            AutoApply();
        }

        private void cmbGeneral_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A decimation change rescales the sensitive ranges before AutoApply, so the apply
            // sees the updated limits.
            if (sender == (cmbDecimation as Object))
                UpdateDecimationFields();

            AutoApply();
        }

        private void nudGeneral_ValueChanged(object sender, EventArgs e)
        {
            AutoApply();
        }

        public void AutoApply()
        {
            // Applies only when the user turned auto apply on, no fill is in progress, and the
            // shared lcd list is not empty.
            if (autoApply && !preventAutoApply && Mc2Settings.lcd.Count > 0)
            {
                // Runs the same handler as the Done button, passing the Apply button as sender.
                btnDone_Click(btnApply, new EventArgs());
            }
        }

        private void chkAutoApply_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps a field copy of the check box state for AutoApply to test.
            autoApply = chkAutoApply.Checked;
        }

        private void chkEnableGenericWrites_CheckedChanged(object sender, EventArgs e)
        {
            // The register group box follows the check box before the change is auto-applied.
            grpBoxRegisterManualAccess.Enabled = chkEnableGenericWrites.Checked;
            AutoApply();
        }

        private void ctCoincidence_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            AutoApply();
        }

        private void btnResetChannels_MouseHover(object sender, EventArgs e)
        {
            // A new ToolTip is created on every hover.
            ToolTip TT = new ToolTip();
            TT.Show("Reset channels to default", btnResetChannels);
        }

        private void EnableControls(Control con)
        {
            // Walks up the parent chain to a null parent, enabling each control; a child inside a
            // disabled parent stays disabled in Windows Forms.
            if (con != null)
            {
                con.Enabled = true;
                EnableControls(con.Parent);
            }
        }

        private void SetContainerControlsEnabled(Control container,
            bool enabled, List<Control> keepEnabledList = null)
        {

            // Enabling touches only the container itself.
            if (enabled)
            {
                container.Enabled = true;
                return;
            }

            //Disables only this container, other containter will be enabled/disabled by the form
            container.Enabled = false;

            //But keeps enabled those special controls placed in this container
            if (keepEnabledList != null)
            {
                // Each control in the list is enabled together with every ancestor above it.
                foreach (Control c in keepEnabledList)
                    EnableControls(c);
            }

        }

        /// <summary>
        /// A change in the list-mode group's enabled state is auto-applied like a value change.
        /// </summary>
        private void gbxListModeControls_EnabledChanged(object sender, EventArgs e)
        {
            AutoApply();
        }

    }
}
