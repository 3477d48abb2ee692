using System;
using System.Windows.Forms;

namespace welroNor
{
    /// <summary>
    /// Grid that keeps one row selected. SetSelectedRowCore redirects or blocks selection changes
    /// by the base class according to RowToSelect and the flags.
    /// </summary>
    public class CustomSelectionDataGridView : CustomDataGridView 
    {
        protected bool  ChangeSelection = true;
        protected int   RowToSelect = -1;
        protected bool  ForceRowToSelect = false;

        protected override void ManageKeyDown(object sender, KeyEventArgs e)
        {
            // Events relating to row selection using the up and down arrow keys
            // or the page up and page down keys

            if (e.KeyCode != Keys.Up &&
                 e.KeyCode != Keys.Down &&
                 e.KeyCode != Keys.Next &&
                 e.KeyCode != Keys.Prior)
                return;


            int i;                   
            DataGridViewSelectedRowCollection selRows = this.SelectedRows;
            int rowCount = this.Rows.Count;
            int currentRow = -1;
            // Cleared at the start of each key so an earlier redirect does not leak into this one.
            ForceRowToSelect = false;

            // Get the index of the first selected row
            if (selRows.Count > 0)
            {
                currentRow = selRows[0].Index;
            }
            else
            {
                // Nothing to do
                return;
            }

            // Reselect the current row if selelction has been lost
            if (CurrentCell.RowIndex != currentRow)
            {
                ChangeSelection         = true;
                MustRaiseSelectionChange = false;
                this.ClearSelection();
                
                ChangeSelection         = true;
                MustRaiseSelectionChange = false;
                this.ClearSelection();
                DataGridViewCell currentCell = this.Rows[currentRow].Cells[CurrentCell.ColumnIndex];
                CurrentCell             = currentCell;
            }
                      
            // Set the my globals 
            RowToSelect = currentRow;

            
            // Calculate the index of the row which should be selected after the key stroke
            if (e.KeyCode == Keys.Up)
            {
                currentRow--;
            }

            else if (e.KeyCode == Keys.Down)
            {
                currentRow++;
            }

            else if (e.KeyCode == Keys.Next)
            {
                currentRow = rowCount - 1;
            }
            
            else if (e.KeyCode == Keys.Prior)
            {
                currentRow = 0;
            }

            else
            {
                return;
            }
            

            // Moving past either end leaves the selection untouched. RowToSelect still holds the
            // original row.
            if (currentRow < 0)
            {
                return;
            }

            if (currentRow >= rowCount)
            {
                return;
            }

            // Set the my globals 
            RowToSelect = currentRow;

            // Change the current selection
            ChangeSelection = true;
            // Clears silently, then re-arms so that the base key handling's selection of the new
            // row raises exactly one event.
            MustRaiseSelectionChange = false;
            this.ClearSelection();

            
            MustRaiseSelectionChange = true;
            SelectionChangeRaised = false;

            // Force the row to select because the CurrentCell will change
            ForceRowToSelect = true;
        }
        protected override void ManageMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Avoid row deselection when clicking on a cell out of rows
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            ForceRowToSelect = false;
            DataGridViewSelectedRowCollection selRows = this.SelectedRows;

            // Get the index of the first selected row
            if (selRows.Count > 0)
            {
                RowToSelect = selRows[0].Index;

                // Nothing to do
                if (e.RowIndex == RowToSelect)
                    return;
            }
            else
            {
                RowToSelect = -1;
            }

            ChangeSelection = true;
            MustRaiseSelectionChange = false;
            this.ClearSelection();

            bool ReadOnlyCell = false;
                      
            // The flag is set when the cell is not read-only.
            if(Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly == false)
                ReadOnlyCell = true;
            
            // In this branch the clicked row becomes the row to keep and one event is armed.
            // Otherwise selection is frozen on the previous row while the cell is edited.
            if(ReadOnlyCell)
            {
                MustRaiseSelectionChange = true;
                RowToSelect = e.RowIndex;
            }
            else
            {
                MustRaiseSelectionChange = false;
                ChangeSelection = false;   
            }
           
            SelectionChangeRaised = false;
            
        }
        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            // While frozen, any selection is redirected to RowToSelect and deselecting that row is
            // refused, so the row stays highlighted.
            if (!ChangeSelection)
                // Keep this selection
            {
                if (selected)
                {
                    // Select only a row
                    if (RowToSelect >= 0)
                        rowIndex = RowToSelect;
                }
                else
                {
                    // Don't deselect the preselected row
                    if (rowIndex == RowToSelect)
                        selected = true;
                }
            }

            // Applied after the frozen check and regardless of ChangeSelection, so after a key
            // stroke the base selection always lands on the computed row.
            if (ForceRowToSelect)
                rowIndex = RowToSelect;

            base.SetSelectedRowCore(rowIndex, selected);
        }
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            // Any current cell move unfreezes selection, undoing the freeze set by a click.
            ChangeSelection = true;
            base.OnCurrentCellChanged(e);
        }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Use Return key to stop data editing
            // Avoid jumping to the next line
            if (keyData == Keys.Return)
            {
                EndEdit();
                return true;
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
        }
    }
}
