using System;
using System.Drawing;
using System.Windows.Forms;
using welroNor.Properties;

namespace welroNor
{
    /// <summary>
    /// Borderless start-up picture that hides itself after the given time; the main window closes
    /// it once its panels are loaded.
    /// </summary>
    public class SplashScreen : Form
    {
        private readonly Timer timerClose = new Timer();

        public SplashScreen(int milliseconds)
        {
            BackgroundImage = Resources.MC2_SplashScreen;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(400, 250);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SplashScreen";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            timerClose.Interval = milliseconds;
            timerClose.Tick += (s, e) => { timerClose.Stop(); Hide(); };
            timerClose.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timerClose.Dispose();
            base.Dispose(disposing);
        }
    }
}
