/*
 * Exercises the program's configuration paths end to end: saved connections round-trip through
 * XML, connection panels accept only well-formed fields, board (.cbs) and channel (.ccs) files are
 * loaded and applied, list-mode and generic-write settings reach the board, and the spectra list
 * hides, renames and deletes spectra. Several tests follow one pattern: set a value, write or
 * apply it, overwrite it in memory with a different value, then read the board's configuration
 * back with ConnectDevice.Instance.GetConfig, so that the asserted value can only have come
 * through the path under test. Forms, controls and event handlers are reached by their names given
 * as strings, and every test goes through the one ui field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using welroNor.Util;
using Xunit;

namespace welroNor.Tests
{
    /// <summary>Saved connections, connection panels, board and channel files, list mode and the spectra list.</summary>
    public class ConfigurationTests
    {
        private readonly Ui ui = Ui.Instance;

        [Fact]
        public void ConnectionsSurviveTheirXml()
        {
            // LinkNum 3 and ConetNode 2 are distinct, so a swap of the two fields in the XML would
            // fail the asserts below; ETHAddress is given 256 bytes before the address text is
            // copied into it.
            CAENDPP_ConnectionParams_t eth = new CAENDPP_ConnectionParams_t { LinkType = CAENDPP_ConnectionType.CAENDPP_ETH, LinkNum = 3, ConetNode = 2, VMEBaseAddress = 0x3210, ETHAddress = new byte[256] };
            General.CharArrayToByteArray("127.0.0.1".ToCharArray(), ref eth.ETHAddress);
            Connections saved = new Connections(
                new List<Connections.ConnectionParameters> { new Connections.ConnectionParameters(eth, Connections.InstanceType.Remote) },
                new List<Connections.Board> { new Connections.Board("DT5780", 1000, new List<Connections.Channel> { new Connections.Channel(0, true), new Connections.Channel(1, false) }) });
            XmlDocument doc = new XmlDocument();
            // The saved node becomes the document element, which is the node FromXmlNode reads
            // back.
            doc.AppendChild(saved.ToXmlNode(doc));

            Connections back = Connections.FromXmlNode(doc.DocumentElement);
            Connections.ConnectionParameters cp = back.connectionParameters.Single();
            Assert.Equal(CAENDPP_ConnectionType.CAENDPP_ETH, cp.connectionParameters.LinkType);
            Assert.Equal(3, cp.connectionParameters.LinkNum);
            Assert.Equal(2, cp.connectionParameters.ConetNode);
            Assert.Equal(0x3210u, cp.connectionParameters.VMEBaseAddress);
            Assert.Equal("127.0.0.1", General.ByteArrayToString(cp.connectionParameters.ETHAddress));
            Assert.Equal(Connections.InstanceType.Remote, cp.instanceType);
            Connections.Board b = back.boards.Single();
            Assert.Equal("DT5780", b.model);
            Assert.Equal(1000, b.serial);
            // Each channel is flattened to its index followed by its enabled flag, so the channels
            // {0, true} and {1, false} give "0True" and "1False", and their order and both flags
            // are checked in one assert.
            Assert.Equal(new[] { "0True", "1False" }, b.channels.Select(c => c.index + "" + c.enabled));
        }

        [Fact]
        public void ConnectionPanelsAreValidOnlyWithWellFormedFields()
        {
            ui.Run(() =>
            {
                CAENConnectionPanelDefault usb = new CAENConnectionPanelDefault(CAENDPP_ConnectionType.CAENDPP_USB);
                // The text boxes are taken in control order; the asserts show the first is read as
                // LinkNum, the second as ConetNode and the third as the VME base address.
                TextBox[] fields = usb.Controls.OfType<TextBox>().ToArray();
                fields[0].Text = "2"; fields[1].Text = "1"; fields[2].Text = "32100000";
                Assert.True(usb.ConnectionParametersValid);
                CAENDPP_ConnectionParams_t cp = usb.GetConnectionParameters();
                Assert.Equal(CAENDPP_ConnectionType.CAENDPP_USB, cp.LinkType);
                Assert.Equal(2, cp.LinkNum);
                Assert.Equal(1, cp.ConetNode);
                // The third field is read as hexadecimal without a prefix: "32100000" gives
                // 0x32100000. An empty field and "0x1G" each make the panel invalid.
                Assert.Equal(0x32100000u, cp.VMEBaseAddress);
                fields[2].Text = "";
                Assert.False(usb.ConnectionParametersValid);
                fields[2].Text = "0x1G";
                Assert.False(usb.ConnectionParametersValid);

                SingleTextValueConnectionPanel eth = new SingleTextValueConnectionPanel(CAENDPP_ConnectionType.CAENDPP_ETH);
                TextBox address = eth.Controls.OfType<TextBox>().Single();
                // Refused addresses: an empty string, one with three octets, a host name and one
                // with an octet over 255. Each of them is passed as the assert message, so a
                // failure names the address.
                foreach (string bad in new[] { "", "127.0.0", "localhost", "300.1.1.1" })
                {
                    address.Text = bad;
                    Assert.False(eth.ConnectionParametersValid, bad);
                }
                address.Text = "127.0.0.1";
                Assert.True(eth.ConnectionParametersValid);
                Assert.Equal("127.0.0.1", General.ByteArrayToString(eth.GetConnectionParameters().ETHAddress));

                SingleTextValueConnectionPanel serial = new SingleTextValueConnectionPanel(CAENDPP_ConnectionType.CAENDPP_Serial);
                TextBox link = serial.Controls.OfType<TextBox>().Single();
                // A negative link number makes the serial panel invalid; 4 is then carried through
                // to LinkNum.
                link.Text = "-1";
                Assert.False(serial.ConnectionParametersValid);
                link.Text = "4";
                Assert.Equal(4, serial.GetConnectionParameters().LinkNum);
            });
        }

        [Fact]
        public void ABoardFileRoundTripsTheRecordLength()
        {
            ui.Online();
            Board board = ui.Active.channel.board;
            string cbs = Files.Path("board.cbs");
            // The file is written with a record length of 2500, and the board is then set to 5000,
            // so only the load and apply below can bring 2500 back.
            ui.Run(() => { board.waveformParameters.recordLength = 2500; General.WriteCBS(cbs, board); board.waveformParameters.recordLength = 5000; });
            ui.Run(() => ui.Main.OpenAcquisitionSetup());
            AcquisitionSetup setup = ui.Run(() => Ui.Field<AcquisitionSetup>(ui.Main, "AcqSetupF"));
            // LoadCBS is given the file and a one-item list that pairs the board's name with the
            // board to load into; the text it reports must say Successfully loaded.
            Assert.Contains("Successfully loaded", ui.Answer(() => setup.LoadCBS(cbs, new List<ComboboxItem> { new ComboboxItem { Text = board.boardName, Value = board } })));
            ui.Run(() =>
            {
                // Apply is clicked before the form closes, and the assert below reads the record
                // length straight from the board object.
                Ui.Click(setup, "btnApply");
                setup.Close();
            });
            Assert.Equal(2500, board.waveformParameters.recordLength);
        }

        [Fact]
        public void AChannelFileAndTheFamilyDefaultsReachTheBoard()
        {
            ui.Online();
            Channel ch = ui.Active.channel;
            string ccs = Files.Path("channel.ccs");
            ui.Run(() => ui.Main.OpenAcquisitionSetup());
            AcquisitionSetup setup = ui.Run(() => Ui.Field<AcquisitionSetup>(ui.Main, "AcqSetupF"));
            // A threshold of 777 is written to the channel file and then overwritten with 100 in
            // memory, so reading 777 after GetConfig proves it came through LoadCCS.
            ui.Run(() => { ch.dppParameters.thr = 777; setup.WriteCCS(ccs, ch); ch.dppParameters.thr = 100; setup.Close(); });
            int boardId = ui.Run(() => Histogram.boardParameters.IndexOf(ch.board));
            // LoadCCS takes the board's index in Histogram.boardParameters and the channel's
            // number on that board, and returns 0 on success.
            Assert.Equal(0, ui.Run(() => ui.Main.LoadCCS(ccs, boardId, ch.boardChNum)));
            ui.Run(() => ConnectDevice.Instance.GetConfig(ch.board));
            Assert.Equal(777, ui.Run(() => ch.dppParameters.thr));

            // Reset takes the checked channel back to its family's default file, with no file dialog.
            ui.Run(() => ui.Main.OpenAcquisitionSetup());
            setup = ui.Run(() => Ui.Field<AcquisitionSetup>(ui.Main, "AcqSetupF"));
            ui.WithDialog(() => Ui.Call(setup, "btnResetChannels_Click", null, EventArgs.Empty), import =>
                Assert.Contains("Successfully loaded", ui.Answer(() =>
                {
                    CheckedListBox channels = Ui.Field<CheckedListBox>(import, "clbChannelLoad");
                    for (int i = 0; i < channels.Items.Count; i++)
                        channels.SetItemChecked(i, ((ComboboxItem)channels.Items[i]).Value == ch);
                    Ui.Click(import, "btnChannelLoad");
                })));
            ui.Run(() => { setup.Close(); ConnectDevice.Instance.GetConfig(ch.board); });
            // 8192 differs from both the 777 loaded above and the 100 set in memory, so this
            // proves the reset replaced the channel's settings on the board.
            Assert.Equal(8192, ui.Run(() => ch.dppParameters.thr));
        }

        [Fact]
        public void ListModeSettingsReachTheBoard()
        {
            ui.Online();
            Board board = ui.Active.channel.board;
            ui.Run(() => ui.Main.OpenAcquisitionSetup());
            AcquisitionSetup setup = ui.Run(() => Ui.Field<AcquisitionSetup>(ui.Main, "AcqSetupF"));
            ui.Run(() =>
            {
                // Checking the list-mode group turns list mode on; the directory name only has to
                // begin the board's fileName, which may carry more after it.
                Ui.Field<GroupBoxEnableable>(setup, "gbxListModeControls").Checked = true;
                Ui.Field<TextBox>(setup, "tbxDirectory").Text = "events";
                Ui.Click(setup, "btnApply");
                setup.Close();
            });
            ui.Run(() => ConnectDevice.Instance.GetConfig(board));
            // The board's enabled flag is cast to int, and 1 means list mode is on.
            Assert.Equal(1, ui.Run(() => (int)board.listParameters.enabled));
            Assert.StartsWith("events", ui.Run(() => board.listParameters.fileName));
        }

        [Fact]
        public void TheSpectraListHidesAndDeletesASpectrum()
        {
            ui.Clear();
            ui.Open(Files.N42("a.n42"));
            ui.Open(Files.N42("b.n42"));
            SpectraList list = Ui.Field<SpectraList>(ui.Main, "SpecListF");
            int visible = ui.Run(() => Ui.Field<DataGridViewColumn>(list, "VisibleColumn").Index);
            int delete = ui.Run(() => Ui.Field<DataGridViewColumn>(list, "DeleteColumn").Index);
            // The row of the spectrum that is not the active one.
            Spectrum first = ui.Run(() => Histogram.spectrumObjects[0]);
            // The row is found by the spectrum object held in its name cell, not by its position,
            // so the test does not depend on the order of the rows.
            int row = ui.Run(() => Ui.Field<CustomSelectionDataGridView>(list, "dgvSpectraList").Rows.Cast<DataGridViewRow>()
                .First(r => ((DataGridViewSpectrumNameCell)r.Cells[Ui.Field<DataGridViewColumn>(list, "SpectrumNameColumn").Index]).Value == first).Index);
            // Right after the add, the added spectrum's row alone is highlighted, so this row's eye hides it.
            ui.Run(() => Ui.Call(list, "SpectListCellClick", null, new DataGridViewCellEventArgs(visible, row)));
            Assert.False(first.visible);

            // An emptied name (Mono leaves "" in the cell) is refused and the row shows the name again.
            int name = ui.Run(() => Ui.Field<DataGridViewColumn>(list, "SpectrumNameColumn").Index);
            DataGridViewCell cell = ui.Run(() => Ui.Field<CustomSelectionDataGridView>(list, "dgvSpectraList").Rows[row].Cells[name]);
            Assert.Contains("Invalid name", ui.Answer(() =>
            {
                cell.Value = "";
                Ui.Call(list, "dgvSpectraList_CellEndEdit", null, new DataGridViewCellEventArgs(name, row));
            }));
            // Test1 is the name the spectrum had before the edit; the refused empty edit leaves
            // that name on both the spectrum and the cell.
            Assert.Equal("Test1", first.spectrumName);
            Assert.Equal("Test1", ui.Run(() => cell.Value));

            // The delete asks for confirmation, which is answered Yes. Afterwards exactly one
            // spectrum is left, and it is not the deleted one.
            Assert.Contains("delete spectrum", ui.Answer(() => Ui.Call(list, "SpectListCellClick", null, new DataGridViewCellEventArgs(delete, row)), DialogResult.Yes));
            Assert.Equal(1, ui.Run(() => Histogram.spectrumObjects.Count));
            Assert.DoesNotContain(first, ui.Run(() => Histogram.spectrumObjects.ToList()));
        }

        [Fact]
        public void DeletingARowThatIsNotActiveLeavesThePanelsOnTheActiveSpectrum()
        {
            ui.Clear();
            // Three spectra are opened, so the row deleted below (row 0) and the row made active
            // (row 1) are different rows.
            foreach (string file in new[] { "a.n42", "b.n42", "c.n42" })
                ui.Open(Files.N42(file));
            SpectraList list = Ui.Field<SpectraList>(ui.Main, "SpecListF");
            CustomSelectionDataGridView grid = Ui.Field<CustomSelectionDataGridView>(list, "dgvSpectraList");
            int name = ui.Run(() => Ui.Field<DataGridViewColumn>(list, "SpectrumNameColumn").Index);
            int delete = ui.Run(() => Ui.Field<DataGridViewColumn>(list, "DeleteColumn").Index);
            int visible = ui.Run(() => Ui.Field<DataGridViewColumn>(list, "VisibleColumn").Index);
            // The mouse as a user presses it: the middle row is made active, then the first row's delete button.
            Func<int, int, MouseEventArgs> at = (column, row) =>
            {
                System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(column, row, false);
                // Each event lands in the centre of the cell's display rectangle, so the grid's
                // own hit testing picks the cell; a cell at X 100 and 40 wide gives X 120.
                return new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            };
            // Pressing and releasing on the middle row's name cell makes b.n42 the active
            // spectrum, as the next assert checks.
            ui.Run(() => { Ui.Call(grid, "OnMouseDown", at(name, 1)); Ui.Call(grid, "OnMouseUp", at(name, 1)); });
            Assert.EndsWith("b.n42", ui.Active.fileName);
            // The click's own work may wait for the mouse-down to end, so it is let run before the answer counts.
            ui.Answer(() => { Ui.Call(grid, "OnMouseDown", at(delete, 0)); Ui.Call(grid, "OnMouseUp", at(delete, 0)); Application.DoEvents(); }, DialogResult.Yes);

            Spectrum active = ui.Active;
            Assert.Equal(2, ui.Run(() => Histogram.spectrumObjects.Count));
            // Exactly one row stays selected, and its name cell holds the spectrum that was active
            // before the delete.
            Assert.Same(active, ui.Run(() => ((DataGridViewSpectrumNameCell)grid.SelectedRows.Cast<DataGridViewRow>().Single().Cells[name]).Value));
            ListView props = Ui.Field<ListView>(Ui.Field<SpectrumProperties>(ui.Main, "PropF"), "lvSpectrum");
            // The properties panel's first item shows that spectrum's file name in its second
            // column.
            Assert.Equal(active.fileName, ui.Run(() => props.Items[0].SubItems[1].Text));
            // The other row's eye works again.
            Assert.Equal(1, ui.Run(() => grid.Rows.Cast<DataGridViewRow>().Count(r => ((DataGridViewImageCheckButtonCell)r.Cells[visible]).Enabled)));
        }

        [Fact]
        public void GenericWritesReachTheBoardAndABadValueIsRefused()
        {
            ui.Online();
            Board board = ui.Active.channel.board;
            ui.Run(() => ui.Main.OpenAcquisitionSetup());
            AcquisitionSetup setup = ui.Run(() => Ui.Field<AcquisitionSetup>(ui.Main, "AcqSetupF"));
            // The first address, 80G0, contains a G, which is not a hexadecimal digit; the message
            // raised when it is added must mention Adding Generic Writes.
            Assert.Contains("Adding Generic Writes", ui.Answer(() =>
            {
                // The writes' tab is shown, as a user has it, so its grid raises its selection events.
                Ui.Field<TabControl>(setup, "tabControlAcquisition").SelectedTab = Ui.Field<TabPage>(setup, "tabPageBoard");
                Ui.Field<TabControl>(setup, "tctlBoardSettings").SelectedTab = Ui.Field<TabPage>(setup, "tabPageGenericWrites");
                Ui.Field<CheckBox>(setup, "chkEnableGenericWrites").Checked = true;
                Ui.Field<TextBox>(setup, "txtGWAddress").Text = "80G0";
                Ui.Field<TextBox>(setup, "txtGWData").Text = "1";
                Ui.Field<TextBox>(setup, "txtGWMask").Text = "FF";
                Ui.Call(setup, "GWAddClicked", null, EventArgs.Empty);
            }));
            ui.Run(() =>
            {
                // Once the address is corrected to 8080, the same add handler is called again, and
                // Apply then sends the writes to the board.
                Ui.Field<TextBox>(setup, "txtGWAddress").Text = "8080";
                Ui.Call(setup, "GWAddClicked", null, EventArgs.Empty);
                Ui.Click(setup, "btnApply");
                setup.Close();
            });
            ui.Run(() => ConnectDevice.Instance.GetConfig(board));
            Assert.True(ui.Run(() => board.gwParameters.Enabled));
            Assert.True(ui.Run(() => board.gwParameters.ContainsAddress(0x8080)));
            // 0x80 must be absent, which checks that no part of the refused entry, such as its
            // leading 80, was added.
            Assert.False(ui.Run(() => board.gwParameters.ContainsAddress(0x80)));
        }
    }
}
