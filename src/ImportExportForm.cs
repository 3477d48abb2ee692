/*
 * Shows one of four panels for saving or loading channel and board settings, chosen on load from
 * the static Mc2Settings.importExportFormType, and hands the user's choice to the owning
 * AcquisitionSetup. Each export panel offers one pick in a drop-down, and its Save handler passes
 * one Channel or Board to SaveChannelSettings or SaveBoardSettings. Each import panel offers a
 * checked list, and its Load handler passes every checked item to LoadChannelSettings or
 * LoadBoardSettings. The form closes only after such a handoff. An "All" check box and each
 * checked list keep each other in step, and the checkAll and checkItem fields stop their change
 * events from undoing each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using welroNor.Util;


namespace welroNor
{
    public partial class ImportExport : Form
    {

        #region Fields 

        /// <summary>
        /// Owner form that receives the selected channels or boards; set once by the constructor.
        /// </summary>
        AcquisitionSetup m_parent;
        /// <summary>
        /// Raised by clbItemCheck while it clears the All box itself, telling chkCheckedChanged to
        /// leave the list items as they are.
        /// </summary>
        bool checkAll;
        /// <summary>
        /// True while chkCheckedChanged checks or unchecks list items, so clbItemCheck ignores the
        /// ItemCheck events those calls raise.
        /// </summary>
        bool checkItem;
        #endregion

        #region Constructors

        public ImportExport(AcquisitionSetup aForm)
        {
            InitializeComponent();
            m_parent = aForm;
        }

        #endregion

        /// <summary>
        /// The form type must be set in Mc2Settings before the form is shown. It picks the caption,
        /// the fixed window size and which of the four hidden, disabled panels is enabled and
        /// shown. A type outside the five cases keeps the designer caption and shows no panel.
        /// </summary>
        private void ImportExport_Load(object sender, EventArgs e)
        {

            switch (Mc2Settings.importExportFormType)
            {
                case General.ImportExportFormType.ExportChannel:
                    Text = "Export Channel";
                    break;
                case General.ImportExportFormType.ImportChannel:
                    Text = "Import Channels";
                    break;
                case General.ImportExportFormType.ImportDefaultChannel:
                    Text = "Import Default Channels";
                    break;
                case General.ImportExportFormType.ExportBoard:
                    Text = "Export Board";
                    break;
                case General.ImportExportFormType.ImportBoard:
                    Text = "Import Boards";
                    break;
            }

            if (Mc2Settings.importExportFormType == General.ImportExportFormType.ExportChannel)
            {
                // Setting Size, MinimumSize and MaximumSize to the same value locks the sizable
                // tool window at 336 by 124 for the single-choice panel.
                this.Size = new System.Drawing.Size(336, 124);
                this.MinimumSize = new System.Drawing.Size(336, 124);
                this.MaximumSize = new System.Drawing.Size(336, 124);

                pnlExportChannel.Enabled = true;
                pnlExportChannel.Visible = true;

                cmbChannelSave.Controls.Clear();
                foreach (Channel channel in Mc2Settings.channelList)
                {
                    ComboboxItem cmbItem = new ComboboxItem();
                    // With boardName "B1" and boardChNum 3 the entry reads "B1  Channel-3", with
                    // two spaces; the Channel object itself travels in Value.
                    cmbItem.Text = channel.board.boardName + "  Channel-" + channel.boardChNum.ToString();
                    cmbItem.Value = channel;
                    cmbChannelSave.Items.Add(cmbItem);
                }
                // Preselecting the first entry lets Save work without the user touching the list;
                // an empty channel list leaves nothing selected.
                if (cmbChannelSave.Items.Count > 0)
                {
                    cmbChannelSave.SelectedIndex = 0;
                }
            }
            else if (Mc2Settings.importExportFormType == General.ImportExportFormType.ImportChannel || Mc2Settings.importExportFormType == General.ImportExportFormType.ImportDefaultChannel)
            {
                this.Size = new System.Drawing.Size(436, 264);
                this.MinimumSize = new System.Drawing.Size(436, 264);
                this.MaximumSize = new System.Drawing.Size(436, 264);

                pnlImportChannels.Enabled = true;
                pnlImportChannels.Visible = true;

                clbChannelLoad.Controls.Clear();
                foreach (Channel channel in Mc2Settings.channelList)
                {
                    ComboboxItem cmbItem = new ComboboxItem();
                    cmbItem.Text = channel.board.boardName + "  Channel-" + channel.boardChNum.ToString();
                    cmbItem.Value = channel;
                    clbChannelLoad.Items.Add(cmbItem);
                }
            }
            // This chain is separate from the channel chain above, but only one branch of either
            // can match, since the type is a single value.
            if (Mc2Settings.importExportFormType == General.ImportExportFormType.ExportBoard)
            {
                this.Size = new System.Drawing.Size(336, 124);
                this.MinimumSize = new System.Drawing.Size(336, 124);
                this.MaximumSize = new System.Drawing.Size(336, 124);

                pnlExportBoard.Enabled = true;
                pnlExportBoard.Visible = true;

                cmbBoardSave.Controls.Clear();
                // The number of entries comes from Mc2Settings.lcd, while each Board is read by
                // the same index from Histogram.boardParameters, so that list needs at least
                // lcd.Count entries.
                for (int i = 0; i < Mc2Settings.lcd.Count; i++)
                {
                    ComboboxItem cmbItem = new ComboboxItem();
                    Board b = Histogram.boardParameters[i];
                    cmbItem.Value = b;
                    cmbItem.Text = b.boardName;
                    cmbBoardSave.Items.Add(cmbItem);                
                }

                if (cmbBoardSave.Items.Count > 0)
                {
                    cmbBoardSave.SelectedIndex = 0;
                }
            }
            else if (Mc2Settings.importExportFormType == General.ImportExportFormType.ImportBoard)
            {
                this.Size = new System.Drawing.Size(436, 264);
                this.MinimumSize = new System.Drawing.Size(436, 264);
                this.MaximumSize = new System.Drawing.Size(436, 264);

                pnlImportBoards.Enabled = true;
                pnlImportBoards.Visible = true;

                clbBoardLoad.Controls.Clear();
                for (int i = 0; i < Mc2Settings.lcd.Count; i++)
                {
                    ComboboxItem cmbItem = new ComboboxItem();
                    Board b = Histogram.boardParameters[i];
                    cmbItem.Value = b;
                    cmbItem.Text = b.boardName;
                    clbBoardLoad.Items.Add(cmbItem);                
                }
            }
        }

        private void btnChannelSave_Click(object sender, EventArgs e)
        {
            // Both guards return without closing, so with no channels or no selection the dialog
            // stays open.
            if (cmbChannelSave.Items.Count == 0)
            { 
                return;
            }
            ComboboxItem ComboItem = cmbChannelSave.SelectedItem as ComboboxItem;
            if (ComboItem == null)
            {
                return;
            }
            Channel c = ComboItem.Value as Channel;
            m_parent.SaveChannelSettings(c);
            this.Close();
        }

        /// <summary>
        /// Shared by both Load buttons: gathers checked entries in list order and passes them to
        /// the parent's channel or board loader, depending on channel. With nothing checked it does
        /// nothing and the form stays open.
        /// </summary>
        private void btnLoadClick(CheckedListBox clb, bool channel)
        {
            List<ComboboxItem> checkedItems = new List<ComboboxItem>(); 
            int ItemCount = 0;
            for (int i = 0; i < clb.Items.Count; i++)
            {
                if (clb.GetItemChecked(i))
                {
                    ItemCount++;
                    checkedItems.Add(clb.Items[i] as ComboboxItem);
                }
            }
            if (ItemCount > 0)
            {
                if (channel)
                {
                    m_parent.LoadChannelSettings(checkedItems);
                }
                else
                {
                    m_parent.LoadBoardSettings(checkedItems);
                }
                this.Close();
            }
        }

        private void btnChannelLoad_Click(object sender, EventArgs e)
        {
            btnLoadClick(clbChannelLoad, true);
        }

        private void btnBoardLoad_Click(object sender, EventArgs e)
        {
            btnLoadClick(clbBoardLoad, false);
        }

        private void btnBoardSave_Click(object sender, EventArgs e)
        {
            if (cmbBoardSave.Items.Count == 0)
            { 
                return;
            }
            ComboboxItem ComboItem = cmbBoardSave.SelectedItem as ComboboxItem;
            if (ComboItem == null)
            {
                return;
            }
            Board b = ComboItem.Value as Board;
            m_parent.SaveBoardSettings(b);
            this.Close();
        }

        /// <summary>
        /// Runs when the All box changes and normally copies its state onto every list item;
        /// checkItem is raised around each SetItemChecked so the resulting ItemCheck events are not
        /// treated as user clicks.
        /// </summary>
        private void chkCheckedChanged(CheckBox chk, CheckedListBox clb)
        {            
            // An uncheck caused by clbItemCheck, because one item was cleared, must not clear the
            // remaining items, so the flag is consumed and the loop skipped.
            if (!chk.Checked && checkAll)
            {
                checkAll = false;
                return;
            }
            for (int i = 0; i < clb.Items.Count; i++)
            {
                checkItem = true;
                clb.SetItemChecked(i, chk.Checked);
                checkItem = false;
            }
        }

        private void chkBoard_CheckedChanged(object sender, EventArgs e)
        {
            chkCheckedChanged(chkBoard, clbBoardLoad);
        }

        private void chkChannel_CheckedChanged(object sender, EventArgs e)
        {
            chkCheckedChanged(chkChannel, clbChannelLoad);
        }

        /// <summary>
        /// ItemCheck fires before the item changes, so newValue is the pending state and
        /// GetItemChecked(index) still gives the old one. Clearing any item clears the All box;
        /// checking an item ticks the All box once every other item is already checked.
        /// </summary>
        public void clbItemCheck(CheckState newValue, int index, CheckedListBox clb, CheckBox chk)
        {
            if (!checkItem)
            {
                if (newValue != CheckState.Checked)
                {
                    // The flag is set before changing the box so chkCheckedChanged returns early.
                    // It is reset afterwards because no CheckedChanged fires when the box was
                    // already clear.
                    checkAll = true;
                    chk.Checked = false;
                    checkAll = false;
                }    
                else if (newValue == CheckState.Checked)
                {
                    // A local that shadows the field; it only records whether every other item is
                    // checked. Example: with three items, 0 and 1 checked, checking item 2 skips
                    // index 2 in the loop, finds no gap and ticks All.
                    bool checkAll = true;
                    for (int i = 0; i < clb.Items.Count; i++)
                    {
                        if (!clb.GetItemChecked(i) && index != i)
                        {
                            checkAll = false;
                            break;
                        }
                    }
                    if (checkAll)
                    {
                        // This raises chkCheckedChanged with the box checked, which re-checks
                        // every item under checkItem.
                        chk.Checked = true;
                    }
                }
            }
        }

        private void clbChannelLoad_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            clbItemCheck(e.NewValue, e.Index, clbChannelLoad, chkChannel);
        }

        private void clbBoardLoad_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            clbItemCheck(e.NewValue, e.Index, clbBoardLoad, chkBoard);
        }
    }
}
