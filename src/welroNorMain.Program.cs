/*
 * Holds static state for the main form, a read-only record that pairs a spectrum save mode with a
 * description and a file extension, and the entry point that runs the main window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Media;

using WeifenLuo.WinFormsUI.Docking;




using welroNor.Util;
using ZedGraph;
using BarionControls;

namespace welroNor
{
    public partial class welroNorMain : Form
    {

        /* A variabele that defines whether the software is changed to list mode or not*/
        public static bool ListModeEnabled = false;

        /// <summary>
        /// A static map shared by every welroNorMain instance, holding one flag per int key.
        /// </summary>
        private static Dictionary<int, bool> mStandaloneConfigGot = new Dictionary<int, bool>();

        #region Spectrum Save Modes Descriptions


        #endregion
    }

    /// <summary>
    /// Its values are fixed by the constructor and exposed only through getters.
    /// </summary>
    public class SpectrumSaveModeDescription
    {
        private SpectrumSaveModes _mode;
        public SpectrumSaveModes Mode
        {
            get { return _mode; }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
        }

        private string _extension;
        public string Extension
        {
            get { return _extension; }
        }

        public SpectrumSaveModeDescription(SpectrumSaveModes mode, string description, string extension)
        {
            _mode = mode;
            _description = description;
            _extension = extension;
        }

    }

    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both settings must be applied before the first window is created, so they come
            // before Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // This blocks until the main window closes, which ends the program.
            Application.Run(new welroNorMain());
        }
    }
}
