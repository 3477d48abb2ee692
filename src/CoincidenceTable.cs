/*
 * Presents a square grid of colored check-box cells: row 0 and column 0 are headers, every other
 * cell pairs two channels, and an optional extra channel takes the last row and column. Setting
 * NumChannels resizes the grid, reapplies ChannelMask, relabels the markers and resizes the
 * control. ChannelMask enables each cell only when the channel bits it crosses are set. Clicks
 * toggle one cell, a row, a column or, from the corner, the whole grid, skipping disabled cells,
 * and are then forwarded through CellClick.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

namespace welroNor
{
    /// <summary>
    /// Coincidence table with customized properties
    /// </summary>
    public partial class CoincidenceTable : UserControl
    {
        #region Variables & Properties
        /// <summary>
        /// Starts with every bit set, so all channels are enabled until a mask is assigned; bit n
        /// is channel n, shown in row and column n + 1.
        /// </summary>
        private UInt32 m_ChannelMask = 0xFFFFFFFFu;
        public bool ShowExtChannel { get; set; }

        /// <summary>
        /// Determines which channels will have the cross (Match/Mismatch) checkbox status changed (enabled/disabled)
        /// </summary>
        public UInt32 ChannelMask
        {
            get
            {
                // Only the low NumChannels bits are reported, so with 4 channels the stored
                // 0xFFFFFFFF reads back as 0xF and the extra-channel bit stays hidden.
                return m_ChannelMask & ((1u << NumChannels) - 1u);
            }
            set
            {
                int channels = NumChannels;
                value &= (1u << channels) - 1u;
                if (m_ChannelMask != value)
                {
                    // The extra channel sits at row and column channels + 1, so it tests bit
                    // channels; setting that bit keeps its row and column always enabled.
                    m_ChannelMask = value | (1u << channels);
                    int rows = channels + 1;
                    if (ShowExtChannel) rows++; //always update all channels
                    for (int row = 0; row < rows; row++)
                    {
                        DataGridViewRow dgvrow = dataGridView1 .Rows [ row ];
                        for (Int32 col = 0; col < rows; col++)
                        {
                            bool enabled = true;
                            DataGridViewColoredCheckBoxCell cell = (DataGridViewColoredCheckBoxCell)dgvrow .Cells [ col ];
                            // Header row and column map to -1 and are not tested, so the corner
                            // cell stays enabled. Example: the cell at row 2, column 3 is enabled
                            // only if bits 1 and 2 are both set.
                            int c = col - 1;
                            int r = row - 1;
                            if (c >= 0) enabled &= (m_ChannelMask & (1 << c)) != 0;
                            if (r >= 0) enabled &= (m_ChannelMask & (1 << r)) != 0;
                            cell .Enabled = enabled;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Derived from the row count, so it holds only while the grid has one header row plus the
        /// optional extra row.
        /// </summary>
        public Int32 NumChannels
        {
            get
            {
                int channels = dataGridView1 .RowCount - 1;
                if (ShowExtChannel) channels--;
                return channels;
            }
            set
            {
                // Fewer than two channels, or an unchanged count, are ignored silently.
                if (value < 2) return;
                int channels = NumChannels;
                if (channels == value) return;
                // Read before resizing, while the getter's bit width still matches the old channel
                // count.
                UInt32 mask = ChannelMask;
                if (channels < value)
                {
                    for (int add = value - channels, i = 0; i < add; i++)
                    {
                        DataGridViewRow dataRow = new DataGridViewRow( );
                        dataRow .CreateCells( dataGridView1 );
                        dataRow .Resizable = DataGridViewTriState .False;
                        _ = dataGridView1 .Rows .Add( dataRow );
                    }
                    // Columns follow rows so the grid stays square; going from 4 to 6 channels
                    // without the extra channel takes rows from 5 to 7, then columns are added
                    // until there are 7.
                    while (dataGridView1 .ColumnCount < dataGridView1 .RowCount)
                        _ = dataGridView1 .Columns .Add( new DataGridViewColoredCheckBoxColumn( ) );
                }
                else
                    for (int removals = channels - value, i = 0; i < removals; i++)
                    {
                        dataGridView1 .Columns .RemoveAt( dataGridView1 .ColumnCount - 1 );
                        dataGridView1 .Rows .RemoveAt( dataGridView1 .RowCount - 1 );
                    }
                // Storing the complement forces the setter's comparison to differ, so it walks
                // every cell and newly added cells also get their Enabled state.
                m_ChannelMask = ~mask;
                ChannelMask = mask;
                // Markers depend on position, so they are recomputed after rows and columns
                // change.
                UpdateCellsMarkers( );
                UpdateSize( );
            }
        }

        private Int32 m_CellSize;
        public Int32 CellSize
        {
            get { return m_CellSize; }
            set
            {
                m_CellSize = value;
                UpdateSize( );
            }
        }

        public new Size Size
        {
            get { return base .Size; }
            set { base .Size = value; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Update the faces markers of the cells in the data grid view
        /// </summary>
        private void UpdateCellsMarkers( )
        {
            // Relabels by position: 'C' in the corner, 'E' on the extra channel's header cells,
            // the channel number on other header cells, and 'X' inside; only header markers are
            // always shown.
            foreach (DataGridViewRow row in dataGridView1 .Rows)
                foreach (DataGridViewColoredCheckBoxCell cell in row .Cells)
                    if (cell .RowIndex == 0 && cell .ColumnIndex == 0)
                    {
                        cell .Marker = 'C';
                        cell .AlwaysShowMarker = true;
                    }
                    else if (cell .RowIndex == 0 && cell .ColumnIndex == dataGridView1 .ColumnCount - 1 && ShowExtChannel)
                    {
                        cell .Marker = 'E';
                        cell .AlwaysShowMarker = true;
                    }
                    else if (cell .RowIndex == 0)
                    {
                        // Only the first character is kept, so column 3 shows '2' and channel 10
                        // would show '1'.
                        cell .Marker = (cell .ColumnIndex - 1) .ToString( ) [ 0 ];
                        cell .AlwaysShowMarker = true;
                    }
                    else if (cell .ColumnIndex == 0 && cell .RowIndex == dataGridView1 .RowCount - 1 && ShowExtChannel)
                    {
                        cell .Marker = 'E';
                        cell .AlwaysShowMarker = true;
                    }
                    else if (cell .ColumnIndex == 0)
                    {
                        cell .Marker = (cell .RowIndex - 1) .ToString( ) [ 0 ];
                        cell .AlwaysShowMarker = true;
                    }
                    else
                    {
                        cell .Marker = 'X';
                        cell .AlwaysShowMarker = false;
                    }
        }

        /// <summary>
        /// Update the control size to fit the rows and columns
        /// </summary>
        private void UpdateSize( )
        {
            // One pixel is added per axis for the border; CellSize 20 with 5 columns gives a width
            // of 101.
            int width = m_CellSize * dataGridView1 .Columns .Count + 1;		//1 extra for the border
            int height = m_CellSize * dataGridView1 .Rows .Count + 1;
            //verfify size constrains
            if (height > MaximumSize .Height && MaximumSize .Height > 0 ) height = MaximumSize .Height;
            // A zero limit means no limit in WinForms, so each bound applies only when positive.
            if (height < MinimumSize .Height && MinimumSize .Height > 0 ) height = MinimumSize .Height;
            if (width > MaximumSize .Width && MaximumSize .Width > 0) width = MaximumSize .Width;
            if (width < MinimumSize .Width && MinimumSize .Width > 0) width = MinimumSize .Width;
            //set control size
            Size = new Size( width, height );
            //set the rows and colums sizes
            foreach (DataGridViewRow row in dataGridView1 .Rows)
                row .Height = m_CellSize;
            // Rows and columns are sized after the control, so cells stay CellSize squares even
            // when the control was clamped.
            foreach (DataGridViewColumn col in dataGridView1 .Columns)
                col .Width = m_CellSize;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public CoincidenceTable( )
        {
            CommonConstructor( );
        }

        /// <summary>
        /// Method to be called in the multiple constructors defined to perform operations the are needed in multiple constructors
        /// </summary>
        public void CommonConstructor( )
        {
            InitializeComponent( );
            // Selection colors match the normal colors so a selected cell looks like the rest.
            dataGridView1 .DefaultCellStyle .SelectionBackColor = dataGridView1 .DefaultCellStyle .BackColor;
            dataGridView1 .DefaultCellStyle .SelectionForeColor = dataGridView1 .DefaultCellStyle .ForeColor;
        }
        #endregion

        /// <summary>
        /// Return the DataGridViewColoredCheckBoxCell at the desired column,row
        /// </summary>
        public DataGridViewColoredCheckBoxCell GetCellAt(int column, int row)
        {
            // A column or row at or past the counts yields null.
            if (column >= dataGridView1 .ColumnCount || row >= dataGridView1 .RowCount)
                return null;
            return (DataGridViewColoredCheckBoxCell)dataGridView1 .Rows [ row ] .Cells [ column ];
        }

        #region Events Handlers
        /// <summary>
        /// Internal event to catch from CoincidenceTable and pass info along with the object that sent the signal
        /// </summary>
        public event DataGridViewCellEventHandler CellClick;
        /// <summary>
        /// Process a click in the controls grid, performing the necessary updates at the cells
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int row = e .RowIndex, col = e .ColumnIndex;
            if (col >= 0 && row >= 0)
            {
                // The new state is the inverse of the clicked cell and is pushed to every cell the
                // click covers, so a header click makes its row or column uniform.
                bool check = !((DataGridViewColoredCheckBoxCell)dataGridView1 .Rows [ row ] .Cells [ col ]) .Checked;
                DataGridViewColoredCheckBoxCell cell = (DataGridViewColoredCheckBoxCell)dataGridView1 .Rows [ row ] .Cells [ col ];
                // A click on a disabled cell changes nothing and is not forwarded.
                if (!cell .Enabled) return;
                if (col != 0 && row != 0) cell .Checked = check;
                else
                {
                    // A row-header click sets the whole row, header cell included; disabled cells
                    // are forced unchecked.
                    if (col == 0 && row != 0)
                        foreach (DataGridViewColoredCheckBoxCell colCell in dataGridView1 .Rows [ row ] .Cells)
                            colCell .Checked = check && colCell .Enabled;
                    if (row == 0)
                    {
                        int colStart = col;
                        // The corner spans every column, so it sets the whole grid; other column
                        // headers cover only their own column.
                        int colEnd = col == 0 ? dataGridView1 .Columns .Count : col + 1;
                        for (int j = colStart; j < colEnd; j++)
                            for (int i = 0; i < dataGridView1 .Rows .Count; i++)
                            {
                                DataGridViewColoredCheckBoxCell rowCell = (DataGridViewColoredCheckBoxCell)dataGridView1 .Rows [ i ] .Cells [ j ];
                                rowCell .Checked = check && rowCell .Enabled;
                            }
                    }
                }
            }
            // Also forwarded for clicks with negative indices, which changed nothing.
            if (CellClick != null) CellClick( sender, e );
        }

        /// <summary>
        /// Update size on control load
        /// </summary>
        private void CoincidenceTable_Load(object sender, EventArgs e)
        {
            UpdateSize( );
        }
        #endregion
    }
}
