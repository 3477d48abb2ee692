/*
 * Represents one high-voltage channel of a board: it caches the channel's info, polarity,
 * configuration, voltage range and last status and monitoring readings, and sends reads and writes
 * to ConnectDevice.Instance using the board's DPPLibBid and the channel index. The constructor
 * runs in a fixed order: polarity and info, then configuration, then the current range, then VMax
 * from that range's maximum, then a first Update. Setters re-read device values after writing, so
 * the cached fields follow the device rather than the requested values.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace welroNor
{
    public class HVChannel
    {
        // -----------------------------------------------------------------------------
        // Public properties:
        // -----------------------------------------------------------------------------
        public CAENDPP_HVChannelInfo_t Info { get { return m_Info; } }
        public HVChannelPolarity Polarity { get { return m_Polarity; } }
        public CAENDPP_HVChannelConfig_t Config {
            get { return m_Config; }
            set
            {
                // An equal value skips the device write and the HVConfigChanged event.
                if (!value.Equals(m_Config))
                {
                    m_Config = value;
                    int res = ConnectDevice.Instance.SetHVChannelConfiguration(m_Board.DPPLibBid, m_BoardChannelId, m_Config);
                    if (res != 0)
                        MessageBox.Show("Error " + res + " setting the HV Channel Configuration.",
                                        "Set HV Configuration",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The configuration is read back even when the write failed, so m_Config holds
                    // what the device reports, not the requested value.
                    m_Config = ConnectDevice.Instance.GetHVChannelConfiguration(m_Board.DPPLibBid, m_BoardChannelId);
                    if (HVConfigChanged != null) HVConfigChanged(this, new EventArgs());
                }
            }
        }
        public event EventHandler HVConfigChanged;
        /// <summary>
        /// Write-only. After setting VMax, the configuration is re-read through the Config setter,
        /// so HVConfigChanged fires only if the device's configuration differs from the cached one.
        /// </summary>
        public double VMax { set
            {
                ConnectDevice.Instance.SetHVChannelVMax(m_Board.DPPLibBid, m_BoardChannelId, value);
                Config = ConnectDevice.Instance.GetHVChannelConfiguration(m_Board.DPPLibBid, m_BoardChannelId);
            }
        }
        public CAENDPP_HVRangeInfo_t HVrange
        {
            get { return m_HVrange; }
            set
            {
                // The range code is written and m_HVrange is then re-read, so the cached range is
                // the device's answer and not the value passed in.
                if (!value.Equals(m_HVrange))
                {
                    // write the value to the HV channel
                    ConnectDevice.Instance.SetCurrentHVRange(this, value.HVRangeCode);
                    // and update the value of HVrange
                    readHVRange();
                }
            }
        }
        public Board Board { get { return m_Board; } }
        public UInt16 LastStatus { get { return m_LastStatus; } }
        public string LastStatusString { get { return ConnectDevice.Instance.GetHVStatusString(m_Board, m_LastStatus); } }
        public double LastIMon { get { return m_LastIMon; } }
        public double LastVMon { get { return m_LastVMon; } }
        public CAENDPP_PulsePolarity_t InhibitPolarity
        {
            get { return ConnectDevice.Instance.GetHVInhibitPolarity(this); }
            set { ConnectDevice.Instance.SetHVInhibitPolarity(this, value); }
        }
        /// <summary>
        /// Reads InhibitPolarity as a probe and treats any exception as unsupported. Each access
        /// makes a device call.
        /// </summary>
        public bool SupportsInhibitPolarity {
            get
            {
                try
                {
                    var q = InhibitPolarity;
                } catch(Exception)
                {
                    return false;
                }
                return true;
            }
        }
        public AlertLevel LastAlertLevel
        {
            get
            {
                // The status string comes from the cached m_LastStatus, so it is only as current
                // as the last UpdateStatus call.
                string s = LastStatusString;
                if (s == "OFF" || s == "ON") return AlertLevel.None;
                // Any string other than these four, including an empty one, maps to Alarm.
                if (s == "RampUp" || s == "RampDown") return AlertLevel.Warning;
                else return AlertLevel.Alarm;
            }
        }
        public int BoardChannelId { get { return m_BoardChannelId; } }
        /// <summary>
        /// Tests bit 0 of the cached status without a device call. For example, status 3 gives true
        /// and status 2 gives false.
        /// </summary>
        public bool IsPwrON { get { return (m_LastStatus & 1) == 1; } }
        public bool TurnedOn {
            get
            {
                uint b;
                // The call's return code is ignored. Any output other than 1 reads as off.
                ConnectDevice.Instance.GetHVChannelPowerOn(m_Board.DPPLibBid, m_BoardChannelId, out b);
                if (b == 1) return true;
                return false;
            }
            set
            {
                int b = value == true ? 1 : 0;
                ConnectDevice.Instance.SetHVChannelPowerOn(m_Board.DPPLibBid, m_BoardChannelId, b);
            }
        }

        // -----------------------------------------------------------------------------
        // Private properties:
        // -----------------------------------------------------------------------------
        private CAENDPP_HVChannelInfo_t m_Info;
        private HVChannelPolarity m_Polarity;
        private CAENDPP_HVChannelConfig_t m_Config;
        private CAENDPP_HVRangeInfo_t m_HVrange;
        private Board m_Board;
        private UInt16 m_LastStatus;
        private double m_LastIMon;
        private double m_LastVMon;
        private int m_BoardChannelId;

        // -----------------------------------------------------------------------------
        // Constructor
        // -----------------------------------------------------------------------------
        public HVChannel(Board Brd, int boardChannelId)
        {
            m_Board = Brd;
            m_BoardChannelId = boardChannelId;
            m_Polarity = getPolarity();
            // HVInfos is indexed by the channel id, so an id outside that array throws here.
            m_Info = Brd.boardInfo.HVInfos[boardChannelId];
            initConfig();
            readHVRange();
            setVMax();
            Update();
        }

        // -----------------------------------------------------------------------------
        // Private methods:
        // -----------------------------------------------------------------------------

        private HVChannelPolarity getPolarity()
        {
            // Removes NUL characters so the patterns match only the text of the name.
            string s = m_Board.boardInfo.modelName.Replace("\0", "");
            // Each pattern means DT5 or DT4, three digits, then P, N or M anywhere later. The
            // checks run in order, so a name matching both P and N is reported as Positive.
            if (Regex.Match(s, "DT[54][0-9]{3}.*P").Success) return HVChannelPolarity.Positive;
            if (Regex.Match(s, "DT[54][0-9]{3}.*N").Success) return HVChannelPolarity.Negative;
            if (Regex.Match(s, "DT[54][0-9]{3}.*M").Success)
            {
                // Only channels 0 and 1 of an M model get a polarity. Other channel ids fall
                // through to the family check.
                if (m_BoardChannelId == 0) return HVChannelPolarity.Positive;
                if (m_BoardChannelId == 1) return HVChannelPolarity.Negative;
            }
            if (m_Board.boardInfo.family == CAENDPP_BoardFamilyCode_t.XX7GS) return HVChannelPolarity.Positive;
            return HVChannelPolarity.Unknown;
        }

        private void initConfig()
        {
            m_Config = ConnectDevice.Instance.GetHVChannelConfiguration(m_Board.DPPLibBid, m_BoardChannelId);
        }
        private void readHVRange()
        {
            m_HVrange = ConnectDevice.Instance.GetCurrentHVRangeInfo(this);
        }
        private void setVMax()
        {
            // Needs m_HVrange, so it must run after readHVRange.
            ConnectDevice.Instance.SetHVChannelVMax(m_Board.DPPLibBid, m_BoardChannelId, m_HVrange.VMaxInfo.maximum);
        }
        public void ReadConfig()
        {
            // Goes through the Config setter. A changed value is written back to the device and
            // raises HVConfigChanged.
            Config = ConnectDevice.Instance.GetHVChannelConfiguration(m_Board.DPPLibBid, m_BoardChannelId);
        }
        // -----------------------------------------------------------------------------
        // Public methods:
        // -----------------------------------------------------------------------------

        public int UpdateStatus()
        {
            // The out argument writes straight into m_LastStatus. The device result code is
            // returned, with 0 meaning success.
            return ConnectDevice.Instance.GetHVChannelStatus(m_Board.DPPLibBid, m_BoardChannelId, out m_LastStatus);
        }
        public int ReadMonitorings()
        {
            return ConnectDevice.Instance.ReadHVChannelMonitoring(m_Board.DPPLibBid, m_BoardChannelId, out m_LastVMon, out m_LastIMon);
        }
        public event EventHandler Updated;
        public int Update()
        {
            int res;
            // The first nonzero code is returned at once. In that case the monitoring readings are
            // not refreshed and Updated is not raised.
            if ((res = UpdateStatus()) != 0) return res;
            if ((res = ReadMonitorings()) != 0) return res;
            if (Updated != null) Updated(this, new EventArgs());
            return 0;
        }
    }
}
