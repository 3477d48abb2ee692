/*
 * Fills a two-column list with twelve property/value pairs. They are read from the boardInfo of
 * the entry at index Mc2Settings.activeDevice in Histogram.boardParameters. The values are read
 * once, when the form is built, and are not refreshed.
 */
using System.Drawing;
using System.Windows.Forms;
using welroNor.Util;

namespace welroNor
{
    /// <summary>
    /// Shows the information the library reported for the board Mc2Settings.activeDevice.
    /// </summary>
    public class BoardInfoForm : Form
    {
        public BoardInfoForm()
        {
            ListView lvInfo = new ListView();
            Button btnOK = new Button();
            SuspendLayout();

            lvInfo.Location = new Point(8, 8);
            lvInfo.Size = new Size(344, 240);
            lvInfo.View = View.Details;
            lvInfo.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvInfo.Columns.Add("Property", 130);
            lvInfo.Columns.Add("Value", 200);
            lvInfo.Name = "lvInfo";
            // activeDevice must be a valid index into boardParameters when the form is
            // constructed; otherwise the indexer throws.
            BoardInfo info = Histogram.boardParameters[Mc2Settings.activeDevice].boardInfo;
            // Numeric fields are turned into text here, and the sampling period gets a " ns"
            // suffix.
            string[,] rows = {
                { "Model", info.modelName }, { "Serial Number", info.serialNumber }, { "Family", info.family.ToString() },
                { "Channels", info.channels }, { "ROC Firmware", info.ROC_FirmwareRel }, { "AMC Firmware", info.AMC_FirmwareRel },
                { "License", info.license }, { "ADC Bits", info.ADCNBits.ToString() }, { "Energy Bits", info.EnergyMaxNBits.ToString() },
                { "Sampling Period", info.TSample + " ns" }, { "HV Channels", info.NumHVChannels.ToString() }, { "Status", info.status } };
            // GetLength(0) is the number of rows. Column 0 is the caption and column 1 the value.
            for (int i = 0; i < rows.GetLength(0); i++)
                lvInfo.Items.Add(new ListViewItem(new string[] { rows[i, 0], rows[i, 1] }));
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(142, 256);
            btnOK.Text = "OK";

            AcceptButton = btnOK;
            ClientSize = new Size(360, 290);
            Controls.AddRange(new Control[] { lvInfo, btnOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BoardInfoForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Board Information";
            ResumeLayout(false);
        }
    }
}
