/*
 * A dialog for one high-voltage channel that lets the user pick a range, a maximum voltage within
 * that range and, where the channel supports it, an inhibit polarity. ShowVMax must run before the
 * dialog is shown: it stores the channel, reads the active range from ConnectDevice, fills the
 * range list and lets the range-change handler set the voltage box's limits and value. OK copies
 * the selections into Results and closes with DialogResult.OK. Cancel leaves Results as they were.
 */
using System;
using System.Windows.Forms;
using BarionControls;

using welroNor.Util;

namespace welroNor
{
    public partial class SetVMax : Form
    {
        private CAENDPP_HVRangeInfo_t mCurrRange;
        private HVChannel mHVChannel;

        /// <summary>
        /// Set by ShowVMax. It decides whether the polarity controls are visible and whether OK
        /// reads the polarity list.
        /// </summary>
        public bool InhibitPolaritySupported;


        public class Result
        {
            public double VMax;
            public CAENDPP_HVRangeInfo_t HVRange;
            /// <summary>
            /// This default stays in place when the channel has no inhibit polarity, because OK
            /// then skips the polarity list.
            /// </summary>
            public CAENDPP_PulsePolarity_t InhibitPolarity = CAENDPP_PulsePolarity_t.CAENDPP_PulsePolarityNegative;
        }

        Result mResults = new Result();
        public Result Results
        {
            get { return mResults; }
        }

        public SetVMax()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Results.VMax = General.DecimalToDouble(nudVMax.Value);
            Results.HVRange = SelectedRange;
            if (InhibitPolaritySupported)
            {
                Results.InhibitPolarity = (CAENDPP_PulsePolarity_t)(cmbInhibitPolarity.SelectedItem as ComboboxItem).Value;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public void ShowVMax(HVChannel channel)
        {
            mHVChannel = channel;
            mCurrRange = ConnectDevice.Instance.GetCurrentHVRangeInfo(mHVChannel);
            cmbHVRange.Items.Clear();
            // If no listed range equals the current one, the first range stays selected. If
            // several match, the last match wins.
            int selectIndex = 0;
            for (int i = 0; i < mHVChannel.Info.NumRanges; i++)
            {
                CAENDPP_HVRangeInfo_t rangeInfo = mHVChannel.Info.RangeInfos[i];
                ComboboxItem item = new ComboboxItem();
                item.Text = rangeInfo.VMaxInfo.maximum.ToString() + " V - " + rangeInfo.ISetInfo.maximum.ToString() + " uA";
                item.Value = rangeInfo;
                cmbHVRange.Items.Add(item);

                if (rangeInfo.Equals(mCurrRange))
                {
                    selectIndex = i;
                }
            }
            // After Clear the index is -1, so this assignment fires
            // cmbHVRange_SelectedIndexChanged. It needs at least one range to exist.
            cmbHVRange.SelectedIndex = selectIndex;

            General.SetControlRange(nudVMax, mCurrRange.VMaxInfo.minimum, mCurrRange.VMaxInfo.maximum, mCurrRange.VMaxInfo.resolution, mHVChannel.Config.VMax, 5);

            InhibitPolaritySupported = mHVChannel.SupportsInhibitPolarity;
            lblInhibitPolarity.Visible = InhibitPolaritySupported;
            cmbInhibitPolarity.Visible = InhibitPolaritySupported;
            if (InhibitPolaritySupported)
            {
                CAENDPP_PulsePolarity_t inhibitPolarity = mHVChannel.InhibitPolarity;
                foreach (CAENDPP_PulsePolarity_t polarity in Enum.GetValues(typeof(CAENDPP_PulsePolarity_t)))
                {
                    ComboboxItem item = new ComboboxItem();
                    item.Value = polarity;
                    item.Text = General.GetDescription(polarity);
                    cmbInhibitPolarity.Items.Add(item);

                    // Only an item matching the channel's polarity is selected. OK casts
                    // SelectedItem, so it relies on one match having been found.
                    if (inhibitPolarity == polarity) { cmbInhibitPolarity.SelectedItem = item; }
                }
            }
        }

        private CAENDPP_HVRangeInfo_t SelectedRange
        {
            get
            {
                return (CAENDPP_HVRangeInfo_t)(cmbHVRange.SelectedItem as ComboboxItem).Value;
            }
        }

        /// <summary>
        /// Re-limits the voltage box to the chosen range. Going back to the active range restores
        /// the configured VMax; any other range starts at its own maximum. For example, picking a
        /// range whose VMaxInfo.maximum is 500 presets the box to 500.
        /// </summary>
        private void cmbHVRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            double currentValue;
            CAENDPP_HVRangeInfo_t rangeInfo = SelectedRange;
            if (rangeInfo.Equals(mCurrRange))
            {
                currentValue = mHVChannel.Config.VMax;
            }
            else
            {
                currentValue = rangeInfo.VMaxInfo.maximum;
            }
            General.SetControlRange(nudVMax, rangeInfo.VMaxInfo.minimum, rangeInfo.VMaxInfo.maximum, rangeInfo.VMaxInfo.resolution, currentValue, 5);
        }
    }
}
