/*
 * Main window of the application. The constructor shows a splash screen, switches the thread to
 * English culture and builds per-user paths under USERPROFILE. If the version text stored in that
 * folder differs from the running product version, the folder is wiped. Missing default files are
 * then copied from the executable's folder, and the folder is registered in a semicolon-separated
 * registry value. Board and channel state from Histogram.boardParameters is written as XML to
 * Connections.xml and read back by LoadConnections. DisconnectBoard and ApplySpectrumRebin keep
 * Mc2Settings, the device connection and the shared Histogram view in step with each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using BarionControls;

using Microsoft.Win32;

using WeifenLuo.WinFormsUI.Docking;

using ZedGraph;

using welroNor.Util;


namespace welroNor
{
	public partial class welroNorMain : Form
	{
		#region Variables

		private bool settingActiveSpectrum;
		
		/// <summary>
		/// These are bare file names; the constructor combines them with UserPath. The settings,
		/// dock status and splitters files are copied from the executable's folder when they are
		/// absent.
		/// </summary>
		private const string SettingsFileName = "Settings.xml";
		private const string ConnectionsFileName = "Connections.xml";
		public const string DockStatusFileName = "DockStatus.xml";
		public const string SplittersFileName = "Splitters.xml";
		public const string MC2VersionFileName = "MC2Version.txt";
		public const string ConfigDirName = "config files";
		public const string DefaultSpectrumFileName = "defaultSpectrum";
		public const string DefaultBoardConfigurationFileName = "defaultBoard";
		public const string BoardSettingsExt = "cbs";
		public const string DefaultSpectrumExt = "n42";

		/// <summary>
		/// Set once in the constructor. UserPath is the USERPROFILE value combined with
		/// UserPath_Add, and every other path below is built from UserPath.
		/// </summary>
		public readonly string UserPath_VarName;
		public readonly string UserPath_Add;
		public readonly string UserPath;
		public readonly string BaseSettingsFilePath;
		public readonly string DockStatusFilePath;
		public readonly string SplittersFilePath;
		public readonly string ConnectionsFilePath;
		public readonly string MC2VersionFilePath;
		public readonly string ConfigurationDirPath;

		/// <summary>
		/// Static so other code can reach the histogram panel; ApplySpectrumRebin calls its axis
		/// and pointer methods.
		/// </summary>
		public static Histogram MainF;
		private SpectrumProperties PropF;
		private SetRebin SetRebinF;
		private CursorPosition CursorPosF;
		private HVChannels HVChannelsF;
		public ROIEditor ROIE;
		private AcquisitionSetup AcqSetupF;
		private Signals SignalsF;
		private SpectraList SpecListF;
		private AddSpectrum AddSpecF;
		public ConfigureBackGround ConfigBkgrndF;
		private RunInformationForm RunInfoF;

		private SplashScreen SplashScreenF;

		/// <summary>
		/// GetContentFromPersistString sets each flag to true when the saved dock layout restores
		/// that panel.
		/// </summary>
		private bool HistogramOpen = false;
		private bool CursorFormOpen = false;
		private bool spectraListOpen = false;
		private bool propertiesOpen = false;
		private bool HVChannelsOpen = false;
		public bool ROIEditorOpen = false;
		private bool signalsOpen = false;
		private bool acquisitionFormOpen = false;
		private bool runInfoOpen = false;

		private DeserializeDockContent m_deserializeDockContent;

		private bool pauseUpdateEnabled = false;

		private const bool skipConfigIfStandaloneDefault = true;

		private IContainer components;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem tmiexit;
		private ToolStrip toolStripTop;
		private ToolStripButton tsbAddSpectrum;
		private ToolStripButton tsbSave;
		private ToolStripButton tsbStartAll;
		private ToolStripButton tsbLinearLog;
		private ToolStripButton tsbPauseUpdate;
		private ToolStripButton tsbFullHorizontalRange;
		private ToolStripButton tsbAutoScaleVerticalRange;
		private ToolStripButton tsbRestoreScale;
		private ToolStripButton tsbDefineROI;
		private ToolStripButton tsbEnableDisableCalibration;
		private ToolStripButton tsbCalibrate;
		private ToolStripButton tsbPeakSearch;
		private ToolStripButton tsbAbout;
		private ToolStripButton tsbAcquisitionSetup;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStrip toolStripBottom;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem tmiAddSpectrum;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator13;
		private ToolStripLabel toolStripLabel5;
		private ToolStripLabel toolStripLabel7;
		private ToolStripLabel toolStripLabel8;
		private ToolStripLabel toolStripLabel9;
		private ToolStripLabel toolStripLabel10;
		private ToolStripLabel toolStripLabel11;
		private ToolStripLabel toolStripLabel13;
		private ToolStripLabel toolStripLabel14;
		private ToolStripLabel toolStripLabel16;
		private ToolStripLabel toolStripLabel17;
		private ToolStripLabel toolStripLabel18;
		private ToolStripLabel toolStripLabel19;
		private ToolStripLabel toolStripLabel20;
		private ToolStripLabel toolStripLabel21;
		private ToolStripLabel toolStripLabel22;
		private ToolStripLabel toolStripLabel23;
		private ToolStripLabel toolStripLabel27;
		private ToolStripLabel toolStripLabel28;
		private System.Windows.Forms.Timer timerAcquisition;
		private ToolStripButton tsbZoomIn;
		private ToolStripButton tsbZoomOut;
		private ToolStripLabel lblRebinned;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripLabel toolStripLabel12;
		private ToolStripLabel lblReadOutRate;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripLabel toolStripLabel25;
		private ToolStripButton tsbONorOFF;
		private ToolStripLabel toolStripLabel26;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripLabel tslConnectionStatus;
		private ToolStripButton tsbOnlineorOffline;
		private ToolStripLabel toolStripLabel30;
		private ToolStripSeparator tsSeparatorRebin;
		private DockPanel dockPanel1;
		private ToolStripMenuItem rebinFormToolStripMenuItem;
		private System.Windows.Forms.Timer timerHVChannels;
		private ToolStripMenuItem tmicreateRegion;
		private ToolStripMenuItem acquisitionDialogToolStripMenuItem;
		private ToolStripMenuItem startAcquisitionToolStripMenuItem;
		private ToolStripMenuItem pauseSpectrumUpdateToolStripMenuItem;
		private ToolStripMenuItem calibrationSetupToolStripMenuItem;
		private ToolStripMenuItem calibraitonONOFFToolStripMenuItem;
		private ToolStripMenuItem logScaleONOFFToolStripMenuItem;
		private ToolStripMenuItem peakSearchToolStripMenuItem;
		private ToolStripMenuItem backgroundToolStripMenuItem;
		private ToolStripMenuItem simpleToolStripMenuItem;
		private ToolStripMenuItem advancedToolStripMenuItem;
		private ToolStripMenuItem configureToolStripMenuItem;
		private ToolStripMenuItem peakFittingToolStripMenuItem;
		private ToolStripMenuItem simplePeakFittingToolStripMenuItem;
		private ToolStripMenuItem advancedPeakFittingToolStripMenuItem;
		private ToolStripMenuItem configureToolStripMenuItem1;
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripMenuItem windowsToolStripMenuItem;
		private ToolStripMenuItem propertiesToolStripMenuItem;
		private ToolStripMenuItem spectrumListToolStripMenuItem;
		private ToolStripMenuItem histogramToolStripMenuItem;
		private ToolStripMenuItem hVChannelsToolStripMenuItem;
		private ToolStripMenuItem rOIEditorToolStripMenuItem;
		private ToolStripMenuItem cursorToolStripMenuItem;
		private ToolStripMenuItem zoomInToolStripMenuItem;
		private ToolStripMenuItem zoomOutToolStripMenuItem;
		private ToolStripMenuItem autoScaleToolStripMenuItem;
		private ToolStripMenuItem fullXRangeToolStripMenuItem;
		private ToolStripMenuItem restoreScaleToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem exportToolStripMenuItem;
		private ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.Timer timerSignalInspector;
		private ToolStripLabel toolStripLabel2;
		private ToolStripButton tsbSignalInspector;
		private ToolStripButton tsbSinglePlot;
		private ToolStripButton tsbStopAll;
		private ToolStripMenuItem stopAcquisitionToolStripMenuItem;
		private ToolStripMenuItem singlePlotUpdateToolStripMenuItem;
		private ToolStripLabel lblListModeEnabled;
		private ToolStripMenuItem tsmiADCCalibration;
		private ToolStripMenuItem runInformationToolStripMenuItem;
		private ToolStripMenuItem resetActiveSpectrumToolStripMenuItem;
		private ToolStripMenuItem resetAllSpectraToolStripMenuItem;
		private ToolStripButton tsbReconnectLast;

		/// <summary>
		/// Registered with Application.AddMessageFilter in the constructor, so it sees messages
		/// before they are dispatched to controls.
		/// </summary>
		private SpectroscopyMessageFilter msgFliter = new SpectroscopyMessageFilter();

		// id+name+version string to be put into registry
		public readonly string RegistryKeyPath = @"SOFTWARE\RENVOLOR\WelroNor";
		/// <summary>
		/// Names the value under RegistryKeyPath that holds a semicolon-separated list of user
		/// folders; the constructor appends UserPath when it is not yet listed.
		/// </summary>
		public readonly string RegistryKeyName = "ConfigDirs";

		#endregion

		public welroNorMain()
		{
			// Shown before InitializeComponent so it is visible while the rest of the constructor
			// runs.
			SplashScreenF = new SplashScreen(3000);
			SplashScreenF.Show();

			InitializeComponent();

			Application.AddMessageFilter(msgFliter);

			// The clone is replaced on the next line, so the thread ends up with the neutral
			// English culture. Number and date formatting then no longer follow the system locale.
			CultureInfo ci = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
			ci = CultureInfo.GetCultureInfo("en");
			Thread.CurrentThread.CurrentCulture = ci;
			// initialize path variables
			UserPath_VarName = "USERPROFILE";
			UserPath_Add = "AppData\\Local\\WelroNor\\";
			UserPath = Environment.GetEnvironmentVariable(UserPath_VarName);
			UserPath = Path.Combine(UserPath, UserPath_Add);

			BaseSettingsFilePath = Path.Combine(UserPath, SettingsFileName);
			DockStatusFilePath = Path.Combine(UserPath, DockStatusFileName);
			SplittersFilePath = Path.Combine(UserPath, SplittersFileName);
			ConnectionsFilePath = Path.Combine(UserPath, ConnectionsFileName);
			MC2VersionFilePath = Path.Combine(UserPath, MC2VersionFileName);
			ConfigurationDirPath = Path.Combine(UserPath, ConfigDirName);

			try
			{
				// create required dirs/files
				bool newMC2Version;
				// An existing user folder is kept only if MC2Version.txt exists and its first line
				// equals the running product version. Otherwise the whole folder is deleted,
				// including saved layouts, connections and config files, and it is rebuilt from
				// the defaults below.
				if (Directory.Exists(UserPath))
				{
					newMC2Version = !File.Exists(MC2VersionFilePath);

					if (!newMC2Version)
					{
						StreamReader reader = new StreamReader(MC2VersionFilePath);
						string version = reader.ReadLine();
						reader.Close();

						if (version.CompareTo(FileVersionInfo.ProductVersion) != 0)
						{
							newMC2Version = true;
						}
					}

					if (newMC2Version)
					{
						Directory.Delete(UserPath, true);
					}
				}

				// This runs after a possible delete, so a reset folder is recreated here.
				if (!Directory.Exists(UserPath))
				{
					Directory.CreateDirectory(UserPath);
				}
				if (!Directory.Exists(ConfigurationDirPath))
				{
					Directory.CreateDirectory(ConfigurationDirPath);
				}
				if (!File.Exists(BaseSettingsFilePath))
				{
					// The default files are looked up in the executable's folder, whatever the
					// current working directory.
					File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingsFileName), BaseSettingsFilePath);
				}
				// Same copy-when-missing rule as for the settings file.
				if (!File.Exists(DockStatusFilePath))
				{
					File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DockStatusFileName), DockStatusFilePath);
				}
				if (!File.Exists(SplittersFilePath))
				{
					File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SplittersFileName), SplittersFilePath);
				}

				// Written after the defaults are in place; on the next start its first line is
				// compared with the product version.
				if (!File.Exists(MC2VersionFilePath))
				{
					StreamWriter writer = new StreamWriter(MC2VersionFilePath);
					writer.WriteLine(FileVersionInfo.ProductVersion);
					writer.Close();
				}

				// Registry
				RegistryKey mainKey = Registry.LocalMachine.OpenSubKey(RegistryKeyPath, true);
				if (mainKey != null)
				{
					string val = (string)mainKey.GetValue(RegistryKeyName);
					char[] delimiterChars = { ';' };
					// RemoveEmptyEntries drops blanks left by stray separators. For example,
					// "a;;b;" gives [a, b], and joining with UserPath added writes
					// "a;b;<UserPath>".
					List<string> paths = new List<string>(val.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries));

					if (!paths.Contains(UserPath))
					{
						paths.Add(UserPath);
						val = string.Join(delimiterChars[0].ToString(), paths);
						mainKey.SetValue(RegistryKeyName, val, RegistryValueKind.String);
					}

					mainKey.Close();
				}
			}
			catch (Exception e)
			{
				// Any failure in this setup block ends the process at once, without running
				// finally blocks; the message and exception are passed to the system event log.
				Environment.FailFast(e.Message, e);
			}

			// Only reached when the setup above succeeded, because a failure there has already
			// ended the process.
			timerHVChannels.Start();

			try
			{
				// The document is loaded only to test that Connections.xml exists and is
				// well-formed XML. Its content is discarded, and any failure disables the
				// reconnect-last button.
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(ConnectionsFilePath);
			}
			catch (Exception)
			{
				SetReconnectLastEnabled(false);
			}
		}

		public void SetReconnectLastEnabled(bool enabled)
		{
			tsbReconnectLast.Enabled = enabled;
		}

		/// <summary>
		/// Builds a new document with an XML declaration and uses the node from
		/// connections.ToXmlNode as its root, then overwrites Connections.xml. LoadConnections
		/// reads it back by selecting the Connections element.
		/// </summary>
		public void SaveConnections(Connections connections)
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlNode header = xmlDoc.CreateXmlDeclaration("1.0", null, null);
			xmlDoc.AppendChild(header);
			XmlNode root = connections.ToXmlNode(xmlDoc);
			xmlDoc.AppendChild(root);
			xmlDoc.Save(ConnectionsFilePath);
		}

		public void SaveConnections()
		{
			// Snapshots every board in Histogram.boardParameters as one ConnectionParameters entry
			// and one Board entry, in the same order. Each entry is tagged Remote or Local from
			// the single current ConnectDevice instance, so all boards get the same instance type.
			List<Connections.ConnectionParameters> cps = new List<Connections.ConnectionParameters>();
			List<Connections.Board> brds = new List<Connections.Board>();
			for (int b = 0; b < Histogram.boardParameters.Count; b++)
			{
				Board board = Histogram.boardParameters[b];
				CAENDPP_ConnectionParams_t connP = board.connectionParams;
				Connections.InstanceType instType = (ConnectDevice.Instance.IsRemoteInstance) ? Connections.InstanceType.Remote : Connections.InstanceType.Local;
				cps.Add(new Connections.ConnectionParameters(connP, instType));
				List<Connections.Channel> chns = new List<Connections.Channel>();
				for (int c = 0; c < board.channels.Count; c++)
				{
					Channel ch = board.channels[c];
					// Only enabled channels are stored, keyed by their index c on the board.
					// Disabled channels are left out of the file rather than written as false.
					if (ch.enabled)
						chns.Add(new Connections.Channel(c, ch.enabled));
				}
				brds.Add(new Connections.Board(board.boardInfo.modelName, Convert.ToInt32(board.boardInfo.serialNumber), chns));
			}
			Connections connections = new Connections(cps, brds);
			SaveConnections(connections);
		}

		public Connections LoadConnections()
		{
			// Unlike the constructor's check, this does not catch load or parse errors; they reach
			// the caller. The XPath "//Connections" selects the first Connections element anywhere
			// in the document.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(ConnectionsFilePath);
			return Connections.FromXmlNode(xmlDoc.SelectSingleNode("//Connections"));
		}

		/// <summary>
		/// Reads the version resource of the executing assembly's file again on each access. The
		/// constructor's ProductVersion checks and the properties below all go through it.
		/// </summary>
		public static System.Diagnostics.FileVersionInfo FileVersionInfo
		{
			get
			{
				return System.Diagnostics.FileVersionInfo.GetVersionInfo(
					Assembly.GetExecutingAssembly().Location);
			}
		}
		public static string ProductVersion
		{ get { return FileVersionInfo.ProductVersion; } }
		public static string FileVersion
		{ get { return FileVersionInfo.FileVersion; } }
		public static string CompanyName
		{ get { return FileVersionInfo.CompanyName; } }
		public static string LegalCopyright
		{ get { return FileVersionInfo.LegalCopyright; } }
		public static string ProductName
		{ get { return FileVersionInfo.ProductName; } }
		/// <summary>
		/// Comes from the assembly manifest, which can differ from the ProductVersion and
		/// FileVersion resources of the file.
		/// </summary>
		public static string AssemblyVersion
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		/// <summary>
		/// ListModeEnabled becomes true as soon as one board has a nonzero listParameters.enabled,
		/// and the loop stops there. With no boards it stays false.
		/// </summary>
		public static void UpdateListModeEnabled()
		{
			// update list mode
			ListModeEnabled = false;

			foreach (Board b in Histogram.boardParameters)
			{
				if (b.listParameters.enabled != 0)
				{
					ListModeEnabled = true;
					break;
				}
			}
		}

		/// <summary>
		/// The family suffix goes before the extension of the settings file name. A null board
		/// gives "Settings_General.xml" and an X725 board gives "Settings_X725.xml", in the
		/// executable's folder.
		/// </summary>
		public string GetBoardLimitsFilePath(Board BRD)
		{
			// The text after the last dot is taken as the extension, so "Settings.xml" yields the
			// base "Settings" and the extension "xml"; the suffix is inserted between them.
			string confFilePath = SettingsFileName;
			string[] splitted = confFilePath.Split('.');
			string exten = splitted[splitted.Length - 1];
			string removeext = confFilePath.Remove(confFilePath.Length - exten.Length - 1);

			string suffix = "General";
			if (BRD != null)
				switch (BRD.boardInfo.family)
				{
					case CAENDPP_BoardFamilyCode_t.XX000:
						suffix = "Hexagon";
						break;

					case CAENDPP_BoardFamilyCode_t.XX725:
						suffix = "X725";
						break;

					case CAENDPP_BoardFamilyCode_t.XX730:
						suffix = "X730";
						break;

					case CAENDPP_BoardFamilyCode_t.XX770:
						// XX770 boards take their suffix from BoardFamilyName instead of a fixed
						// string.
						suffix = BRD.BoardFamilyName;
						break;

					case CAENDPP_BoardFamilyCode_t.XX7GS:
						suffix = "Gamma";
						break;

					case CAENDPP_BoardFamilyCode_t.XX782:
						suffix = "X782";
						break;

					default:
						suffix = "General";
						break;

				}

			confFilePath = removeext + "_" + suffix + "." + exten;
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, confFilePath);
		}

		/// <summary>
		/// A call with only a Board argument resolves to this overload, because C# prefers the
		/// candidate that needs no default arguments. It returns boardName plus ".cbs" with no
		/// directory, whereas the overload with filenameOnly builds the name from model name and
		/// serial number.
		/// </summary>
		public string GetDefaultSaveBoardSettingsFileName(Board BRD)
		{
			if (BRD == null)
				return null;

			string fn = BRD.boardName + "." + BoardSettingsExt;
			return fn;
		}

		/// <summary>
		/// For example, board name "B1" and channel 3 give "B1_ch3.n42", placed in the config files
		/// folder unless filenameOnly is true. CH must not be null, since its board is read first.
		/// </summary>
		public string GetDefaultSaveSpectrumFileName(Channel CH, bool filenameOnly = false)
		{
			Board BRD = CH.board;
			int chNo = CH.boardChNum;

			string fn = BRD.boardName + "_ch" + chNo + "." + DefaultSpectrumExt;
			if (!filenameOnly)
				fn = Path.Combine(ConfigurationDirPath, fn);

			return fn;
		}

		public string GetDefaultSaveSpectrumFileName(Board board, int channel, bool filenameOnly = false)
		{
			if (board == null)
				return null;

			// Returns null for a channel index at or past the board's channel count.
			if (channel >= board.channels.Count)
				return null;

			return GetDefaultSaveSpectrumFileName(board.channels[channel], filenameOnly);
		}

		public string GetDefaultSaveBoardSettingsFileName(BoardInfo brdInfo, bool filenameOnly = false)
		{
			if (brdInfo == null)
				return null;

			// Null characters are stripped from the model name; for example, model "M1\0\0" with
			// serial 42 gives "M1_42.cbs".
			string fn = brdInfo.modelName.Replace("\0", "") + "_" + brdInfo.serialNumber + "." + BoardSettingsExt;
			if (!filenameOnly)
				fn = Path.Combine(ConfigurationDirPath, fn);

			return fn;
		}

		public string GetDefaultSaveBoardSettingsFileName(Board board, bool filenameOnly = false)
		{
			if (board == null)
				return null;
			
			return GetDefaultSaveBoardSettingsFileName(board.boardInfo, filenameOnly);
		}

		/// <summary>
		/// With onFail false and curves of this board still online, a dialog asks what to do. Its
		/// choice arrives through Mc2Settings.deleteOrMakeOffline: -1 aborts, 0 deletes the board's
		/// spectra and 1 makes them offline.
		/// </summary>
		public void DisconnectBoard(int index, bool onFail = false)
		{
			if (!onFail)
			{
				if (CheckForOnlineCurves(index))
				{
					using (WarningOnDisconnecting winfo = new WarningOnDisconnecting())
					{
						winfo.ShowDialog();
					}

					// Returning here leaves the board connected and acquisition running.
					if (Mc2Settings.deleteOrMakeOffline == -1)
						return;

					if (Mc2Settings.deleteOrMakeOffline == 0)
						DeleteAllSpectrumsOfBoard(index, true);
					else if (Mc2Settings.deleteOrMakeOffline == 1)
						MakeOfflineAllSpectrumsOfBoard(index);
					
					// Reset so the next dialog starts from the abort value.
					Mc2Settings.deleteOrMakeOffline = -1;
				}
				// Called without a board index, so acquisition stops through the shared
				// connection.
				ConnectDevice.Instance.StopAcquisition();
			}
			else
			{
				// After a failed connection no dialog is shown, and the board's spectra are
				// deleted straight away.
				DeleteAllSpectrumsOfBoard(index, false);
			}

			RemoveHVChannels(index);

			// The slot is nulled rather than removed, so the indexes of the other boards in lcd
			// stay valid. The loop below checks whether any slot is still set.
			Mc2Settings.lcd[index] = null;

			bool boardIsConnected = false;
			for (int i = 0; i < Mc2Settings.lcd.Count; i++)
			{
				if (Mc2Settings.lcd[i] != null)
				{
					boardIsConnected = true;
					break;
				}
			}

			UpdateOnlineList();

			// With the last board gone, the lists are emptied, the signals are released and the
			// device connection is closed.
			if (!boardIsConnected)
			{
				Mc2Settings.lcd.Clear();
				Histogram.boardParameters.Clear();
				DeAllocateSignals();

				CloseConnection();
			}

			// These refreshes run in both cases, so the panels match the new board list.
			UpdateHVChannels();
			AcqLoad();
			SignalInspectorLoad();
			AcqStartStopSignals();
		}

		/// <summary>
		/// Instance is set to null after closing, so a second call skips the close. The standalone
		/// configuration cache is cleared even when there was no connection.
		/// </summary>
		public void CloseConnection()
		{
			if (ConnectDevice.Instance != null)
			{
				ConnectDevice.Instance.CloseConnection();
				ConnectDevice.Instance = null;
			}

			mStandaloneConfigGot.Clear();
		}

		/// <summary>
		/// X_multiplier is the old rebin factor divided by the new one. Going from factor 1 to 4
		/// gives 0.25, so a view of bins 100 to 2000 becomes 25 to 500 and a pointer at bin 800
		/// moves to 200.
		/// </summary>
		public void ApplySpectrumRebin(Spectrum spect, int rebinFactor)
		{
			// Disable zedgraph refreshing on property changes
			bool prevStatus = GetZedGraphPreventRefresh();
			SetZedGraphPreventRefresh(true);

			// Adjust properties for new rebin. XMin and XMax are scaled by the ratio
			// between the old and the new rebin factor

			// this solves the bug that caused the new bin after the change not to be the same as before
			// it is not just to change newMax, but the whole Xvalues array would have to be changed (since
			// in the .X field of a spectrum item there is stored the true X value)
			double X_multiplier = (double)spect.rebin.rebinFactor / (double)rebinFactor;

			// adjust max bin
			int newMax = (int)(GetXMaxBin() * X_multiplier);

			// adjust min bin
			int newMin = (int)(GetXMinBin() * X_multiplier);

			// The pointer is scaled from where it stands before the calibration is recalculated,
			// since that clamps it to the new bin count.
			int newBin = (int)(Histogram.GetPointerPosition() * X_multiplier);

			// adjust rebin factor
			spect.rebin.rebinFactor = rebinFactor;

			// The rescaled view is clamped to the spectrum's new bin range.
			if (newMax > spect.nbins)
			{
				newMax = spect.nbins;
			}
			if (newMin < 0)
			{
				newMin = 0;
			}

			// adjust calibration energies
			int numCalib = spect.energyCalibration.energies.Count;
			for (int i = 0; i < numCalib; i++)
			{
				// Calibration points hold bin positions in X, so they are scaled by the same
				// ratio. Mc2Settings.channel and count are then rebuilt as copies of the scaled
				// points.
				spect.energyCalibration.energies[i].X *= X_multiplier;
			}
			Mc2Settings.channel.Clear();
			Mc2Settings.count.Clear();
			for (int i = 0; i < numCalib; i++)
			{
				Mc2Settings.channel.Add(spect.energyCalibration.energies[i].X);
				Mc2Settings.count.Add(spect.energyCalibration.energies[i].Y);
			}

			// adjust statistics
			if (!spect.rebin.isRebinned)
			{
				// Update the maximum possible bin to view in case you are dealing with a
				// non rebinned Spectrum (if rebinned is true then use the default spectrumMaxChannel)
				int newSpectrumMaxChannel = (spect.spectrumList.Count / spect.rebin.rebinFactor) - 1;
				spect.spectrumMaxChannel = newSpectrumMaxChannel;
				spect.zg.AxisChange();
			}

			// Statistics are processed here before RecalcCalibration, and again after the pointer
			// is moved below.
			spect.Process();
			RecalcCalibration();

			// Autoscale Y Axis if the selected spectrum is running
			bool spectrumRunning = false;
			if (spect.channel != null)
				if (spect.channel.acqState)
					spectrumRunning = true;

			// handle step issue
			if (Mc2Settings.enableDisableCalibration)
			{
				// The major step is a fifth and the minor step a fiftieth of the label count; for
				// example, 1000 labels give 200 and 20.
				spect.gpane.XAxis.Scale.MajorStep = (spect.gpane.XAxis.Scale.TextLabels.Length / 5);
				spect.gpane.XAxis.Scale.MinorStep = (spect.gpane.XAxis.Scale.TextLabels.Length / 50);
			}

			Cursor.Current = Cursors.Default;

			// Set new min and max, depending on if rebin got increased or decreased
			if (X_multiplier > 1)
			{
				SetXMaxBin(newMax);
				SetXMinBin(newMin);
			}
			else
			{
				SetXMinBin(newMin);
				SetXMaxBin(newMax);
			}

			// Adjust axes according to rebin new values
			MainF.AdjustXaxisAfterRebin();

			MainF.AdjustYaxisAfterRebin(spectrumRunning);

			// Enable zedgraph refreshing on property changes
			// Refresh Zedgraph to show new values
			// Update pointer and spectrum statistics
			// (Zedgraph is refreshed here first to show new bin/channel Axis Labels after rebin)
			MainF.SetPointerAtBin(newBin);
			spect.Process();

			// Restores the caller's refresh state instead of forcing it off, so a caller that had
			// already suppressed refresh keeps it suppressed. A single refresh then shows all the
			// changes at once.
			SetZedGraphPreventRefresh(prevStatus);
			RefreshZedGraph();
		}

		/// <summary>
		/// Compares the saved persist string with each panel's full type name and returns the panel
		/// instance that already exists, marking its open flag. An unrecognized string returns
		/// null.
		/// </summary>
		private IDockContent GetContentFromPersistString(string persistString)
		{
			if (persistString == typeof(Histogram).ToString())
			{
				HistogramOpen = true;
				return MainF;
			}
			if (persistString == typeof(SpectrumProperties).ToString())
			{
				propertiesOpen = true;
				return PropF;
			}
			if (persistString == typeof(SpectraList).ToString())
			{
				spectraListOpen = true;
				return SpecListF;
			}
			if (persistString == typeof(CursorPosition).ToString())
			{
				CursorFormOpen = true;
				return CursorPosF;
			}
			if (persistString == typeof(HVChannels).ToString())
			{
				HVChannelsOpen = true;
				return HVChannelsF;
			}
			if (persistString == typeof(ROIEditor).ToString())
			{
				ROIEditorOpen = true;
				return ROIE;
			}
			if (persistString == typeof(AcquisitionSetup).ToString())
			{
				acquisitionFormOpen = true;
				return AcqSetupF;
			}
			if (persistString == typeof(RunInformationForm).ToString())
			{
				runInfoOpen = true;
				return RunInfoF;
			}
			return null;
		}

		/// <summary>
		/// Element loading is left to LoadElements and runs on Load, after the constructor's path
		/// and file setup has finished.
		/// </summary>
		private void welroNorMain_Load(object sender, EventArgs e)
		{
			LoadElements();
		}
	}
}
