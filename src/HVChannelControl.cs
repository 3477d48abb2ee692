/*
 * Shows and edits one high-voltage channel as a single row of controls bound to the HVChannel
 * passed to the constructor. Construction fills labels, tags, polarity colours and combo boxes
 * from the channel, wires the control events, and then subscribes to the channel's Updated and
 * HVConfigChanged events, which refresh the status readouts and the editable ranges. User edits
 * flow the other way: the numeric boxes rebuild a whole config through WriteConfiguration, the
 * range combo swaps in a default config for the chosen range, and the button toggles TurnedOn. The
 * ignoreNudValueChanged flag keeps range changes made in code from being written back as edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using welroNor.Properties;

namespace welroNor
{
  public partial class HVChannelControl : UserControl
  {
    /// <summary>
    /// Channel this row displays; set once in the constructor and read by the update and event
    /// methods.
    /// </summary>
    private HVChannel m_HVChannel;

    public HVChannel HVChannel
    {
      get { return m_HVChannel; }
    }

    #region Labels and tags

    /// <summary>
    /// Both helpers create a fresh ToolTip on each hover and bind it to the given control with the
    /// text passed by the calling handler.
    /// </summary>
    private void nudHVDynamicMouseHover(NumericUpDown nudHVDynamic, string text)
    {
      ToolTip toolTip = new ToolTip();
      toolTip.SetToolTip(nudHVDynamic, text);
    }

    private void lblHVDynamicMouseHover(Label nudHVDynamic, string text)
    {
      ToolTip toolTip = new ToolTip();
      toolTip.SetToolTip(nudHVDynamic, text);
    }

    private void nudVSET_MouseHover(object sender, EventArgs e)
    {
      nudHVDynamicMouseHover(sender as NumericUpDown, "Set the Voltage (V)");
    }

    private void nudRDWN_MouseHover(object sender, EventArgs e)
    {
      nudHVDynamicMouseHover(sender as NumericUpDown, "Set the Voltage Ramp Down speed (V/s)");
    }

    private void lblVMON_MouseHover(object sender, EventArgs e)
    {
      lblHVDynamicMouseHover(sender as Label, "Monitored Voltage (V)");
    }

    private void lblIMON_MouseHover(object sender, EventArgs e)
    {
      lblHVDynamicMouseHover(sender as Label, "Monitored Current (uA)");
    }

    private void lblSTATUS_MouseHover(object sender, EventArgs e)
    {
      lblHVDynamicMouseHover(sender as Label, "Current Status");
    }

    private void lblPOLARITY_MouseHover(object sender, EventArgs e)
    {
      lblHVDynamicMouseHover(sender as Label, "Polarity");
    }

    private void lblCHN_MouseHover(object sender, EventArgs e)
    {
      // The channel label's tooltip repeats its own text, which SetupTags sets to the board and
      // channel tag.
      Label label = sender as Label;
      lblHVDynamicMouseHover(label, label.Text);
    }

    protected void btnCHN_MouseHover(object sender, EventArgs e)
    {
      ToolTip toolTip = new ToolTip();
      BarionControls.BarionButton btn = sender as BarionControls.BarionButton;
      // The tooltip describes what a click would do, so it reads the opposite of the current text;
      // any other text leaves no tooltip set.
      if (btn.Text == ("ON"))
        toolTip.SetToolTip(this.btnCHN, "Turn High Voltage OFF");
      else if (btn.Text == ("OFF"))
        toolTip.SetToolTip(this.btnCHN, "Turn High Voltage ON");
    }

    private void SetupTags()
    {
      // NUL characters are stripped from the board's model name and serial number before they are
      // joined.
      string boardModelName = this.HVChannel.Board.boardInfo.modelName.Replace("\0", "");
      string boardSerialNumber = this.HVChannel.Board.boardInfo.serialNumber.Replace("\0", "");

      // Example: model ABC, serial 42 and channel id 1 give the tag and label text ABC_42 HV1.
      string tag = boardModelName + "_" + boardSerialNumber + " HV" + m_HVChannel.BoardChannelId;

      this.Tag = tag;
      this.lblSTATUS.Tag = tag;
      this.lblIMON.Tag = tag;
      this.lblVMON.Tag = tag;
      this.nudRamp.Tag = tag;
      this.nudVSET.Tag = tag;
      this.pibPWR.Tag = tag;
      this.btnCHN.Tag = tag;
      this.lblPOLARITY.Tag = tag;
      this.lblCHN.Tag = tag;

      this.lblCHN.Text = tag;
    }

    #endregion

    /// <summary>
    /// Both LED images start as the off image; SetPolarity swaps PwrONImage for the positive or
    /// negative LED, so a channel of unknown polarity shows the off image even when powered.
    /// </summary>
    private Image PwrONImage  = Resources.HV_LED_OFF;
    private Image PwrOFFImage = Resources.HV_LED_OFF;

    public HVChannelControl(HVChannel channel)
    {
      InitializeComponent();

      m_HVChannel = channel;

      // Button text is taken from the channel's TurnedOn state before setup, so it matches the
      // channel on first display.
      Boolean onOff = this.HVChannel.TurnedOn;

      btnCHN.Text = onOff ? "ON" : "OFF";

      SetupComponent();

      // Channel events are subscribed only after SetupComponent, so the row is fully populated
      // before the first refresh arrives.
      channel.HVConfigChanged += channel_HVConfigChanged;
      channel.Updated += channel_Updated;
    }

    /// <summary>
    /// Called last in SetupComponent, so filling the combo boxes and setting the numeric values
    /// during construction fire none of these handlers and write nothing back to the channel.
    /// </summary>
    private void SetupEvents()
    {
      this.lblCHN.MouseHover += lblCHN_MouseHover;
      this.lblPOLARITY.MouseHover += lblPOLARITY_MouseHover;
      this.btnCHN.MouseHover += btnCHN_MouseHover;
      this.btnCHN.Click += btnCHN_Click;
      this.nudVSET.ValueChanged += nudDynamic_ValueChanged;
      this.nudVSET.MouseHover += nudVSET_MouseHover;
      this.nudRamp.ValueChanged += nudDynamic_ValueChanged;
      this.nudRamp.MouseHover += nudRDWN_MouseHover;
      this.lblVMON.MouseHover += lblVMON_MouseHover;
      this.lblIMON.MouseHover += lblIMON_MouseHover;
      this.lblSTATUS.MouseHover += lblSTATUS_MouseHover;

      this.cmbChannelRange.SelectedIndexChanged += cmbChannelRange_SelectedIndexChanged;
      this.cmbInhibitPolarity.SelectedIndexChanged += cmbInhibitPolarity_SelectedIndexChanged;
    }

    #region Init methods

    private void EnableDisableControls()
    {
      Boolean enableHVRange = true;
      Boolean enableNudRamp = true;

      Boolean powerOn = this.HVChannel.IsPwrON;
      // Ramp editing is disabled for boards of the XX7GS family; the voltage box stays enabled in
      // every case.
      if (this.HVChannel.Board.boardInfo.family == CAENDPP_BoardFamilyCode_t.XX7GS)
        enableNudRamp = false;

      nudVSET.Enabled = enableHVRange;
      this.nudRamp.Enabled = enableNudRamp;

      // Range and inhibit-polarity choices can change only while the channel is powered off; the
      // range combo also needs more than one range, and the inhibit combo is hidden when the
      // channel does not support it.
      cmbChannelRange.Enabled = (m_HVChannel.Info.NumRanges > 1) ? !powerOn : false;
      this.cmbInhibitPolarity.Visible = m_HVChannel.SupportsInhibitPolarity;
      this.cmbInhibitPolarity.Enabled = m_HVChannel.SupportsInhibitPolarity ? !powerOn : false;
    }

    /// <summary>
    /// SetPolarity must run before UpdateControls so UpdateStatus picks the polarity LED, and
    /// SetupEvents must stay last.
    /// </summary>
    private void SetupComponent()
    {
      SetupTags();
      SetPolarity();

      EnableDisableControls();

      PopulateComboBoxes();
      UpdateControls();
      SetupEvents();
    }

    #endregion Init methods

    /// <summary>
    /// Builds the config applied when a new range is chosen: lowest set voltage, highest VMax and
    /// ISet, and both ramps a tenth of the way from minimum to maximum, so a ramp range of 1 to 500
    /// gives 1 + 499 × 0.1 = 50.9.
    /// </summary>
    private CAENDPP_HVChannelConfig_t getHVRangeDefaultConfig(CAENDPP_HVRangeInfo_t hvrange)
    {
      CAENDPP_HVChannelConfig_t defaultConfig = new CAENDPP_HVChannelConfig_t
      {
        VSet = hvrange.VSetInfo.minimum,
        VMax = hvrange.VMaxInfo.maximum,
        ISet = hvrange.ISetInfo.maximum,
        RampUp = (hvrange.RampUpInfo.maximum - hvrange.RampUpInfo.minimum) * .1 + hvrange.RampUpInfo.minimum,
        RampDown = (hvrange.RampDownInfo.maximum - hvrange.RampDownInfo.minimum) * .1 + hvrange.RampDownInfo.minimum,
        PWDownMode = CAENDPP_PWDownMode_t.CAENDPP_PWDownMode_Ramp
      };
      return defaultConfig;
    }

    #region Update methods

    private void UpdateControlsRanges()
    {
      CAENDPP_HVRangeInfo_t hvrangeInfo = m_HVChannel.HVrange;
      CAENDPP_HVChannelConfig_t config = m_HVChannel.Config;

      // Each numeric box takes its limits, step and current value from the channel's active range
      // and config; the ramp box uses the ramp-up limits, and its value also sets ramp-down in
      // WriteConfiguration.
      Util.General.SetControlRange(nudVSET, hvrangeInfo.VSetInfo.minimum, hvrangeInfo.VSetInfo.maximum, hvrangeInfo.VSetInfo.resolution, config.VSet, 5);
      Util.General.SetControlRange(nudRamp, hvrangeInfo.RampUpInfo.minimum, hvrangeInfo.RampUpInfo.maximum, hvrangeInfo.RampUpInfo.resolution, config.RampUp, 5);
    }

    private void PopulateComboBoxes()
    {
      this.cmbChannelRange.Items.Clear();

      int selectedIndex = 0;

      CAENDPP_HVRangeInfo_t selectedRange = m_HVChannel.HVrange;
      // One item per range, labelled with its maximum VMax in kV and its maximum ISet, so 5000 and
      // 300 give "5 kV - 300 uA". The item equal to the channel's current range is selected, and
      // index 0 is used when none compares equal.
      for (int i = 0; i < m_HVChannel.Info.NumRanges; i++)
      {
        CAENDPP_HVRangeInfo_t cur_rangeInfo = m_HVChannel.Info.RangeInfos[i];

        ComboboxItem cmbItem = new ComboboxItem();
        cmbItem.Text = ((double)(cur_rangeInfo.VMaxInfo.maximum) / 1000).ToString() + " kV - " + cur_rangeInfo.ISetInfo.maximum.ToString() + " uA";
        cmbItem.Value = cur_rangeInfo;
        cmbChannelRange.Items.Add(cmbItem);

        if (cur_rangeInfo.Equals(selectedRange))
          selectedIndex = i;
      }

      cmbChannelRange.SelectedIndex = selectedIndex;

      this.cmbInhibitPolarity.Items.Clear();
      // Every value of the polarity enum is offered, labelled with its description; if none equals
      // the channel's current inhibit polarity, nothing is selected.
      if (m_HVChannel.SupportsInhibitPolarity)
      {
        CAENDPP_PulsePolarity_t selectedPolarity = m_HVChannel.InhibitPolarity;
        foreach (CAENDPP_PulsePolarity_t curPolarity in Enum.GetValues(typeof(CAENDPP_PulsePolarity_t)))
        {
          ComboboxItem cmbItem = new ComboboxItem();
          cmbItem.Value = curPolarity;
          cmbItem.Text = Util.General.GetDescription<CAENDPP_PulsePolarity_t>(curPolarity);

          this.cmbInhibitPolarity.Items.Add(cmbItem);
          if (selectedPolarity == curPolarity)
            this.cmbInhibitPolarity.SelectedItem = cmbItem;
        }
      }
    }

    private void UpdateStatus()
    {
      if (HVChannel.IsPwrON)
        pibPWR.Image = PwrONImage;
      else
        pibPWR.Image = PwrOFFImage;

      Color statusColor = Color.Black;
      this.lblSTATUS.Text = HVChannel.LastStatusString;
      // Warning shows orange and Alarm red; any other level shows green while powered and black
      // otherwise.
      switch (this.HVChannel.LastAlertLevel)
      {
        case (AlertLevel.Warning):
          statusColor = Color.Orange;
          break;

        case (AlertLevel.Alarm):
          statusColor = Color.Red;
          break;

        default:
          if (this.HVChannel.IsPwrON)
            statusColor = Color.Green;
          break;
      }
      this.lblSTATUS.ForeColor = statusColor;

      this.lblIMON.Text = this.HVChannel.LastIMon.ToString();
      this.lblVMON.Text = this.HVChannel.LastVMon.ToString();

      // Re-evaluated on each status update so the range and inhibit combos lock and unlock as the
      // power state changes.
      EnableDisableControls();
    }

    private void UpdateControls()
    {
      UpdateControlsRanges();
      UpdateStatus();
    }

    private void WriteConfiguration()
    {
      // Assembles a complete new config from the controls instead of editing the current one: ISet
      // is the selected range's maximum and ramp-down always equals ramp-up, so a ramp-down set
      // elsewhere is replaced on the next edit.
      CAENDPP_HVRangeInfo_t selectedRange = (CAENDPP_HVRangeInfo_t) ((ComboboxItem) cmbChannelRange.SelectedItem).Value;

      CAENDPP_HVChannelConfig_t config = new CAENDPP_HVChannelConfig_t();
      config.VSet = Convert.ToDouble(nudVSET.Value); // VSET is converted into double
      config.ISet = selectedRange.ISetInfo.maximum;
      config.RampUp = (double)nudRamp.Value;
      config.RampDown = config.RampUp;
      config.PWDownMode = CAENDPP_PWDownMode_t.CAENDPP_PWDownMode_Ramp;

      this.HVChannel.Config = config;
    }

    #endregion

    private void SetPolarity()
    {
      Color fc = Color.Black;
      string _polarity = "UNK";

      if (m_HVChannel.Polarity == HVChannelPolarity.Positive)
      {
        fc = Color.Red;
        _polarity = "POS";
        PwrONImage = Resources.HV_LED_POS;
      }
      else if (m_HVChannel.Polarity == HVChannelPolarity.Negative)
      {
        fc = Color.Orange;
        _polarity = "NEG";
        PwrONImage = Resources.HV_LED_NEG;
      }
      this.lblPOLARITY.ForeColor = fc;
      this.lblPOLARITY.Text = _polarity;
    }

    #region Events handling

    protected void btnCHN_Click(object sender, EventArgs e)
    {
      // The new state is the inverse of the channel's TurnedOn rather than of the button text, and
      // the button text is then rewritten to match it.
      Boolean switchOn = !this.HVChannel.TurnedOn;
      this.HVChannel.TurnedOn = switchOn;
      btnCHN.Text = switchOn ? "ON" : "OFF";
      EnableDisableControls();
    }

    private void channel_Updated(object sender, EventArgs e)
    {
      UpdateStatus();
    }

    private void channel_HVConfigChanged(object sender, EventArgs e)
    {
      try
      {
        // Exceptions while refreshing ranges and values are shown in a message box instead of
        // propagating out of the channel's event.
        UpdateControls();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Update HV Controls error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// When true, numeric value changes are not written to the channel; set only while a range
    /// change is being applied.
    /// </summary>
    private Boolean ignoreNudValueChanged = false;
    protected void nudDynamic_ValueChanged(object sender, EventArgs e)
    {
      if (!this.ignoreNudValueChanged)
      {
        WriteConfiguration();
      }
    }
    private void cmbChannelRange_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The previous flag value is saved and restored instead of cleared, so a nested call leaves
      // an outer suppression in place.
      Boolean ignoreCurrentNudValueChanged = ignoreNudValueChanged;
      this.ignoreNudValueChanged = true;

      CAENDPP_HVRangeInfo_t selectedRange = (CAENDPP_HVRangeInfo_t)((ComboboxItem)cmbChannelRange.SelectedItem).Value;
      CAENDPP_HVChannelConfig_t selectedConfig = this.getHVRangeDefaultConfig(selectedRange);

      // Range, default config and VMax are replaced together; any numeric ValueChanged raised
      // meanwhile is ignored so WriteConfiguration cannot overwrite the defaults just chosen.
      m_HVChannel.HVrange = selectedRange;
      m_HVChannel.Config = selectedConfig;
      this.HVChannel.VMax = selectedConfig.VMax;

      this.ignoreNudValueChanged = ignoreCurrentNudValueChanged;
    }

    private void cmbInhibitPolarity_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Writes the chosen enum value straight to the channel; this combo is populated only when
      // the channel supports inhibit polarity.
      m_HVChannel.InhibitPolarity = (CAENDPP_PulsePolarity_t)((ComboboxItem)cmbInhibitPolarity.SelectedItem).Value;
    }

    #endregion
  }
}
