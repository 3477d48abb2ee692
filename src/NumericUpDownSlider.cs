/*
 * Keeps a vertical TrackBar and a NumericUpDown on the same value. The NumericUpDown holds the
 * real decimal value and its limits, and the TrackBar works in whole steps counted from Minimum in
 * units of Increment. Each change on either side goes through Sync, which copies it to the other
 * side and raises ValueChanged, while the syncing flag stops the copy from echoing back. Changing
 * Minimum, Maximum, Increment or TickFrequency rebuilds the TrackBar's range through
 * UpdateTrackBar.
 */
using System;
using System.Windows.Forms;

namespace welroNor
{
    /// <summary>
    /// A vertical slider above a NumericUpDown and its units label, kept in step. The slider moves in
    /// steps of Increment; ValueChanged is raised once for each change made from either part.
    /// </summary>
    public class NumericUpDownSlider : UserControl
    {
        private readonly TrackBar trackBar = new TrackBar();
        private readonly NumericUpDown numericUpDown = new NumericUpDown();
        private readonly Label lblUnits = new Label();
        private int tickFrequency = 1;
        /// <summary>
        /// Set while one part is written from the other, or while the TrackBar is rebuilt, so the
        /// ValueChanged handler of the part being written returns at once.
        /// </summary>
        private bool syncing;

        public event EventHandler ValueChanged;

        public NumericUpDownSlider()
        {
            trackBar.Orientation = Orientation.Vertical;
            trackBar.Dock = DockStyle.Fill;
            numericUpDown.Dock = DockStyle.Bottom;
            lblUnits.Dock = DockStyle.Bottom;
            lblUnits.Height = 18;
            lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(trackBar);
            Controls.Add(numericUpDown);
            Controls.Add(lblUnits);
            numericUpDown.ValueChanged += (s, e) => Sync(false);
            trackBar.ValueChanged += (s, e) => Sync(true);
            UpdateTrackBar();
        }

        public decimal Value
        {
            get { return numericUpDown.Value; }
            // Clamped first because NumericUpDown throws on a value outside its Minimum and
            // Maximum.
            set { numericUpDown.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public decimal Minimum
        {
            get { return numericUpDown.Minimum; }
            set { numericUpDown.Minimum = value; UpdateTrackBar(); }
        }

        public decimal Maximum
        {
            get { return numericUpDown.Maximum; }
            set { numericUpDown.Maximum = value; UpdateTrackBar(); }
        }

        public decimal Increment
        {
            get { return numericUpDown.Increment; }
            set { numericUpDown.Increment = value; UpdateTrackBar(); }
        }

        public int DecimalPlaces
        {
            get { return numericUpDown.DecimalPlaces; }
            set { numericUpDown.DecimalPlaces = value; }
        }

        /// <summary>Distance between ticks, in units of Value.</summary>
        public int TickFrequency
        {
            get { return tickFrequency; }
            set { tickFrequency = value; UpdateTrackBar(); }
        }

        public TickStyle TickStyle
        {
            get { return trackBar.TickStyle; }
            set { trackBar.TickStyle = value; }
        }

        public string UnitsLabel
        {
            get { return lblUnits.Text; }
            set { lblUnits.Text = value; }
        }

        private int Steps(decimal v)
        {
            // Number of Increment steps from Minimum to v, rounded; for example Minimum 0 and
            // Increment 0.5 put 10.2 at round(20.4) = 20. A zero or negative Increment gives 0
            // steps.
            return Increment > 0 ? (int)Math.Round((v - Minimum) / Increment) : 0;
        }

        private void UpdateTrackBar()
        {
            syncing = true;
            trackBar.Minimum = 0;
            trackBar.Maximum = Math.Max(0, Steps(Maximum));
            // TickFrequency is turned into steps: with Increment 0.5 and TickFrequency 2 a tick
            // falls every 4 steps, and never fewer than 1.
            trackBar.TickFrequency = Math.Max(1, Steps(Minimum + tickFrequency));
            trackBar.Value = Math.Min(trackBar.Maximum, Math.Max(0, Steps(numericUpDown.Value)));
            syncing = false;
        }

        private void Sync(bool fromTrackBar)
        {
            if (syncing)
                return;
            syncing = true;
            // From the TrackBar the value is Minimum plus steps times Increment, capped at
            // Maximum: with Minimum 0, Maximum 10.3 and Increment 0.5 the top step is 21, which
            // gives 10.5, shown as 10.3.
            if (fromTrackBar)
                numericUpDown.Value = Math.Min(Maximum, Minimum + trackBar.Value * Increment);
            else
                trackBar.Value = Math.Min(trackBar.Maximum, Math.Max(0, Steps(numericUpDown.Value)));
            syncing = false;
            // Raised after syncing is cleared, so a handler may set Value again and have it
            // synchronized.
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
