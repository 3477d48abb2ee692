using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace welroNor
{
    /// <summary>
    /// used to group checkboxes and show a difference in color for the connected (same group)
    /// Elements so users can immidately see the awailable options.
    /// </summary>
    [Description("Very basic Grouping Element for CheckBoxes mutual exclusion.")]
    public class CheckBoxGroup : Component
    {
        /// <summary>
        /// The list holds live controls, so it is kept out of serialization.
        /// </summary>
        [NonSerialized]
        [Description("List of connected Elements.")]
        public List<GroupedCheckBox> CheckBoxes;

        /// <summary>
        /// The default is Color.Empty, which the grouped checkboxes paint as a transparent fill.
        /// </summary>
        Color checkboxesColor;
        /// <summary>
        /// sets the Color for all connected Objects.
        /// </summary>
        [Description("Color for the connected CheckBoxes.")]
        public Color CheckBoxesColor
        {
            get { return checkboxesColor; }
            set { checkboxesColor = value; }
        }

        /// <summary>
        /// Initializes the list. to register CheckBoxes with a given group use
        /// "CheckBoxName.Group = Group_Name;"
        /// </summary>
        public CheckBoxGroup()
        {
            // The list is filled only by GroupedCheckBox.Group; adding here directly skips the
            // group link on the checkbox.
            CheckBoxes = new List<GroupedCheckBox>();
        }
    }
}
