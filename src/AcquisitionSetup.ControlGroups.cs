using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace welroNor
{
    public partial class AcquisitionSetup : DockContent
    {
        /// <summary>
        /// One comparer instance is shared by the static dictionary, so boards with the same
        /// boardName map to one edit entry even when they are different Board objects.
        /// </summary>
        private static BoardEqualityComparer brdComparer = new BoardEqualityComparer();
        /// <summary>
        /// Static, so edited parameters are kept per board name across all AcquisitionSetup
        /// instances.
        /// </summary>
        private static Dictionary<Board, Util.BoardParametersWrapper> boardParametersEdit =
            new Dictionary<Board, Util.BoardParametersWrapper>(brdComparer);
        private class BoardEqualityComparer : IEqualityComparer<Board>
        {
            public bool Equals(Board x, Board y)
            {
                // Boards are equal by name only; a null board or a null boardName throws here.
                return x.boardName == y.boardName;
            }

            public int GetHashCode(Board obj)
            {
                return obj.boardName.GetHashCode();
            }
        }
    }

    /// <summary>
    /// This class encapsulates three relevant coincidence controls from Coinc. Setup Tab and provides a common
    /// interface to set properties: visibility, enabled, etc.
    /// </summary>
    public class CoincidenceControlsArray
    {
        // The content of CoincLogic combo box:
        public const string OPERATION_NONE = "NONE";
        public const string OPERATION_OR = "OR";
        public const string OPERATION_AND = "AND";
        public const string OPERATION_MAJ = "MAJ";
        /// <summary>
        /// These three fields are coinc-controls assigned to relevant VME controls from Coinc. Setup gui
        /// </summary>
        public readonly CheckBox CoincMode; // enable EXTERNAL coinc
        public readonly ComboBox CoincLogic; // OR, AND, etc
        public readonly NumericUpDown MajLevel; // majority level
        private bool m_Visible;
        /// <summary>
        /// Gets or sets the visibility of these three controls
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                // Only the three controls are changed; the majority rule for MajLevel does not
                // apply to visibility.
                m_Visible = value;
                CoincMode.Visible = m_Visible;
                CoincLogic.Visible = m_Visible;
                MajLevel.Visible = m_Visible;
            }
        }

        private bool m_Enabled;
        /// <summary>
        /// Gets or sets the enabling of these three controls, takes care of majority level specifics (disable
        /// unless Coin. Logic is MAJ)
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                CoincMode.Enabled = m_Enabled;
                CoincLogic.Enabled = m_Enabled;
                // Majority level stays disabled, even when the group is enabled, unless the
                // selected logic is MAJ.
                MajLevel.Enabled = m_Enabled & getMajLevelEnabled();
            }
        }

        private bool getMajLevelEnabled()
        {
            // Throws when nothing is selected; the constructor selects index 0 so SelectedItem is
            // set from then on.
            return CoincLogic.SelectedItem.ToString() == OPERATION_MAJ;
        }

        #region initialization
        public CoincidenceControlsArray(CheckBox CM, ComboBox CL, NumericUpDown ML)
        {
            CoincMode = CM;
            CoincLogic = CL;
            MajLevel = ML;
            populateComboBox();
            // The handler is attached before SelectedIndex is set, so the initial selection
            // already updates MajLevel.
            CoincLogic.SelectedIndexChanged += new EventHandler(CoincLogic_SelectedIndexChanged);
            CoincLogic.SelectedIndex = 0;
        }

        /// <summary>
        /// Clears first, so calling this again leaves exactly the four operations in this order;
        /// index 0 is NONE.
        /// </summary>
        public void populateComboBox()
        {
            CoincLogic.Items.Clear();
            CoincLogic.Items.Add(OPERATION_NONE);
            CoincLogic.Items.Add(OPERATION_OR);
            CoincLogic.Items.Add(OPERATION_AND);
            CoincLogic.Items.Add(OPERATION_MAJ);
        }
        #endregion
        #region handlers for various controls
        private void CoincLogic_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex in the constructor also runs this handler, while Enabled is
            // still false, so MajLevel starts disabled.
            if (getMajLevelEnabled() && Enabled) // Majority Level becomes enabled here
                MajLevel.Enabled = true;
            else
                MajLevel.Enabled = false;
        }
        #endregion
    }

    /// <summary>
    /// This class encapsulates parameter controls from GATE PARAMETERS GROUP BOX! Provides a common interface
    /// to visibility-related properties of controls within the Gate Parameters groupbox
    /// </summary>
    class GateParametersControls
    {
        /// <summary>
        /// Its enabled state is separate from CmbLogic, CmbPolarity, NudLength and CbxChannel; this
        /// class only holds the references.
        /// </summary>
        public readonly GroupBoxEnableable GbxEnabled; // exists for board-specific/individual channel settings
        public readonly ComboBox CmbLogic;
        public readonly ComboBox CmbPolarity;
        public readonly NumericUpDown NudLength;
        public readonly CheckBox CbxChannel;
        public GateParametersControls(GroupBoxEnableable enab, ComboBox logic, ComboBox polarity,
            NumericUpDown length, CheckBox channel)
        {
            this.GbxEnabled = enab;
            this.CmbLogic = logic;
            this.CmbPolarity = polarity;
            this.NudLength = length;
            this.CbxChannel = channel;
        }
    }
}
