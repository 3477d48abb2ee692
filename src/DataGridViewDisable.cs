/*
 * Gives a grid a grey look while disabled and restores its earlier colors when it is enabled
 * again. Enabled, BackgroundColor, ForeColor and DefaultCellStyle hide the base members, so this
 * behavior applies only through references typed as this class. The three color setters record
 * incoming colors as the enabled palette while the grid is enabled, or when no color has been
 * recorded yet. When disabling, the Enabled setter snapshots any colors still missing. It then
 * applies either the disabled palette or the recorded one through those same setters.
 */
using System.Windows.Forms;
using System.Drawing;

namespace welroNor
{
    public class DataGridViewDisable : CustomDataGridView
    {
        /// <summary>
        /// Disabled palette: control background, dark grey text, and the inactive caption color
        /// behind selected cells.
        /// </summary>
        private Color disabledBkgColor = System.Drawing.SystemColors.Control;
        private Color disabledForeColor = System.Drawing.SystemColors.ControlDark;
        private Color disabledSelectionForeColor = System.Drawing.SystemColors.ControlDark;
        private Color disabledSelectionBackColor = System.Drawing.SystemColors.InactiveCaption;

        /// <summary>
        /// Empty means not recorded yet. Each is filled on the first disable or by a color setter,
        /// and after that it changes only while the grid is enabled.
        /// </summary>
        private Color enabledBackgroundColor = Color.Empty;
        private Color enabledBackColor = Color.Empty;
        private Color enabledForeColor = Color.Empty;
        private Color enabledSelectionForeColor = Color.Empty;
        private Color enabledSelectionBackColor = Color.Empty;

        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                DataGridViewCellStyle cellStyle = DefaultCellStyle;
                Color backgroundColor = Color.Empty;
                Color foreColor = Color.Empty;

                // Capture the current colors as the enabled ones if none were stored yet
                if (!value)
                {
                    if (enabledBackgroundColor.IsEmpty) enabledBackgroundColor = base.BackgroundColor;
                    if (enabledForeColor.IsEmpty) enabledForeColor = base.ForeColor;
                    if (enabledBackColor.IsEmpty) enabledBackColor = cellStyle.BackColor;
                    if (enabledSelectionForeColor.IsEmpty) enabledSelectionForeColor = cellStyle.SelectionForeColor;
                    if (enabledSelectionBackColor.IsEmpty) enabledSelectionBackColor = cellStyle.SelectionBackColor;
                }

                // base.Enabled changes before any color is applied. During a disable, the
                // DefaultCellStyle, BackgroundColor and ForeColor setters below then see Enabled
                // as false and keep the recorded enabled colors instead of replacing them with the
                // grey ones.
                base.Enabled = value;

                if (value == true)
                {
                    // Flush the stored colors
                    cellStyle.BackColor = enabledBackColor;
                    cellStyle.SelectionBackColor = enabledSelectionBackColor;
                    cellStyle.SelectionForeColor = enabledSelectionForeColor;
                    // When enabling, these are the colors saved on the first disable or by later
                    // setter calls made while enabled.
                    backgroundColor = enabledBackgroundColor;
                    foreColor = enabledForeColor;
                }
                else
                {
                    // Set the custom colors
                    cellStyle.BackColor = disabledBkgColor;
                    cellStyle.SelectionBackColor = disabledSelectionBackColor;
                    cellStyle.SelectionForeColor = disabledSelectionForeColor;
                    backgroundColor = disabledBkgColor;
                    foreColor = disabledForeColor;
                }

                // Just ignore empty color
                if (backgroundColor.IsEmpty || foreColor.IsEmpty)
                    return;


                // Set the DataGridView style properties
                DefaultCellStyle = cellStyle;
                BackgroundColor = backgroundColor;
                ForeColor = foreColor;
            }
        }
        public new Color BackgroundColor
        {
            get { return base.BackgroundColor; }
            set
            {
                // Empty colors are ignored. While disabled, a new background replaces the recorded
                // one only if none was recorded, but it is still shown at once.
                if (value.IsEmpty) 
                    return;

                if (Enabled || enabledBackgroundColor.IsEmpty)   
                    enabledBackgroundColor = value;
                
                base.BackgroundColor = value;
            }
        }
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                if (value.IsEmpty)     
                    return;
                
                if (Enabled || enabledForeColor.IsEmpty)    
                    enabledForeColor = value;
                
                base.ForeColor = value;
            }
        }


        public new DataGridViewCellStyle DefaultCellStyle
        {
            get { return base.DefaultCellStyle; }
            set
            {
                Color foreColor             = value.ForeColor;
                Color selectionForeColor    = value.SelectionForeColor;
                Color backColor             = value.BackColor;
                Color selectionBackColor    = value.SelectionBackColor;

                // A style with an empty fore or back color is rejected without being applied.
                // Otherwise each of the four colors is recorded under the same rule as
                // BackgroundColor: while enabled it is always stored, while disabled only into a
                // slot that is still empty.
                if (foreColor.IsEmpty || backColor.IsEmpty)     
                    return;

                if (Enabled || enabledForeColor.IsEmpty)           
                    enabledForeColor = foreColor;
                
                if (Enabled || enabledSelectionForeColor.IsEmpty)  
                    enabledSelectionForeColor = selectionForeColor;
                
                if (Enabled || enabledBackColor.IsEmpty)           
                    enabledBackColor = backColor;
                
                if (Enabled || enabledSelectionBackColor.IsEmpty)  
                    enabledSelectionBackColor = selectionBackColor;
                
                base.DefaultCellStyle = value;
            }
        }
    }
}
