/*
 * Shows a dialog that adds either one offline spectrum read from a file or online spectra for
 * acquisition channels that do not have one yet. The online grid gets one row per channel from the
 * board list, and a list of edit-property fields is kept at the same index as each row. The
 * initial spectrum and configuration cells hold either a file path or one of four bracketed
 * markers. SetValue keeps each cell's styling, the Edit button and the dependent configuration
 * cell in step with that text. On Done the markers become real paths, the parent creates each
 * spectrum, and the caller reads the results through ResultSpectrumList.
 */
using System;
using System.Data;
using System.Windows.Forms;
using welroNor.Util;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace welroNor {
    public class AddSpectrum : Form {
        /// <summary>
        /// Returns the live list, not a copy. btnDone_Click fills it, and Cancel clears it, so the
        /// caller should read it only after the dialog has closed.
        /// </summary>
        public List<Spectrum> ResultSpectrumList {
            get { return resSpectList; }
        }
        /// <summary>
        /// These four markers are the managed values. A cell holding one of them is shown grey and
        /// underlined, and btnDone_Click turns it into a real file path or null. Any other cell
        /// text is taken as a file path.
        /// </summary>
        private const string defaultString = "<Default>";
        private const string fromSpectrumString = "<FromSpectrum>";
        private const string customizeString = "<Customized>";
        private const string fromHardwareString = "<FromHardware>";
        private List<Spectrum> resSpectList = new List<Spectrum>();
        /// <summary>
        /// IsValueManaged looks values up here, and ValidateCellContent uses it to accept the
        /// marker strings without a file-existence check.
        /// </summary>
        private List<string> managedValuesList = new List<string>();
        /// <summary>
        /// Holds the cell value captured at CellBeginEdit. ValidateCellContent restores it when the
        /// edited text is not a marker or an existing file. It is reset to null after each
        /// validation and by SetDefaultValue.
        /// </summary>
        private object lastCellVal;
        /// <summary>
        /// AddChannel appends one entry per grid row, so entry i belongs to row i.
        /// ChListCellClicked replaces an entry when the Edit dialog is accepted, and btnDone_Click
        /// reads it for the same row.
        /// </summary>
        private List<EditPropertyFields> N42FieldsList = new List<EditPropertyFields>();
        private welroNorMain m_parent;
        /// <summary>
        /// getChannelString puts the channel number in place of the wildcard, so channel 3 becomes
        /// "Channel 3".
        /// </summary>
        private const string channelNumberWildCard = "N";
        private const string channelFormat = "Channel N";

        private System.ComponentModel.IContainer components;
        private TextBox txtPath;
        private Button btnPath;
        private Label label1;
        private Panel pnlOfflineSpectrum;
        private RadioButton rdoOfflineSpectrum;
        private RadioButton rdoOnlineSpectrum;
        private Panel pnlOnlineSpectrum;
        private Button btnNewBoardConnection;
        private Label label2;
        private DataGridViewDisable dgvOnlineSpectrum;
        private Button btnDone;
        private Button btnCancel;
        private DataGridViewCheckBoxColumn SelectChannelColumn;
        private DataGridViewTextBoxColumn BoardModelColumn;
        private DataGridViewTextBoxColumn ChannelColumn;
        private DataGridViewTextBoxColumn InitialSpectrumColumn;
        private DataGridViewButtonColumn InitSpectBrowse;
        private DataGridViewButtonColumn EditSpectButtonColumn;
        private DataGridViewTextBoxColumn ConfigFileColumn;
        private DataGridViewButtonColumn ConfigBrowseColumn;

        /// <summary>
        /// Designer setup must run first, because the column objects used below as index sources
        /// are created there.
        /// </summary>
        public AddSpectrum(welroNorMain pForm) {
            this.InitializeComponent();
            m_parent = pForm;

            ((DataGridViewButtonColumn)dgvOnlineSpectrum.Columns[EditSpectButtonColumn.Index]).CellTemplate = new DataGridViewDisableButtonCell();
            // Rows are cleared only after the templates are replaced, so every row added later
            // uses the disable-capable Edit cell and the channel cell that stores a Channel
            // object.
            dgvOnlineSpectrum.Rows.Clear();
            dgvOnlineSpectrum.Columns[ChannelColumn.Index].CellTemplate = new DataGridViewChannelNameCell();

            managedValuesList.Add(defaultString);
            managedValuesList.Add(fromSpectrumString);
            managedValuesList.Add(customizeString);
            managedValuesList.Add(fromHardwareString);

            // Index a of the lcd list is also used as the index into Histogram.boardParameters. A
            // null entry skips that board completely.
            for (int a = 0; a < Mc2Settings.lcd.Count; a++) {
                if (Mc2Settings.lcd[a] != null) {
                    for (int b = 0; b < Histogram.boardParameters[a].channels.Count; b++) {
                        if (!Histogram.boardParameters[a].channels[b].enabled)
                        {//Only if a spectrum does not already exist
                            this.AddChannel(a, Histogram.boardParameters[a].boardName, b);
                        }
                    }
                }
            }
            // Resets both path columns of every row through SetDefaultValue, so each cell gets the
            // managed style and the Edit button starts enabled.
            for (int i = 0; i < dgvOnlineSpectrum.Rows.Count; i++) {
                var cell = (DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[i].Cells[InitialSpectrumColumn.Index];
                SetDefaultValue(cell);
                cell = (DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[i].Cells[ConfigFileColumn.Index];
                SetDefaultValue(cell);
            }
        }
        #region Online Spectrum
        /// <summary>
        /// Rebuilds the grid from scratch. The grid rows and N42FieldsList are cleared together so
        /// their indexes stay aligned. Channels that already have a spectrum are skipped again
        /// inside AddChannel.
        /// </summary>
        public void UpdateOnlineList() {
            dgvOnlineSpectrum.Rows.Clear();
            N42FieldsList.Clear();
            for (int a = 0; a < Mc2Settings.lcd.Count; a++) {
                if (Mc2Settings.lcd[a] != null) {
                    for (int b = 0; b < Histogram.boardParameters[a].channels.Count; b++) {
                        if (!Histogram.boardParameters[a].channels[b].enabled ||
            !Histogram.boardParameters[a].channels[b].spectrumCreated) {
                            this.AddChannel(a, Histogram.boardParameters[a].boardName, b);
                        }
                    }
                }
            }
            for (int i = 0; i < dgvOnlineSpectrum.Rows.Count; i++) {
                var cell = (DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[i].Cells[InitialSpectrumColumn.Index];
                SetDefaultValue(cell);
                cell = (DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[i].Cells[ConfigFileColumn.Index];
                SetDefaultValue(cell);
            }
        }
        /// <summary>
        /// Appends one row plus its matching N42FieldsList entry, and does nothing for a channel
        /// whose spectrum already exists. The select cell starts as null, because null, not false,
        /// is how this form stores "unchecked".
        /// </summary>
        public void AddChannel(int boardId,string board, int channelId) {
            Channel ch = Histogram.boardParameters[boardId].channels[channelId];
            if (ch.spectrumCreated) {
                return;
            }
            string browseImage = "...";
            string defaultVal = defaultString;
            string editByUser = "Edit";
            var rows = dgvOnlineSpectrum.Rows;
            var newRowIndex = rows.Count;
            rows.Add();
            ((DataGridViewCheckBoxCell)dgvOnlineSpectrum.Rows[newRowIndex].Cells[SelectChannelColumn.Index]).Value = null;
            ((DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[newRowIndex].Cells[BoardModelColumn.Index]).Value = board;
            ((DataGridViewChannelNameCell)dgvOnlineSpectrum.Rows[newRowIndex].Cells[ChannelColumn.Index]).Value = ch;
            ((DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[newRowIndex].Cells[InitialSpectrumColumn.Index]).Value = defaultVal;
            ((DataGridViewButtonCell)dgvOnlineSpectrum.Rows[newRowIndex].Cells[InitSpectBrowse.Index]).Value = browseImage;
            ((DataGridViewButtonCell)dgvOnlineSpectrum.Rows[newRowIndex].Cells[EditSpectButtonColumn.Index]).Value = editByUser;
            ((DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[newRowIndex].Cells[ConfigFileColumn.Index]).Value = defaultVal;
            ((DataGridViewButtonCell)dgvOnlineSpectrum.Rows[newRowIndex].Cells[ConfigBrowseColumn.Index]).Value = browseImage;
            // The edit-property fields start from the board's maximum energy bit count, followed
            // by fixed values. btnDone_Click later compares these bits with the bin count of the
            // created spectrum.
            N42FieldsList.Add(new EditPropertyFields((int)ch.board.boardInfo.EnergyMaxNBits, 7, 0, 0, 0));

        }
        /// <summary>
        /// Removes only the first row whose board text and channel text match, and then returns.
        /// </summary>
        public void RemoveChannel(string board, int channel) {
            for (int a = 0; a < dgvOnlineSpectrum.Rows.Count; a++) {
                if ((string)((DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[a].Cells[BoardModelColumn.Index]).Value == board &&//same master
                    (string)((DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[a].Cells[ChannelColumn.Index]).Value == this.getChannelString(channel)) {//same channel
                    dgvOnlineSpectrum.Rows.RemoveAt(a);
                    return;
                }
            }
        }
        private string getChannelString(int channelId) {
            var channelStr = channelId.ToString() ?? "";
            return channelFormat.Replace(channelNumberWildCard, channelStr);
        }
        #endregion
        #region Utility Methods
        /// <summary>
        /// Both radio buttons are wired here, so it runs for the one being checked and the one
        /// being cleared. Either way, the panels end up enabled to match the chosen mode.
        /// </summary>
        private void SpectTypeCheckedChanged(object sender, EventArgs e) {
            var tempRDO = ((RadioButton)sender);
            if (tempRDO == this.rdoOfflineSpectrum) {
                this.pnlOfflineSpectrum.Enabled = true;
                this.pnlOnlineSpectrum.Enabled = false;
            }
            else if (tempRDO == this.rdoOnlineSpectrum) {
                this.pnlOfflineSpectrum.Enabled = false;
                this.pnlOnlineSpectrum.Enabled = true;
            }
            // The grid has its own Enabled flag, which the designer sets to false, so it is copied
            // from the panel explicitly.
            dgvOnlineSpectrum.Enabled = pnlOnlineSpectrum.Enabled;
        }
        /// <summary>
        /// Returns true only if the file exists, parses as XML into a DataSet, and contains a table
        /// with that extension name. A missing file or an XmlException gives false. DTDs are
        /// ignored and no external resolver is used while reading.
        /// </summary>
        public bool SpectrumHasConfigKey(string path) { 
            var retVal = false;
            FileInfo fileInfo = new FileInfo(path);
            if(fileInfo.Exists)
            {
                DataSet dataSet = new DataSet();
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                try {
                    using (XmlReader reader = XmlReader.Create(path, readerSettings)) {
                        dataSet.ReadXml(reader);
                    }
                }
                catch (XmlException) {
                    return false;
                }
                if (dataSet.Tables["RadInstrumentInformationExtension"] != null)
                    retVal = true;
            }
            return retVal;
        }
        private void SetChannelEditButtonEnabled(int channel, bool enab) {
            ((DataGridViewDisableButtonCell)dgvOnlineSpectrum.Rows[channel].Cells[this.EditSpectButtonColumn.Index]).Enabled = enab;
        }
        /// <summary>
        /// Null counts as managed, as does any of the four markers. Every other string is treated
        /// as a file path.
        /// </summary>
        private bool IsValueManaged(string val) {
            var res = true;
            if (val != null && !managedValuesList.Contains(val)) res = false;
            return res;
        }
        /// <summary>
        /// Managed markers are drawn grey and underlined with the grid's font family and size.
        /// Unmanaged paths below get the regular style and the normal text colour.
        /// </summary>
        private void SetManagedValue(DataGridViewTextBoxCell Cell, string value) {
            var boldFont = dgvOnlineSpectrum.Font;
            if (boldFont != null) {
                var newFont = new Font(boldFont.FontFamily, boldFont.Size, FontStyle.Underline);
                Cell.Style.Font = newFont;
            }
            Cell.Style.ForeColor = Color.Gray;
            Cell.Value = value;
        }
        private void SetUnmanagedValue(DataGridViewTextBoxCell Cell, string value) {
            var boldFont = dgvOnlineSpectrum.Font;
            if (boldFont != null) {
                var newFont = new Font(boldFont.FontFamily, boldFont.Size, FontStyle.Regular);
                Cell.Style.Font = newFont;
            }
            Cell.Style.ForeColor = SystemColors.ControlText;
            Cell.Value = value;
        }
        /// <summary>
        /// Applies the style for the value. For the initial spectrum column it also enables the
        /// row's Edit button only for markers. When a file path is set there, the configuration
        /// cell of that row is updated as well.
        /// </summary>
        private void SetValue(DataGridViewTextBoxCell Cell, string value) {
            var isManagedSpectrum = true;
            bool editable = true;
            if (IsValueManaged(value)) {
                SetManagedValue(Cell, value);
                isManagedSpectrum = true;
            }
            else {
                SetUnmanagedValue(Cell, value);
                isManagedSpectrum = false;
            }
            //if from Hardware or if an external file do not allow edit
            //(this was changed due to a bug. The nbits can be different in the N42 file)
            editable = isManagedSpectrum;
            if (Cell.ColumnIndex == this.InitialSpectrumColumn.Index) {
                var rowIndex = Cell.RowIndex;
                this.SetChannelEditButtonEnabled(rowIndex, editable);
                // A real spectrum file chooses the configuration source. A remote connection gives
                // FromHardware. A file with the instrument-extension table gives FromSpectrum.
                // Otherwise it is Default.
                if (!isManagedSpectrum) {
                    var cell = ((DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[rowIndex].Cells[ConfigFileColumn.Index]);
                    string cellValue;
                    if (ConnectDevice.Instance != null && ConnectDevice.Instance.IsRemoteInstance) {
                        cellValue = fromHardwareString;
                    }
                    else {
                        if (this.SpectrumHasConfigKey(value)) {
                            cellValue = fromSpectrumString;
                        }
                        else {
                            cellValue = defaultString;
                        }
                    }
                    // This recursion is on the configuration cell, which is not the initial
                    // spectrum column, so it goes no deeper.
                    this.SetValue(cell, cellValue);
                }
            }
        }
        /// <summary>
        /// Resets a cell to the Default marker. When the initial spectrum goes back to Default, a
        /// configuration cell still set to FromSpectrum is reset too, because no spectrum file is
        /// left to read it from.
        /// </summary>
        private void SetDefaultValue(DataGridViewTextBoxCell Cell) {
            lastCellVal = null;//This forces to set the default value
            this.SetValue(Cell, defaultString);
            if (Cell.ColumnIndex == this.InitialSpectrumColumn.Index) {
                //If parent column was set to default, set configuration column to default too
                var cellConfig = (DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[Cell.RowIndex].Cells[ConfigFileColumn.Index];
                if ((string)cellConfig.Value == fromSpectrumString) {
                    this.SetDefaultValue(cellConfig);
                }
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Grid click dispatcher. Browse buttons sit one column to the right of their text cell,
        /// and the Edit button sits two columns to the right of the initial spectrum cell. The
        /// index arithmetic below depends on that column order.
        /// </summary>
        private void ChListCellClicked(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == this.ConfigBrowseColumn.Index || e.ColumnIndex == this.InitSpectBrowse.Index) {
                // Works out which text cell the browse button fills. For example, InitSpectBrowse
                // at index 4 minus 1 gives the initial spectrum column at 3, and ConfigBrowse at 7
                // gives the configuration column at 6.
                int columnIndex = e.ColumnIndex - 1;
                int rowIndex = e.RowIndex;
                // A header click gives a RowIndex of -1, and nothing should be browsed for it.
                if (rowIndex < 0 || columnIndex < 0) {
                    return;
                }
                OpenFileDialog aux = new OpenFileDialog();
                if (e.ColumnIndex == this.ConfigBrowseColumn.Index) {
                    aux.Filter = "RENVOLOR Channel Settings (*.ccs)|*.ccs";
                }
                else if (e.ColumnIndex == this.InitSpectBrowse.Index) {
                    aux.Filter = "RENVOLOR Channel Settings (*.n42)|*.n42";
                }
                if (aux.ShowDialog(this) == DialogResult.OK) {
                    var cell = (DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[rowIndex].Cells[columnIndex];
                    var name = aux.FileName;
                    if (name == "") {
                        SetDefaultValue(cell);
                    }
                    else {
                        SetValue(cell, name);
                    }
                }
                aux.Dispose();
            }
            else if (e.ColumnIndex == this.EditSpectButtonColumn.Index) {
                int rowIndex = e.RowIndex;
                // The Edit button at index 5 minus 2 is index 3, the initial spectrum cell, which
                // receives the Customized marker after the dialog is accepted.
                int columnIndex = e.ColumnIndex - 2;
                if (rowIndex < 0 || columnIndex < 0) {
                    return;
                }
                // A disabled Edit cell still raises CellClick, so the flag set by
                // SetChannelEditButtonEnabled is checked here.
                if (!((DataGridViewDisableButtonCell)dgvOnlineSpectrum.Rows[rowIndex].Cells[EditSpectButtonColumn.Index]).Enabled) {
                    return;
                }
                // The property dialog works on this row's fields. Only an OK result replaces them
                // in N42FieldsList.
                AddSpectrumEditProperties dialog = new AddSpectrumEditProperties(this.N42FieldsList[rowIndex]);
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    //get fields
                    this.N42FieldsList[rowIndex] = dialog.ResultFields;
                    var cell = (DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[rowIndex].Cells[columnIndex];
                    this.SetValue(cell, customizeString);
                }
            }
            else if (e.ColumnIndex == this.SelectChannelColumn.Index && e.RowIndex < 0) {
                //Select all channels
                DataGridViewRow selectedRow = null;

                if (dgvOnlineSpectrum.Rows.Count <= 0) {
                    return;
                }
                var selected = true;
                if (dgvOnlineSpectrum.Rows[0].Cells[this.SelectChannelColumn.Index].Value == null) {
                    selected = true;
                }
                else {
                    selected = !(bool)dgvOnlineSpectrum.Rows[0].Cells[this.SelectChannelColumn.Index].Value;
                }
                // Selecting each checkbox cell moves the single full-row selection, so the row
                // that was selected before is remembered and selected again at the end.
                if (dgvOnlineSpectrum.SelectedRows.Count > 0) {
                    selectedRow = dgvOnlineSpectrum.SelectedRows[0];
                }
                for (int i = 0; i < dgvOnlineSpectrum.Rows.Count; i++) {
                    var csb = (DataGridViewCheckBoxCell)dgvOnlineSpectrum.Rows[i].Cells[this.SelectChannelColumn.Index];
                    if (selected) {
                        csb.Value = selected;
                    }
                    else {
                        csb.Value = null;
                    }
                    csb.Selected = true;
                }
                if (selectedRow != null) {
                    selectedRow.Selected = true;
                }
            }
        }
        private void OfflineLoadClicked(object sender, EventArgs e) {
            OpenFileDialog aux = new OpenFileDialog();
            aux.Filter = "RENVOLOR Channel Settings (*.n42)|*.n42|Text File (*.txt)|*.txt";
            if (aux.ShowDialog(this) == DialogResult.OK) {
                var name = aux.FileName;
                this.txtPath.Text = name;
            }
            aux.Dispose();
        }
        /// <summary>
        /// After any value change in the two path columns, the cell is re-styled through SetValue.
        /// An empty or null value goes back to the Default marker.
        /// </summary>
        private void ChListCellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if ((e.ColumnIndex == ConfigFileColumn.Index || e.ColumnIndex == this.InitialSpectrumColumn.Index)) {
                int columnIndex = e.ColumnIndex;
                int rowIndex = e.RowIndex;
                if (columnIndex < 0 || rowIndex < 0) {
                    return;
                }
                var cell = (DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[rowIndex].Cells[columnIndex];
                var name = (string)cell.Value;
                if (string.IsNullOrEmpty(name)) {
                    SetDefaultValue(cell);
                }
                else {
                    SetValue(cell, name);
                }
            }
        }
        /// <summary>
        /// A path is accepted only if it contains no angle brackets, which the markers use, and
        /// names an existing file.
        /// </summary>
        private bool IsValidFileName(string val) {
            var res = true;
            if (val.Contains('<') || val.Contains('>')) res = false;
            if (!File.Exists(val)) res = false;
            return res;
        }
        /// <summary>
        /// Runs at CellEndEdit. Text that is neither a marker nor an existing file is rejected. It
        /// is put back to the value captured at the start of the edit, or set to Default if there
        /// was no earlier value.
        /// </summary>
        private void ValidateCellContent(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == ConfigFileColumn.Index || e.ColumnIndex == this.InitialSpectrumColumn.Index) {
                int columnIndex = e.ColumnIndex;
                int rowIndex = e.RowIndex;
                var cell = (DataGridViewTextBoxCell)dgvOnlineSpectrum.Rows[rowIndex].Cells[columnIndex];
                var name = (string)cell.Value;
                if (!managedValuesList.Contains(name) && !IsValidFileName(name)) {
                    if (lastCellVal != null) {
                        MessageBox.Show(name + " does not exist.");
                        cell.Value = lastCellVal;// should be initialized
                    }
                    else {
                        MessageBox.Show("File name cannot be null.");
                        SetDefaultValue(cell);
                    }
                }
                else {
                    if (name == "") {
                        SetDefaultValue(cell);
                    }
                }
            }
            lastCellVal = null;
        }
        /// <summary>
        /// Wired to CellBeginEdit, so lastCellVal holds the value from before the user started
        /// typing.
        /// </summary>
        private void UpdateLastContent(object sender, DataGridViewCellCancelEventArgs e) {
            var cell = dgvOnlineSpectrum.Rows[e.RowIndex].Cells[e.ColumnIndex];
            lastCellVal = cell.Value;
        }
        #endregion
        #region Form Event Handlers
        /// <summary>
        /// Builds the result list for the chosen mode and then always closes the dialog with OK.
        /// With no mode checked the list stays empty. In online mode, only rows whose select cell
        /// is true are turned into spectra.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e) {
            resSpectList.Clear();
            if (rdoOfflineSpectrum.Checked) {
                this.AddOfflineSpectrum();
            }
            else if (rdoOnlineSpectrum.Checked) {
                for (int cont = 0; cont < dgvOnlineSpectrum.Rows.Count; cont++) {
                    var bln = (DataGridViewCheckBoxCell)dgvOnlineSpectrum.Rows[cont].Cells[SelectChannelColumn.Index];
                    if (bln.Value != null && (bool)bln.Value) {
                        Channel chn = (dgvOnlineSpectrum.Rows[cont].Cells[ChannelColumn.Index] as DataGridViewChannelNameCell).Value as Channel;
                        if (chn == null) {
                            MessageBox.Show(this, "ERROR: Invalid Acquisition Channel.", "Online Spectrum Add Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else {
                            string defaultSpectrumFile = General.GetDefaultSpectrumFilePath(chn.board);
                            var tempCell = dgvOnlineSpectrum.Rows[cont].Cells[InitialSpectrumColumn.Index] as DataGridViewTextBoxCell;
                            bool loadDefault = false;
                            string val = tempCell.Value as string;
                            string nameReplacement = null;
                            // Turns a marker into a real spectrum path. For Default, a previously
                            // saved spectrum for this board channel is used if its file exists.
                            // Otherwise the general default file is used, and a replacement
                            // display name is passed on. Other markers use the default file. An
                            // unmanaged value is already a path and is used unchanged.
                            if (IsValueManaged(val)) {
                                if (val.Equals(defaultString)) {
                                    string savedFilename = m_parent.GetDefaultSaveSpectrumFileName(chn.board, chn.boardChNum, false);
                                    if (File.Exists(savedFilename)) {/* Load the default spectrum */
                                        val = savedFilename;
                                        loadDefault = true;
                                    }
                                    else {
                                        val = defaultSpectrumFile;
                                        nameReplacement = General.GetDefaultSpectrumName(chn);
                                    }
                                }
                                else if (val.Equals(customizeString)) {
                                    val = defaultSpectrumFile;
                                }
                                else {
                                    val = defaultSpectrumFile;
                                }
                            }
                            var configCell = dgvOnlineSpectrum.Rows[cont].Cells[ConfigFileColumn.Index] as DataGridViewTextBoxCell;
                            var configVal = configCell.Value as string;
                            // Turns the configuration marker into a path, where null means the
                            // configuration is not read from a file. FromHardware and standalone
                            // boards give null. FromSpectrum reuses the spectrum file. A loaded
                            // saved default also reuses that file. Anything else uses the default
                            // spectrum file.
                            if (IsValueManaged(configVal)) {
                                if (configVal.Equals(fromHardwareString)) {
                                    configVal = null;
                                }
                                else if (configVal.Equals(fromSpectrumString)) {
                                    configVal = val;
                                }
                                else if (chn.board.IsStandalone) {
                                    configVal = null;
                                }
                                else if (loadDefault) {
                                    configVal = val;
                                }
                                else {
                                    configVal = defaultSpectrumFile;
                                }
                            }
                            var spect = m_parent.AddOnlineSpectrum(val, configVal, chn, true, nameReplacement);
                            if (spect != null) {
                                resSpectList.Add(spect);
                                // Checks whether the bin count matches the edited ADC bits. If
                                // those bits differ from the board's bits, the rebin factor is
                                // 2^(board - edited). For example, 14 board bits and 12 edited
                                // bits give a factor of 4.
                                if ((1 << N42FieldsList[cont].ADCNBits) != spect.nbins) {
                                    int boardBits = (int)chn.board.boardInfo.EnergyMaxNBits;
                                    if (N42FieldsList[cont].ADCNBits != boardBits) {
                                        spect.rebin.rebinFactor = 1 << (boardBits - N42FieldsList[cont].ADCNBits);//This should be set before assigning EditProperties
                                    }
                                    else {
                                        // If the bits already equal the board's bits, the edited
                                        // bits are instead derived from the existing rebin factor.
                                        // For example, 2^14 / 4 = 4096 = 2^12, so ADCNBits becomes
                                        // 12.
                                        int cont2 = 0;
                                        while ((1 << boardBits) / spect.rebin.rebinFactor != (1 << cont2)) {
                                            cont2++;
                                        }
                                        N42FieldsList[cont].ADCNBits = cont2;
                                    }
                                }
                                spect.EditProperties = N42FieldsList[cont];
                            }
                        }
                    }
                }
                // Runs once after all selected rows are handled, even if no spectrum was created.
                m_parent.SaveConnections();
            }
            else {
                resSpectList.Clear();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// An empty path adds nothing and shows no message, and a non-empty path to a missing file
        /// only warns. In both cases btnDone_Click still closes with OK and an empty list.
        /// </summary>
        public void AddOfflineSpectrum() {
            if (File.Exists(this.txtPath.Text)) {
                try {
                    // The spectrum read from the file is detached from any channel, marked not
                    // running, and typed Offline, so it is never treated as a live acquisition.
                    Spectrum spect = m_parent.ReadSpectrumFromFile(this.txtPath.Text, 0u);
                    if (spect != null) {
                        spect.channel = null;
                        spect.Running = false;
                        spect.Type = SpectrumType.Offline;
                        this.resSpectList.Add(spect);
                    }
                }
                catch (Exception msg) {
                    MessageBox.Show(msg.Message, "Load Spectrum");
                }
            }
            else if (this.txtPath.Text != "") {
                MessageBox.Show("File does not exist.", "Warning");
                return;
            }
        }
        /// <summary>
        /// The parent's connect dialog may add a board. The last entry of boardParameters is taken
        /// as the new board, and for a remote instance or a standalone board the dialog completes
        /// by itself through the Done handler.
        /// </summary>
        private void btnNewBoardConnection_Click(object sender, EventArgs e) {
            if (rdoOnlineSpectrum.Checked) {
                m_parent.ConnectDeviceAddSpectrum();
                if (ConnectDevice.Instance != null) {
                    m_parent.SetReconnectLastEnabled(false);
                }
                //If connected to a remote instance or a standalone device
                if (Histogram.boardParameters.Count > 0) {
                    Board board = Histogram.boardParameters[Histogram.boardParameters.Count - 1];
                    if ((ConnectDevice.Instance != null && ConnectDevice.Instance.IsRemoteInstance) || (board != null && board.IsStandalone)) {
                        btnDone_Click(this.btnDone, new EventArgs());
                    }
                }
            }
        }
        /// <summary>
        /// Clears any partial result so the caller sees an empty list after Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            resSpectList.Clear();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
        #region Designer
        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and lays out the controls. It also wires the grid events: CellBeginEdit to
        /// UpdateLastContent, CellEndEdit to ValidateCellContent, and CellClick and
        /// CellValueChanged to the handlers above. The offline mode starts checked, with the online
        /// panel and grid disabled.
        /// </summary>
        private void InitializeComponent() {
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSpectrum));
            this.txtPath = new TextBox();
            this.btnPath = new Button();
            this.label1 = new Label();
            this.pnlOfflineSpectrum = new Panel();
            this.rdoOfflineSpectrum = new RadioButton();
            this.rdoOnlineSpectrum = new RadioButton();
            this.pnlOnlineSpectrum = new Panel();
            this.dgvOnlineSpectrum = new DataGridViewDisable();
            this.SelectChannelColumn = new DataGridViewCheckBoxColumn();
            this.BoardModelColumn = new DataGridViewTextBoxColumn();
            this.ChannelColumn = new DataGridViewTextBoxColumn();
            this.InitialSpectrumColumn = new DataGridViewTextBoxColumn();
            this.InitSpectBrowse = new DataGridViewButtonColumn();
            this.EditSpectButtonColumn = new DataGridViewButtonColumn();
            this.ConfigFileColumn = new DataGridViewTextBoxColumn();
            this.ConfigBrowseColumn = new DataGridViewButtonColumn();
            this.btnNewBoardConnection = new Button();
            this.label2 = new Label();
            this.btnDone = new Button();
            this.btnCancel = new Button();
            this.pnlOfflineSpectrum.SuspendLayout();
            this.pnlOnlineSpectrum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvOnlineSpectrum).BeginInit();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPath.Location = new Point(41, 3);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(491, 20);
            this.txtPath.TabIndex = 0;
            // 
            // btnPath
            // 
            this.btnPath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPath.Location = new Point(538, 1);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new Size(34, 23);
            this.btnPath.TabIndex = 1;
            this.btnPath.Text = "...";
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += new EventHandler(this.OfflineLoadClicked);
            // 
            // label1
            // 
            this.label1.Location = new Point(3, 3);
            this.label1.Margin = new Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(32, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Path:";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlOfflineSpectrum
            // 
            this.pnlOfflineSpectrum.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlOfflineSpectrum.Controls.Add(this.label1);
            this.pnlOfflineSpectrum.Controls.Add(this.txtPath);
            this.pnlOfflineSpectrum.Controls.Add(this.btnPath);
            this.pnlOfflineSpectrum.Location = new Point(13, 36);
            this.pnlOfflineSpectrum.Margin = new Padding(3, 3, 3, 10);
            this.pnlOfflineSpectrum.Name = "pnlOfflineSpectrum";
            this.pnlOfflineSpectrum.Size = new Size(575, 28);
            this.pnlOfflineSpectrum.TabIndex = 3;
            // 
            // rdoOfflineSpectrum
            // 
            this.rdoOfflineSpectrum.AutoSize = true;
            this.rdoOfflineSpectrum.Checked = true;
            this.rdoOfflineSpectrum.Location = new Point(13, 13);
            this.rdoOfflineSpectrum.Name = "rdoOfflineSpectrum";
            this.rdoOfflineSpectrum.Size = new Size(103, 17);
            this.rdoOfflineSpectrum.TabIndex = 4;
            this.rdoOfflineSpectrum.TabStop = true;
            this.rdoOfflineSpectrum.Text = "Offline Spectrum";
            this.rdoOfflineSpectrum.UseVisualStyleBackColor = true;
            this.rdoOfflineSpectrum.CheckedChanged += new EventHandler(this.SpectTypeCheckedChanged);
            // 
            // rdoOnlineSpectrum
            // 
            this.rdoOnlineSpectrum.AutoSize = true;
            this.rdoOnlineSpectrum.Location = new Point(13, 84);
            this.rdoOnlineSpectrum.Margin = new Padding(3, 10, 3, 3);
            this.rdoOnlineSpectrum.Name = "rdoOnlineSpectrum";
            this.rdoOnlineSpectrum.Size = new Size(103, 17);
            this.rdoOnlineSpectrum.TabIndex = 5;
            this.rdoOnlineSpectrum.Text = "Online Spectrum";
            this.rdoOnlineSpectrum.UseVisualStyleBackColor = true;
            this.rdoOnlineSpectrum.CheckedChanged += new EventHandler(this.SpectTypeCheckedChanged);
            // 
            // pnlOnlineSpectrum
            // 
            this.pnlOnlineSpectrum.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlOnlineSpectrum.Controls.Add(this.dgvOnlineSpectrum);
            this.pnlOnlineSpectrum.Controls.Add(this.btnNewBoardConnection);
            this.pnlOnlineSpectrum.Controls.Add(this.label2);
            this.pnlOnlineSpectrum.Enabled = false;
            this.pnlOnlineSpectrum.Location = new Point(13, 108);
            this.pnlOnlineSpectrum.Name = "pnlOnlineSpectrum";
            this.pnlOnlineSpectrum.Size = new Size(575, 268);
            this.pnlOnlineSpectrum.TabIndex = 6;
            // 
            // dgvOnlineSpectrum
            // 
            this.dgvOnlineSpectrum.AllowUserToAddRows = false;
            this.dgvOnlineSpectrum.AllowUserToDeleteRows = false;
            this.dgvOnlineSpectrum.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvOnlineSpectrum.BackgroundColor = Color.White;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvOnlineSpectrum.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvOnlineSpectrum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOnlineSpectrum.Columns.AddRange(new DataGridViewColumn[] {
                this.SelectChannelColumn,
                this.BoardModelColumn,
                this.ChannelColumn,
                this.InitialSpectrumColumn,
                this.InitSpectBrowse,
                this.EditSpectButtonColumn,
                this.ConfigFileColumn,
                this.ConfigBrowseColumn});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvOnlineSpectrum.DefaultCellStyle = defaultCellStyle;
            this.dgvOnlineSpectrum.Enabled = false;
            this.dgvOnlineSpectrum.Location = new Point(7, 21);
            this.dgvOnlineSpectrum.MultiSelect = false;
            this.dgvOnlineSpectrum.Name = "dgvOnlineSpectrum";
            this.dgvOnlineSpectrum.RowHeadersVisible = false;
            this.dgvOnlineSpectrum.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvOnlineSpectrum.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOnlineSpectrum.Size = new Size(560, 211);
            this.dgvOnlineSpectrum.TabIndex = 3;
            this.dgvOnlineSpectrum.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.UpdateLastContent);
            this.dgvOnlineSpectrum.CellClick += new DataGridViewCellEventHandler(this.ChListCellClicked);
            this.dgvOnlineSpectrum.CellEndEdit += new DataGridViewCellEventHandler(this.ValidateCellContent);
            this.dgvOnlineSpectrum.CellValueChanged += new DataGridViewCellEventHandler(this.ChListCellValueChanged);
            // 
            // SelectChannelColumn
            // 
            this.SelectChannelColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.SelectChannelColumn.HeaderText = "Add";
            this.SelectChannelColumn.Name = "SelectChannelColumn";
            this.SelectChannelColumn.Resizable = DataGridViewTriState.False;
            this.SelectChannelColumn.Width = 35;
            // 
            // BoardModelColumn
            // 
            this.BoardModelColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.BoardModelColumn.HeaderText = "Board";
            this.BoardModelColumn.Name = "BoardModelColumn";
            this.BoardModelColumn.ReadOnly = true;
            this.BoardModelColumn.Resizable = DataGridViewTriState.False;
            this.BoardModelColumn.Width = 60;
            // 
            // ChannelColumn
            // 
            this.ChannelColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.ChannelColumn.HeaderText = "Board Channel";
            this.ChannelColumn.Name = "ChannelColumn";
            this.ChannelColumn.ReadOnly = true;
            this.ChannelColumn.Resizable = DataGridViewTriState.False;
            this.ChannelColumn.Width = 102;
            // 
            // InitialSpectrumColumn
            // 
            this.InitialSpectrumColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.InitialSpectrumColumn.HeaderText = "Initial Spectrum";
            this.InitialSpectrumColumn.Name = "InitialSpectrumColumn";
            // 
            // InitSpectBrowse
            // 
            this.InitSpectBrowse.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.InitSpectBrowse.HeaderText = "";
            this.InitSpectBrowse.Name = "InitSpectBrowse";
            this.InitSpectBrowse.ReadOnly = true;
            this.InitSpectBrowse.Resizable = DataGridViewTriState.False;
            this.InitSpectBrowse.Width = 30;
            // 
            // EditSpectButtonColumn
            // 
            this.EditSpectButtonColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.EditSpectButtonColumn.HeaderText = "";
            this.EditSpectButtonColumn.Name = "EditSpectButtonColumn";
            this.EditSpectButtonColumn.ReadOnly = true;
            this.EditSpectButtonColumn.Resizable = DataGridViewTriState.False;
            this.EditSpectButtonColumn.Width = 40;
            // 
            // ConfigFileColumn
            // 
            this.ConfigFileColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ConfigFileColumn.HeaderText = "Configuration File";
            this.ConfigFileColumn.Name = "ConfigFileColumn";
            // 
            // ConfigBrowseColumn
            // 
            this.ConfigBrowseColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ConfigBrowseColumn.HeaderText = "";
            this.ConfigBrowseColumn.Name = "ConfigBrowseColumn";
            this.ConfigBrowseColumn.ReadOnly = true;
            this.ConfigBrowseColumn.Resizable = DataGridViewTriState.False;
            this.ConfigBrowseColumn.Text = "...";
            this.ConfigBrowseColumn.Width = 30;
            // 
            // btnNewBoardConnection
            // 
            this.btnNewBoardConnection.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnNewBoardConnection.Location = new Point(7, 238);
            this.btnNewBoardConnection.Name = "btnNewBoardConnection";
            this.btnNewBoardConnection.Size = new Size(560, 23);
            this.btnNewBoardConnection.TabIndex = 2;
            this.btnNewBoardConnection.Text = "New Board Connection";
            this.btnNewBoardConnection.UseVisualStyleBackColor = true;
            this.btnNewBoardConnection.Click += new EventHandler(this.btnNewBoardConnection_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(4, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Available Channels:";
            // 
            // btnDone
            // 
            this.btnDone.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDone.Location = new Point(429, 382);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new Size(75, 23);
            this.btnDone.TabIndex = 7;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new EventHandler(this.btnDone_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(510, 382);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // AddSpectrum
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(609, 421);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.pnlOnlineSpectrum);
            this.Controls.Add(this.rdoOnlineSpectrum);
            this.Controls.Add(this.rdoOfflineSpectrum);
            this.Controls.Add(this.pnlOfflineSpectrum);
            this.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(617, 455);
            this.Name = "AddSpectrum";
            this.Text = "Add Spectrum";
            this.pnlOfflineSpectrum.ResumeLayout(false);
            this.pnlOfflineSpectrum.PerformLayout();
            this.pnlOnlineSpectrum.ResumeLayout(false);
            this.pnlOnlineSpectrum.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dgvOnlineSpectrum).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
