using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Based on:
/// http://www.codeproject.com/Articles/12214/Visual-Cues-for-Disabled-Controls
/// Merges the functionality of a separate 'Enabled' boolean and a derived
/// boolean from the 'GroupBox' base class into a single accessible 'Checked' value, using the
/// base class 'GroupBox.Enabled' to store its state.  Introduces a new 'Enabled'
/// accessor/mutator that forwards to the 'CheckBox.Enabled' to mediate the enabling
/// and disabling of this 'GroupBoxEnableable' unit.
/// </summary>

namespace welroNor
{
    internal class GroupBoxEnableable : GroupBox
    {
        private CheckBox mEnabledCheckBox;
        private bool mChecked;
        private const int XOFFS = 5;
        private const int YOFFS = 0;

        [Category("Property Changed")]
        public event EventHandler CheckedChanged;
        private Point requiredCheckBoxLocation
        {
            get
            {
                // The check box shares the group box's parent, so it is placed in parent
                // coordinates just inside the box's top-left edge.
                return new Point(this.Location.X + XOFFS, this.Location.Y);
            }
        }


        public GroupBoxEnableable()
        {
            mChecked = base.Enabled;
            mEnabledCheckBox = new CheckBox();
            updateCheckBoxParent();
            updateCheckBoxLocation();
            mEnabledCheckBox.Text = "";
            mEnabledCheckBox.AutoSize = true;
            mEnabledCheckBox.CheckedChanged += new EventHandler(mEnabledCheckBox_CheckedChanged);
            // Cannot check until MEnabledCheckBox has been created
            mEnabledCheckBox.Checked = base.Enabled;
            mEnabledCheckBox.LocationChanged += new EventHandler(MEnabledCheckBox_LocationChanged);
        }

        /// <summary>
        /// Keeps the check box at its required location when it is moved.
        /// </summary>
        /// <param name="sender">Object that triggers this event</param>
        /// <param name="e">Event arguments for the event set to this function</param>
        private void MEnabledCheckBox_LocationChanged(object sender, EventArgs e)
        {
            if (mEnabledCheckBox.Location != requiredCheckBoxLocation)
            {
                // The comparison stops the reassignment from raising LocationChanged again in an
                // endless loop.
                mEnabledCheckBox.Location = requiredCheckBoxLocation;
            }
        }

        /// <summary>
        /// Stores the checked state, enables or disables the group box accordingly
        /// and raises CheckedChanged when the state changes.
        /// </summary>
        /// <param name="isCheck"></param>
        private void updateChecked(bool isCheck)
        {
            // Computed before mChecked is overwritten, so the event fires only when the state
            // really changes.
            bool eventTriggered = !(mChecked == isCheck);
            base.Enabled = isCheck;
            mChecked = isCheck;

            if (eventTriggered && CheckedChanged != null)
            {
                CheckedChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Forwards the check box state to updateChecked.
        /// </summary>
        /// <param name="sender">Object that triggers this event</param>
        /// <param name="e">Event arguments for the event set to this function</param>
        private void mEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            updateChecked(mEnabledCheckBox.Checked);
        }

        /// <summary>
        /// Gets the checked state; setting it checks or unchecks the check box.
        /// </summary>
        public bool Checked
        {
            get
            {
                return mChecked;
            }
            set
            {
                // Goes through the check box so the state, base.Enabled and the event are all
                // driven by its CheckedChanged handler.
                mEnabledCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Hides GroupBox.Enabled, so enabling acts on the check box and base.Enabled only mirrors
        /// the checked state.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return mEnabledCheckBox.Enabled;
            }
            set
            {
                bool v = value;
                mEnabledCheckBox.Enabled = v;
                // A disabled unit always disables the box; re-enabling restores the remembered
                // checked state instead of forcing it on.
                base.Enabled = v ? mChecked : v;
            }
        }

        /// <summary>
        /// Shows or hides the check box together with the group box.
        /// </summary>
        /// <param name="e">Event arguments for the event set to this function</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            mEnabledCheckBox.Visible = Visible;
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Moves the check box along with the group box.
        /// </summary>
        /// <param name="e">Event arguments for the event set to this function</param>
        protected override void OnLocationChanged(EventArgs e)
        {
            updateCheckBoxLocation();
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Gives the check box the same parent as the group box.
        /// </summary>
        /// <param name="e">Event arguments for the event set to this function</param>
        protected override void OnParentChanged(EventArgs e)
        {
            updateCheckBoxParent();
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Places the check box at its required location and brings it to the front.
        /// </summary>
        private void updateCheckBoxLocation()
        {
            mEnabledCheckBox.Location = requiredCheckBoxLocation;
            // Keeps the check box above the group box, which shares its parent and would otherwise
            // cover it.
            mEnabledCheckBox.BringToFront();
        }

        /// <summary>
        /// Sets the check box parent to the group box parent.
        /// </summary>
        private void updateCheckBoxParent()
        {
            // The check box is a sibling, not a child, so that disabling the group box leaves it
            // clickable.
            mEnabledCheckBox.Parent = Parent;
        }
    }
}
