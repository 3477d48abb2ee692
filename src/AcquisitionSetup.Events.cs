/*
 * Event handlers for the acquisition setup window: most edits end in AutoApply, and the GPIO and
 * coupling selections first re-evaluate which dependent controls are enabled, through
 * updateGPIOGUI or UpdateHexagonTabControls. The generic write parameters of the board selected in
 * Mc2Settings can be saved to an XML file with a "config" root, or loaded from one. A load writes
 * into that board's parameter wrapper and then refills the controls. The Done and Cancel buttons
 * are shown only while the window floats. A static per-board dictionary of edit wrappers is
 * refreshed only for boards that already have an entry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BarionControls;
using welroNor.Util;
using System.Xml;
using System.Runtime.CompilerServices;
using System.Data;

namespace welroNor
{
	public partial class AcquisitionSetup : DockContent
	{
		/// <summary>
		/// A cancelled dialog changes nothing; on OK the directory box is overwritten, with an
		/// empty string if SelectedPath is null, and the change is applied at once.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				String dir = "";
				if (dlg.SelectedPath != null)
					dir = dlg.SelectedPath;

				tbxDirectory.Text = dir;
				AutoApply();
			}
		}

		/// <summary>
		/// Only the Return key applies here; other keys just edit the text, which is applied later
		/// when focus leaves through the Leave handler.
		/// </summary>
		private void tbxGeneric_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				AutoApply();
		}

		private void tbxGeneric_Leave(object sender, System.EventArgs e)
		{
			AutoApply();
		}

		private void gbxTemperatureCorrection_EnabledChanged(object sender, System.EventArgs e)
		{
			AutoApply();
		}

		/// <summary>
		/// The TR settings group is enabled or disabled to match the checkbox before applying.
		/// </summary>
		private void chkTREnable_CheckedChanged(object sender, System.EventArgs e)
		{
			gbxTRSettings.Enabled = chkTREnable.Checked;
			AutoApply();
		}

		/// <summary>
		/// The external trigger group is enabled when either GPIO is in input-trigger mode, and the
		/// logic combo only when both are; e.g. GPIO1 INTrigger with GPIO2 OUTSignal enables the
		/// trigger group but not the logic combo.
		/// </summary>
		private void updateGPIOGUI()
		{
			NamedEnum<CAENDPP_GPIOMode_t> gOut1 = cmbGPIO1Mode.SelectedItem as NamedEnum<CAENDPP_GPIOMode_t>;
			NamedEnum<CAENDPP_GPIOMode_t> gOut2 = cmbGPIO2Mode.SelectedItem as NamedEnum<CAENDPP_GPIOMode_t>;

            bool extTrigEnable = false;
            bool logicEnable = false;
            if (gOut1 != null && gOut1.Value == CAENDPP_GPIOMode_t.CAENDPP_GPIOMode_INTrigger)
                extTrigEnable = true;
            else if (gOut2 != null && gOut2.Value == CAENDPP_GPIOMode_t.CAENDPP_GPIOMode_INTrigger)
                extTrigEnable = true;

            if (gOut1 != null && gOut1.Value == CAENDPP_GPIOMode_t.CAENDPP_GPIOMode_INTrigger && (gOut2 != null && gOut2.Value == CAENDPP_GPIOMode_t.CAENDPP_GPIOMode_INTrigger))
                logicEnable = true;

            lblGPIOLogic.Enabled = logicEnable;
            cmbGPIOLogic.Enabled = logicEnable;


			gbxGPIOExternalTrigger.Enabled = extTrigEnable;


			// signal out logic 2
			bool enable = (gOut2 != null && gOut2.Value == CAENDPP_GPIOMode_t.CAENDPP_GPIOMode_OUTSignal);
			NamedEnum<CAENDPP_OUTSignal_t> signalOut2 = cmbGPIO2SignalOut.SelectedItem as NamedEnum<CAENDPP_OUTSignal_t>;
			bool signalOut2InSet1 = false;
			// DAC invert and offset apply only to GPIO2 signals numbered 100 or more, and only
			// while GPIO2 is in output-signal mode; with no signal selected they stay disabled.
			if (signalOut2 != null)
				signalOut2InSet1 = enable && ((int)signalOut2.Value >= 100);

			lblGPIO2SignalOut.Enabled = enable;
			cmbGPIO2SignalOut.Enabled = enable;
			cbxGPIODACInvert.Enabled = signalOut2InSet1;
			lblGPIODACOffset.Enabled = signalOut2InSet1;
			nudGPIODACOffset.Enabled = signalOut2InSet1;

			// signal out logic 1
			enable = (gOut1 != null && gOut1.Value == CAENDPP_GPIOMode_t.CAENDPP_GPIOMode_OUTSignal);
			lblGPIO1SignalOut.Enabled = enable;
			cmbGPIO1SignalOut.Enabled = enable;



			// time window depends on trigger control and if ext trigger is enable
			NamedEnum<CAENDPP_TriggerControl_t> trigCtrl = cmbGPIOTriggerControl.SelectedItem as NamedEnum<CAENDPP_TriggerControl_t>;
			// The time window is enabled only for coincidence, gate window or veto window control,
			// and then only if external trigger is enabled; any other choice or no selection
			// disables it.
			bool timeEnable = false;
			if (trigCtrl != null)
			{
				if (trigCtrl.Value == CAENDPP_TriggerControl_t.CAENDPP_TriggerControl_Coincidence ||
					trigCtrl.Value == CAENDPP_TriggerControl_t.CAENDPP_TriggerControl_GateWin ||
					trigCtrl.Value == CAENDPP_TriggerControl_t.CAENDPP_TriggerControl_VetoWin)
					timeEnable = extTrigEnable;
			}

			nudGPIOTimeWin.Enabled = timeEnable;
			lblGPIOTimeWin.Enabled = timeEnable;
			lblGPIOTimeWinUs.Enabled = timeEnable;

		}

		/// <summary>
		/// Enabling is refreshed before AutoApply, so the apply step runs with the dependent
		/// controls already enabled or disabled for the new mode.
		/// </summary>
		private void cmbGPIOXMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			updateGPIOGUI();
			AutoApply();
		}

		private void cmbGPIOTriggerControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			updateGPIOGUI();
			AutoApply();
		}

		private void cmbGPIO2SignalOut_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			updateGPIOGUI();
			AutoApply();
		}

		/// <summary>
		/// The XML document is built before the dialog opens; any exception while building or
		/// saving is reported in a message box instead of propagating.
		/// </summary>
		private void btnGWSave_Click(object sender, System.EventArgs e)
		{
			Board brd = Mc2Settings.SelectedBoard;

			if (brd == null)
				return;

			try
			{
				// create dataset
				XmlDocument doc = new XmlDocument();
				XmlNode XMLDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
				doc.AppendChild(XMLDeclaration);
				XmlNode root = doc.CreateElement("config");
				General.AppendGenericWritesParametersToNode(brd, root);
				doc.AppendChild(root);

				// save dialog
				SaveFileDialog fileDlg = new SaveFileDialog();
				fileDlg.Filter = "Xml document (*.xml)|*.xml";
				fileDlg.Title = "Save generic writes file";
				// The proposed file name is the board's ToString text followed by "_GW".
				fileDlg.FileName = brd.ToString() + "_GW";
				if (fileDlg.ShowDialog(m_parent) == DialogResult.OK)
				{
					string filename = fileDlg.FileName;
					doc.Save(filename);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Save Generic Writes Failed with error: " + ex.Message, "Generic Write Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Nothing happens without a selected board; a cancelled dialog leaves the parameters
		/// untouched.
		/// </summary>
		private void btnGWLoad_Click(object sender, System.EventArgs e)
		{
			Board brd = Mc2Settings.SelectedBoard;

			if (brd == null)
				return;

			try
			{
				// open dialog
				OpenFileDialog fileDlg = new OpenFileDialog();
				fileDlg.Filter = "Xml document (*.xml)|*.xml";
				fileDlg.Title = "Save generic writes file";

				if (fileDlg.ShowDialog(m_parent) == DialogResult.OK)
				{
					string filename = fileDlg.FileName;
					DataSet ds = new DataSet();
					XmlReaderSettings readerSettings = new XmlReaderSettings();
					// DTD processing is prohibited and no resolver is set, so a file with a DTD
					// throws and is reported in the message box.
					readerSettings.DtdProcessing = DtdProcessing.Prohibit;
					readerSettings.XmlResolver = null;
					using (XmlReader reader = XmlReader.Create(filename, readerSettings))
						ds.ReadXml(reader);
					General.LoadGenericWritesParametersFromDataset(ds, getBoardParametersWrapper(brd).gwParameters);

					// After the wrapper's gwParameters are overwritten, every control is refilled
					// to show the loaded values.
					FillAllParameters(brd);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Load of Generic writes failed with error: " + ex.Message, "Load Generic Writes", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The state argument only sets whether the buttons are enabled while floating; when docked
		/// they are always hidden and disabled.
		/// </summary>
		private void updateDockingStateGUI(bool state)
		{
			if (this.DockState == DockState.Float)
			{
				btnDone.Visible = true;
				btnCancel.Visible = true;
				btnDone.Enabled = state;
				btnCancel.Enabled = state;
			}
			else
			{
				btnDone.Visible = false;
				btnCancel.Visible = false;
				btnDone.Enabled = false;
				btnCancel.Enabled = false;
			}
		}

		protected override void OnDockStateChanged(EventArgs e)
		{
			base.OnDockStateChanged(e);
			// The base handler runs first, then the buttons are re-evaluated, enabled only if at
			// least one channel is enabled.
			updateDockingStateGUI(Mc2Settings.atLeastOneChannelEnabled);
		}


		/// <summary>
		/// Coupling 0 disables both the transistor reset group and pole zero; nonzero coupling with
		/// the reset group unchecked enables pole zero, and checking the reset group disables it
		/// again.
		/// </summary>
		private void UpdateHexagonTabControls()
		{
			// coupling and tr
			// coupling != 0 -> enable TR
			bool enable_tr = General.CMB_GetSelectedValue(cmbHexCoupling) != 0;
			this.gbeHexTransitorReset.Enabled = enable_tr;
			// TransitorReset != 0 -> enable Pole Zero
			bool enable_pz = (enable_tr && !this.gbeHexTransitorReset.Checked);
			this.lblHexPoleZero.Enabled = enable_pz;
			this.nudHexPoleZero.Enabled = enable_pz;
		}

		private void cmbHexCoupling_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Controls are updated before handing off to the general combo handler.
			this.UpdateHexagonTabControls();
			this.cmbGeneral_SelectedIndexChanged(sender, e);
		}


		private void gbeHexTransitorReset_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateHexagonTabControls();
			this.chkGeneral_CheckedChanged(sender, e);
		}


		/// <summary>
		/// If the current board parameters are being edited and 
		/// a socket propertySync occurs, the boardParamtersWrapper must be updated
		/// with the current board param values
		/// </summary>
		/// <param name="brd"></param>
		public static void UpdateEditableValueForBoard(Board brd)
		{
			// Only boards already in the edit dictionary get a fresh wrapper from their current
			// values; other boards are not added.
			if (boardParametersEdit.ContainsKey(brd))
				boardParametersEdit[brd] = new BoardParametersWrapper(brd);
		}

		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on an explicit dispose; the base class is
			// always called.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
