/*
 * These tests open the IO setup form modelessly on a fresh installation and press its buttons by
 * their localized English text. Each modal dialog a button opens is answered by a Dialogs timer,
 * which must be set up in a using block before the click that opens it. The tests then check the
 * installation's port lists, written as "port:function:index:timeout" strings, and the items in
 * the form's list views. One test changes the language and the firmware setting, and it restores
 * both in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HybridFoamaticUserInterface;
using Xunit;

namespace Tests
{
    /// <summary>The IO setup as the program opens it: add, change and delete signals, names, connection board.</summary>
    public class IOSetupTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts in English even after
        /// another test switches the language.
        /// </summary>
        public IOSetupTests()
        {
            Dialogs.English();
        }

        /// <summary>
        /// Each call gives a new installation, so no test sees ports changed by another test.
        /// </summary>
        private static InstallationParam Installation()
        {
            // As the wizard leaves it: a main station with two products, the demo zone valve of area 1 on port 14.
            return new InstallationParam(true) { MachineType = 1, NoOfProducts = 2 };
        }

        /// <summary>
        /// Walks the tree depth first and yields each control before its children, so buttons and
        /// lists inside nested panels are found.
        /// </summary>
        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// Single fails the test if no visible button has this text, or if more than one does.
        /// PerformClick runs the handler synchronously, so any dialog it opens must already have an
        /// answer waiting.
        /// </summary>
        private static void Click(Control root, string text)
        {
            All(root).OfType<Button>().Single(b => b.Visible && b.Text == text).PerformClick();
        }

        private static void RaiseClick(Control control)
        {
            // Calls the protected OnClick through reflection, because ListView and Label have no
            // PerformClick; this raises their Click event as a mouse click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void ClickItem(IOsetup io, string text)
        {
            // Finds the one list holding an item with this text; Single fails if two lists hold
            // it.
            ListView list = All(io).OfType<ListView>().Single(l => l.Items.Cast<ListViewItem>().Any(i => i.Text == text));
            // Selects the item and then raises the list's Click, which is how these tests reach
            // the ChangeData port editor.
            list.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
            RaiseClick(list);
        }

        /// <summary>The active ports of a list as "port:function:index:timeout".</summary>
        private static IEnumerable<string> Ports(List<IOPortItem> ports)
        {
            // A port's position n in the list is its port number, and inactive ports give null and
            // are dropped. For example, an active port at position 14 with function 7, index 1 and
            // timeout 0 gives "14:7:1:0".
            return ports.Select((p, n) => p.portActive ? n + ":" + p.portFunction + ":" + p.portIndex + ":" + p.portTimeOut : null).Where(s => s != null);
        }

        private static IOsetup Open(InstallationParam installation)
        {
            // Show rather than ShowDialog, so the test thread keeps running and can press the
            // form's buttons.
            IOsetup io = new IOsetup(installation, new Point(640, 400));
            io.Show();
            return io;
        }

        [Fact]
        public void EachPickerAddsItsSignalOnAFreePort()
        {
            InstallationParam inst = Installation();
            using (IOsetup io = Open(inst))
            {
                // Zone valve: the area is chosen, the first port above the reserved ones (2 products + 3) is taken.
                using (Dialogs.Answer<AreaSelect>(f => { f.cboIndex.SelectedIndex = 2; Click(f, Lang.rm.GetString("OK")); }))
                    Click(io, Lang.rm.GetString("IOAddZoneValve"));
                // Output signal: picked in the function picker.
                using (Dialogs.Answer<In_OutputForm>(f => All(f).OfType<IOcfgButton>().Single(b => b.btnFunction == 11).PerformClick()))
                    Click(io, Lang.rm.GetString("IOAddOutputSignal"));
                // Input with a program bit mask: the picker, then the programs it holds for.
                using (Dialogs.Answer<In_OutputForm>(f => All(f).OfType<IOcfgButton>().Single(b => b.btnFunction == 2).PerformClick()))
                using (Dialogs.Answer<AreaSelect>(f => { All(f).OfType<CheckBox>().Single(c => c.Name == "1").Checked = true; Click(f, Lang.rm.GetString("OK")); }))
                    Click(io, Lang.rm.GetString("IOAddInputSignal"));
                // The picker's × adds nothing.
                using (Dialogs.Answer<In_OutputForm>(f => RaiseClick(All(f).OfType<Label>().Single(l => l.Text == "×"))))
                    Click(io, Lang.rm.GetString("IOAddOutputSignal"));

                // Picker position 2 gave area index 3 on port 5, the output function 11 went to
                // port 6, and port 14 keeps the demo valve. The × answer added no fourth port.
                Assert.Equal(new[] { "5:7:3:0", "6:11:0:0", "14:7:1:0" }, Ports(inst.OutputLst));
                // Function 2 on input port 4 with index 1, from the check box named "1".
                Assert.Equal(new[] { "4:2:1:0" }, Ports(inst.InputLst));
                // AreaName[2] is the name of area 3, the area chosen at position 2.
                Assert.Contains(All(io).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()), i => i.Text == inst.AreaName[2]);
                // Each item shows its function's icon.
                Assert.DoesNotContain(All(io).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()), i => i.ImageIndex < 0);
            }
        }

        [Fact]
        public void Plc11000CheckReportsAnUnsupportedFunctionOnTheLastOutputToo()
        {
            // The function-15 port is last in the list, so the result shows whether
            // verifyOutputs_11 checks the final element. The expected text is the quoted _ErrorINV
            // name followed by a newline.
            List<IOPortItem> outputs = new List<IOPortItem> { new IOPortItem(), new IOPortItem(15) };
            Assert.Equal("\"" + Lang.rm.GetString("_ErrorINV") + "\"" + Environment.NewLine, new VersionControl().verifyOutputs_11(11000, outputs));
        }

        [Fact]
        public void ZoneValvePickerOffersTheFirmwaresAreasInDanishToo()
        {
            // The firmware index is a saved user setting, so it is kept here and restored in
            // finally together with the language.
            int firmware = HybridFoamaticUserInterface.Properties.Settings.Default.PlcFirmwareIdx;
            List<int> offered = new List<int>();
            try
            {
                // Language 1 is set for both IOsetup forms opened below.
                Lang.changeLanguage(1);
                // Firmware 10xxx (index 0) has 20 areas, 11xxx has 32.
                foreach (int idx in new[] { 0, 1 })
                {
                    HybridFoamaticUserInterface.Properties.Settings.Default.PlcFirmwareIdx = idx;
                    // Cancel adds no port; only the number of areas the picker offers is recorded.
                    using (IOsetup io = Open(Installation()))
                    using (Dialogs.Answer<AreaSelect>(f => { offered.Add(f.cboIndex.Items.Count); Click(f, Lang.rm.GetString("Cancel")); }))
                        Click(io, Lang.rm.GetString("IOAddZoneValve"));
                }
            }
            finally
            {
                HybridFoamaticUserInterface.Properties.Settings.Default.PlcFirmwareIdx = firmware;
                Dialogs.English();
            }
            // The check runs after the setting and language are restored, so a failure here leaves
            // neither changed.
            Assert.Equal(new[] { 20, 32 }, offered);
        }

        [Fact]
        public void PortEditorChangesAnAreaATimeoutAndDeletesAPort()
        {
            InstallationParam inst = Installation();
            // A pause input with timeout 600 shows as 10 in the editor, and setting 15 stores 900,
            // so the timeout is kept in seconds and edited in minutes (15 × 60 = 900).
            inst.InputLst[4] = new IOPortItem(6, 1, 600);
            inst.OutputLst[5] = new IOPortItem(11);
            List<int> shown = new List<int>();
            using (IOsetup io = Open(inst))
            {
                // Both answers are live at once, and each timer waits for its own form type.
                // ChangeData is answered first, then the AreaSelect that its Change button opens.
                using (Dialogs.Answer<ChangeData>(f => Click(f, Lang.rm.GetString("Change") + " " + Lang.rm.GetString("Area"))))
                using (Dialogs.Answer<AreaSelect>(f => { shown.Add(f.cboIndex.SelectedIndex); f.cboIndex.SelectedIndex = 4; Click(f, Lang.rm.GetString("OK")); }))
                    ClickItem(io, inst.AreaName[0]);
                using (Dialogs.Answer<ChangeData>(f => Click(f, Lang.rm.GetString("Change") + " " + Lang.rm.GetString("TimeOut"))))
                using (Dialogs.Answer<AreaSelect>(f => { shown.Add((int)f.numTimeOut.Value); f.numTimeOut.Value = 15; Click(f, Lang.rm.GetString("OK")); }))
                    ClickItem(io, Lang.rm.GetString("_Pause"));
                // Delete on the error output (function 11 on port 5) removes that port.
                using (Dialogs.Answer<ChangeData>(f => Click(f, Lang.rm.GetString("Delete"))))
                    ClickItem(io, Lang.rm.GetString("_Error"));
                // Cancel leaves the port as it is.
                using (Dialogs.Answer<ChangeData>(f => Click(f, Lang.rm.GetString("Cancel"))))
                    ClickItem(io, inst.AreaName[4]);

                // The editors start at the port's area (position 0 = area 1) and timeout (10 minutes).
                Assert.Equal(new[] { 0, 10 }, shown);
                // The zone valve now opens area 5, the pause input waits 15 minutes, the error output is gone.
                Assert.Equal(new[] { "14:7:5:0" }, Ports(inst.OutputLst));
                // The pause input keeps function 6 and index 1; only its timeout changed from 600
                // to 900.
                Assert.Equal(new[] { "4:6:1:900" }, Ports(inst.InputLst));
                Assert.DoesNotContain(All(io).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()), i => i.Text == Lang.rm.GetString("_Error"));
            }
        }

        [Fact]
        public void AreaNamesAreEditedAndAnEmptyNameIsRefused()
        {
            InstallationParam inst = Installation();
            // third keeps area 3's name, to show that a name the test does not touch stays as it
            // was.
            string message = null, third = inst.AreaName[2];
            int boxCount = 0;
            bool stayedOpen = false;
            using (IOsetup io = Open(inst))
            {
                using (Dialogs.Answer<AreaProductName>(f =>
                {
                    TextBox[] boxes = All(f).OfType<TextBox>().ToArray();
                    boxCount = boxes.Length;
                    boxes[0].Text = "Hall";
                    // An empty second name makes OK open a warning box. It is answered from inside
                    // this answer, because the box opens while the editor is still modal.
                    boxes[1].Text = "";
                    using (Dialogs.CloseMessageBox(t => message = t))
                        Click(f, Lang.rm.GetString("OK"));
                    // Read after the warning box closed; the editor should still be visible.
                    stayedOpen = f.Visible;
                    boxes[1].Text = "Yard";
                    Click(f, Lang.rm.GetString("OK"));
                }))
                    Click(io, Lang.rm.GetString("IOAreaNames"));
                // Cancel returns nothing changed.
                using (Dialogs.Answer<AreaProductName>(f => { All(f).OfType<TextBox>().First().Text = "Other"; Click(f, Lang.rm.GetString("Cancel")); }))
                    Click(io, Lang.rm.GetString("IOAreaNames"));

                // The editor shows one text box per area.
                Assert.Equal(Declarations.AreaNo, boxCount);
                // The empty name was refused with a warning and the editor stayed open.
                Assert.NotNull(message);
                Assert.True(stayedOpen);
                // Only the two names confirmed with OK are kept; the cancelled "Other" changed
                // nothing.
                Assert.Equal(new[] { "Hall", "Yard", third }, inst.AreaName.Take(3));
                Assert.Contains(All(io).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()), i => i.Text == "Hall");
            }
        }

        [Fact]
        public void MasterConnectionBoardListsTheFunctionsWithTheirNames()
        {
            InstallationParam inst = Installation();
            // Output 5 with function 6 and index 2 should show product 2's name, ProductName[1],
            // so indexes count from 1.
            inst.OutputLst[5] = new IOPortItem(6, 2);
            inst.OutputLst[6] = new IOPortItem(12, 1);
            inst.InputLst[4] = new IOPortItem(1, 3);
            inst.InputLst[5] = new IOPortItem(2, 1);
            // Each row is the item's port text and its first subitem, for example "O-05" followed
            // by the function name and the name it points to.
            string[] rows = null;
            using (IOsetup io = Open(inst))
            using (Dialogs.Answer<Connections>(f =>
            {
                rows = All(f).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
                // Setting DialogResult on a modal form closes it, which lets the click that opened
                // it return.
                f.DialogResult = DialogResult.Cancel;
            }))
                Click(io, Lang.rm.GetString("IOShowIOMaster"));

            // Output 6 has index 1, so it names the first wash program.
            string program = inst.WashPrograms[0].ProgramName;
            Assert.Contains("O-05 " + Lang.rm.GetString("_ProductValve") + " " + inst.ProductName[1], rows);
            Assert.Contains("O-06 " + Lang.rm.GetString("_ExternalRelease") + " " + program, rows);
            Assert.Contains("O-14 " + Lang.rm.GetString("_AreaValve") + " " + inst.AreaName[0], rows);
            Assert.Contains("I-04 " + Lang.rm.GetString("_ExternalActivation") + " " + inst.AreaName[2], rows);
            // A release-program input shows its index, here 1, rather than a program name.
            Assert.Contains("I-05 " + Lang.rm.GetString("_ReleaseProgram") + " 1", rows);
        }
    }
}
