/*
 * Checkbox that joins a CheckBoxGroup to give radio-button style exclusion and a tinted
 * background. The Group setter keeps the group's CheckBoxes list in step with membership. A click
 * checks the clicked box and unchecks the other members, and painting overlays the group's color.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace welroNor
{
    /// <summary>
    /// Represents a CheckBox that may be connected to other Objects over a CheckBoxGroup.
    /// </summary>
    [Description("Very basic Grouped CheckBox for mutual exclusion.")]
    public class GroupedCheckBox : CheckBox
    {
        CheckBoxGroup group;
        /// <summary>
        /// CheckBoxes with the same Group connection are mutual exclusive and have the same color.
        /// </summary>
        [Description("The Group defining the connected elements.")]
        public CheckBoxGroup Group
        {
            get { return group; }
            set {
                // Reassigning the same group does nothing; otherwise the box leaves the old list
                // before joining the new one, and the Contains checks keep out duplicates.
                if (group != value)
                {
                    if (group != null && group.CheckBoxes.Contains(this))
                        group.CheckBoxes.Remove(this);

                    group = value;

                    if (group != null && !group.CheckBoxes.Contains(this))
                        group.CheckBoxes.Add(this);
                }
            }
        }

        public GroupedCheckBox()
        {
            Click += setChecked;

            Paint += GroupedCheckBox_Paint;
        }

        void GroupedCheckBox_Paint(object sender, PaintEventArgs e)
        {
            if (group != null)
            {
                Rectangle myRect = new Rectangle(1, 1, Width - 3, Height - 3);
                // Alpha 75 of 255 lets the checkbox drawing show through the group color.
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(75, group.CheckBoxesColor)), myRect);
            }

        }

        void setChecked(object sender, System.EventArgs e)
        {
            // Without a group, the handler sets the box checked.
            if (group != null)
            {
                foreach (GroupedCheckBox ckb in group.CheckBoxes)
                {
                    // Only the clicked box comes out checked.
                    ckb.Checked = ckb == this;
                }
            }
            else
                Checked = true;
        }
    }
}
