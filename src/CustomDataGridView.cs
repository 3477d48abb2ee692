using System;
using System.Windows.Forms;

namespace welroNor
{
    /// <summary>
    /// Grid that raises SelectionChanged at most once per user row change, triggered by a row click
    /// or a navigation key.
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
        protected bool SelectionChangeRaised = false;
        protected bool MustRaiseSelectionChange = true;

        public CustomDataGridView()
        {
            CellMouseDown += new DataGridViewCellMouseEventHandler(ManageMouseDown);
            KeyDown += new KeyEventHandler (ManageKeyDown);
        }

        protected virtual void ManageKeyDown(object sender, KeyEventArgs e)
        {
            // Events relating to row selection using the up and down arrow keys,
            // the page up and page down keys, the home and end keys or the enter key

            if ( e.KeyCode != Keys.Up   &&
                 e.KeyCode != Keys.Down &&
                 e.KeyCode != Keys.Next &&
                 e.KeyCode != Keys.Prior &&
                 e.KeyCode != Keys.Home &&
                 e.KeyCode != Keys.End &&
                 e.KeyCode != Keys.Enter )
                return;

            // Arms a single SelectionChanged for the selection change this key is about to cause.
            MustRaiseSelectionChange = true;
            SelectionChangeRaised = false;
        }

        protected virtual void ManageMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Avoid row deselection when clicking on a cell out of rows
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            MustRaiseSelectionChange = true;
            SelectionChangeRaised = false;
        }

        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {

            // The base call runs first, so handlers see the new selection state.
            base.SetSelectedRowCore(rowIndex, selected);


            if (MustRaiseSelectionChange)
            {
                if (selected)
                {
                    // Only a row becoming selected triggers the event, and deselections alone
                    // never do. The once-only guard sits in OnSelectionChanged.
                    OnSelectionChanged(EventArgs.Empty);
                }
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            // Suppresses every SelectionChanged until a key or click re-arms the flags, then lets
            // exactly one through.
            if (MustRaiseSelectionChange && !SelectionChangeRaised)
            {
                base.OnSelectionChanged(e);
                SelectionChangeRaised = true;
            }
        }
    }
}
