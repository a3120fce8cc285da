/*
 * Drives the NewFoamatic wizard through its forms. Shown, Button and Click find and press the
 * visible styled button whose text is the active language's string for a resource key, while
 * Dialogs answers the file dialogs and message boxes it opens. Sample builds a setup with values
 * away from their defaults in names, ports, activities and programs, and Describe flattens a setup
 * into text so two setups compare with one equality. The tests build a new unit, save and load a
 * file, cancel a program edit, refuse a file, and send and read through a PLC server on this
 * machine. Changed settings are put back in finally blocks.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HybridFoamaticUserInterface;
using PlcStandIn;
using Xunit;
using Settings = HybridFoamaticUserInterface.Properties.Settings;

namespace Tests
{
    public class NewFoamaticTests
    {
        /// <summary>
        /// Returns the same wizard after showing it, so one using statement both shows and disposes
        /// it.
        /// </summary>
        private static NewFoamatic Shown(NewFoamatic wizard)
        {
            wizard.Show();
            return wizard;
        }

        private static FlatStyleButton Button(Form form, string key)
        {
            // The match is on localized text, so keys work in any active language. Hidden buttons
            // are skipped, null comes back when none matches, and two visible matches throw.
            return form.Controls.OfType<FlatStyleButton>().SingleOrDefault(b => b.Visible && b.Text == Lang.rm.GetString(key));
        }

        private static void Click(Form form, string key)
        {
            // When Button finds no visible match this throws NullReferenceException, which fails
            // the test at the missing step.
            Button(form, key).PerformClick();
        }

        /// <summary>Answers the next file dialog (a form under Mono) with the path, then hands the next message box's text to message.</summary>
        private static Dialogs AnswerFile(string path, Action<string> message = null)
        {
            return Dialogs.Answer<Form>(f =>
            {
                // The editable combo box (DropDown style) holds the file name, and the dialog's
                // accept button confirms it.
                f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)f.AcceptButton).PerformClick();
                // Only when a handler is given is the message box that follows the file choice
                // answered and its text passed on.
                if (message != null)
                    Dialogs.CloseMessageBox(message);
            });
        }

        /// <summary>Lets the PLC link's events reach the wizard until it shows a message; returns the message.</summary>
        private static string WaitForMessage()
        {
            string text = null;
            // The box is answered inside this using, so its text reaches text while the loop below
            // pumps messages.
            using (Dialogs.CloseMessageBox(t => text = t))
            {
                Stopwatch watch = Stopwatch.StartNew();
                // After 60 s the loop gives up and null is returned, which makes the caller's
                // Assert.Contains fail instead of hanging.
                while (text == null && watch.Elapsed < TimeSpan.FromSeconds(60))
                {
                    // DoEvents lets queued UI work run on this thread, including the wizard's
                    // reaction to the link's events and the message box it raises.
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            return text;
        }

        private static InstallationParam Sample()
        {
            // Sample switches to English itself, so its callers need not.
            Dialogs.English();
            // Each part below is moved off its default, so a save, load or PLC round trip that
            // dropped it would change Describe's text.
            InstallationParam setup = new InstallationParam(true)
            {
                Name = "Line 7",
                MachineType = (ushort)Declarations.MachineType.SA2C,
                NoOfProducts = 2,
                AreaNo = (byte)Declarations.AreaNo,
                SlaveUnits = 1
            };
            setup.ProductName[0] = "Soap";
            setup.AreaName[2] = "Hall 3";
            setup.OutputLst[3] = new IOPortItem(7, 2);
            setup.OutputLst[20] = new IOPortItem(13, 5);
            setup.InputLst[4] = new IOPortItem(4, 1);
            setup.InputLst[25] = new IOPortItem(6, 1, 600);
            setup.WashActivities[1].MixProduct = true;
            // The step names two products and five areas, so arrays of more than one element must
            // survive a round trip.
            WashStepItem step = new WashStepItem { ActivityID = 2, Pressure = 20, Time = 75, Product = new[] { 1, 2 }, Area = new[] { 1, 2, 3, 4, 5 } };
            setup.WashPrograms.Add(new WashProgramItem { ProgramID = 3, ProgramName = "Mix" });
            // Index 1 is the program just added. CancelInChangeWashProgramsLeavesTheSetupAsItWas
            // finds exactly one program left after removing ID 3, so the setup starts with one.
            setup.WashPrograms[1].stepItems.Add(step);
            return setup;
        }

        private static string Describe(InstallationParam p)
        {
            // Each port is written as active/function/index/timeout, so a change in any field of
            // any port shows in the text.
            Func<IOPortItem, string> port = x => x.portActive + "/" + x.portFunction + "/" + x.portIndex + "/" + x.portTimeOut;
            // The first line holds the scalar fields. The following lines hold product names, area
            // names, outputs, inputs, activities with their actions, and programs with their
            // steps.
            return string.Join(Environment.NewLine,
                string.Join(" ", p.Name, p.MachineType, p.NoOfProducts, p.AreaNo, p.MaxSatPress, p.SlaveUnits),
                string.Join("|", p.ProductName), string.Join("|", p.AreaName),
                string.Join(" ", p.OutputLst.Select(port)), string.Join(" ", p.InputLst.Select(port)),
                string.Join(" ", p.WashActivities.Select(a => a.ActivityID + ":" + a.Name + ":" + a.PressControl + ":" + a.MixProduct + ":" +
                    string.Join(",", a.Actions.Select(x => x.ActionType + "/" + x.ActionParameter)))),
                string.Join(" ", p.WashPrograms.Select(w => w.ProgramID + ":" + w.ProgramName + ":" +
                    string.Join(",", w.stepItems.Select(s => s.ActivityID + "/" + s.Pressure + "/" + s.Time + "/" + string.Join(".", s.Product) + "/" + string.Join(".", s.Area))))));
        }

        [Fact]
        public void NewUnitIsBuiltFromItsFieldsAndNeedsATypeAndACount()
        {
            Dialogs.English();
            using (NewFoamatic wizard = Shown(new NewFoamatic(0, Point.Empty)))
            {
                // The first combo box is the machine type and the last is the product count. Index
                // 1 of the count gives two products, as the final assertion shows.
                ComboBox type = wizard.Controls.OfType<ComboBox>().First(), count = wizard.Controls.OfType<ComboBox>().Last();
                wizard.Controls.OfType<TextBox>().Single().Text = "Line 7";
                count.SelectedIndex = 1;
                string text = null;
                // With the type still unset, the wizard refuses with NotAllItemsCompleted and sets
                // no result setup.
                using (Dialogs.CloseMessageBox(t => text = t))
                    Click(wizard, "OK");
                Assert.Contains(Lang.rm.GetString("NotAllItemsCompleted"), text);
                Assert.Null(wizard.washProgramParam);

                type.SelectedItem = "SA2C";
                // Now the count is cleared instead, and the same message must cover that case.
                count.SelectedIndex = -1;
                text = null;
                using (Dialogs.CloseMessageBox(t => text = t))
                    Click(wizard, "OK");
                Assert.Contains(Lang.rm.GetString("NotAllItemsCompleted"), text);

                count.SelectedIndex = 1;
                // With both choices made, an empty name is the only fault left, and it gets its
                // own InvalidName message.
                wizard.Controls.OfType<TextBox>().Single().Text = "";
                text = null;
                using (Dialogs.CloseMessageBox(t => text = t))
                    Click(wizard, "OK");
                Assert.Contains(Lang.rm.GetString("InvalidName"), text);
                Assert.Null(wizard.washProgramParam);

                wizard.Controls.OfType<TextBox>().Single().Text = "Line 7";
                Click(wizard, "OK");
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
                InstallationParam setup = wizard.washProgramParam;
                // SA2C appears as 9 in MachineType, and MaxSatPress is the value
                // Declarations.MaxPress gives for that type.
                Assert.Equal("Line 7 9 2 " + Declarations.AreaNo + " " + Declarations.MaxPress(9),
                    string.Join(" ", setup.Name, setup.MachineType, setup.NoOfProducts, setup.AreaNo, setup.MaxSatPress));
                // Skip(1) drops the first line with name, type and counts, so every other part
                // must equal a fresh InstallationParam(true). Splitting on '\n' leaves any '\r' on
                // both sides alike.
                Assert.Equal(Describe(new InstallationParam(true)).Split('\n').Skip(1), Describe(setup).Split('\n').Skip(1));
            }
        }

        [Fact]
        public void SetupSavedToAFileIsLoadedBackAndTheFolderKept()
        {
            InstallationParam original = Sample();
            // Saving a file changes DefaultFileLocation, so the old folder is kept here and
            // restored in finally.
            string folder = Settings.Default.DefaultFileLocation;
            // A GUID name in the temp folder keeps runs from colliding.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wp2");
            try
            {
                // A wizard opened with 3 and a setup offers SaveSetupToFile, and its file dialog
                // is answered with path.
                using (NewFoamatic save = Shown(new NewFoamatic(3, original, Point.Empty)))
                using (AnswerFile(path))
                    Click(save, "SaveSetupToFile");
                // Saving stores the chosen file's folder as DefaultFileLocation.
                Assert.Equal(Path.GetDirectoryName(path), Settings.Default.DefaultFileLocation);

                // A wizard opened with 1 offers loading. After a good load it shows
                // ChangeWashProgram and holds the loaded setup.
                using (NewFoamatic load = Shown(new NewFoamatic(1, new InstallationParam(), Point.Empty)))
                {
                    using (AnswerFile(path))
                        Click(load, "COMGetSettingFile");
                    Assert.NotNull(Button(load, "ChangeWashProgram"));
                    Assert.Equal(Describe(original), Describe(load.washProgramParam));
                }
            }
            finally
            {
                Settings.Default.DefaultFileLocation = folder;
                // Save writes the restored folder back, so the change does not outlast the test.
                Settings.Default.Save();
                File.Delete(path);
            }
        }

        [Fact]
        public void CancelInChangeWashProgramsLeavesTheSetupAsItWas()
        {
            InstallationParam setup = Sample();
            string before = Describe(setup);
            using (NewFoamatic wizard = Shown(new NewFoamatic(2, setup, Point.Empty)))
            {
                using (Dialogs.Answer<WashProgramSetup>(f =>
                {
                    // The tag is compared as a boxed ushort, so only buttons whose Tag is a ushort
                    // 3 match; that is the "Mix" program from Sample. Last takes the final one if
                    // several match.
                    Button program = f.Controls.OfType<FlatStyleButton>().Last(b => ((ushort)3).Equals(b.Tag));
                    // OnMouseDown is protected, so reflection raises a right-click on the program
                    // button before the remove item is used.
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(program, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0) });
                    // The next form the remove item opens is answered with its OK button.
                    using (Dialogs.Answer<Form>(m => m.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()))
                        ((ToolStripMenuItem)f.GetType().GetField("toolStripProgramRemove", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
                    // Inside the dialog the removal took effect, leaving only the program the
                    // setup started with.
                    Assert.Single(f.WashInstallation.WashPrograms);
                    Click(f, "Cancel");
                }))
                    Click(wizard, "ChangeWashProgram");
                // After Cancel the wizard's setup must describe exactly as before, so the removal
                // made in the dialog must not reach it.
                Assert.Equal(before, Describe(wizard.washProgramParam));
            }
        }

        [Fact]
        public void FileThatCannotBeLoadedLeavesTheWizardWhereItWas()
        {
            Dialogs.English();
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wp2");
            // The file names machine type 2, which the loader refuses with MachineTypeNotValid.
            File.WriteAllText(path, "<Foamatic><PLC><Name>Line 7</Name><Type>2</Type></PLC></Foamatic>");
            try
            {
                InstallationParam start = new InstallationParam();
                using (NewFoamatic load = Shown(new NewFoamatic(1, start, Point.Empty)))
                {
                    string text = null;
                    using (AnswerFile(path, t => text = t))
                        Click(load, "COMGetSettingFile");
                    Assert.Contains(Lang.rm.GetString("MachineTypeNotValid"), text);
                    // A failed load keeps the load button, shows no ChangeWashProgram and leaves
                    // the same setup object in place.
                    Assert.NotNull(Button(load, "COMGetSettingFile"));
                    Assert.Null(Button(load, "ChangeWashProgram"));
                    Assert.Same(start, load.washProgramParam);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SetupSentToThePlcIsGotBackAndFaultsAreShown()
        {
            InstallationParam original = Sample();
            // The address is pointed at this machine and restored in finally.
            string address = Settings.Default.LastUsedIPAddress;
            Settings.Default.LastUsedIPAddress = "127.0.0.1";
            try
            {
                // The wizard keeps the map's own port.
                using (PlcServer plc = new PlcServer(502))
                {
                    plc.Start();
                    // A setup of the same PLC with more products went before: only this one's come back.
                    InstallationParam more = new InstallationParam(original) { NoOfProducts = 4 };
                    more.ProductName[3] = "Old";
                    using (NewFoamatic send = Shown(new NewFoamatic(3, more, Point.Empty)))
                    {
                        Click(send, "SaveSetupToPLC");
                        // The message is awaited only so that this send ends before the next one
                        // starts.
                        WaitForMessage();
                    }
                    using (NewFoamatic send = Shown(new NewFoamatic(3, original, Point.Empty)))
                    {
                        Click(send, "SaveSetupToPLC");
                        // The send button stays disabled while the transfer runs and is enabled
                        // again once AllDataSend is shown.
                        Assert.False(Button(send, "SaveSetupToPLC").Enabled);
                        Assert.Contains(Lang.rm.GetString("AllDataSend"), WaitForMessage());
                        Assert.True(Button(send, "SaveSetupToPLC").Enabled);
                    }
                    using (NewFoamatic get = Shown(new NewFoamatic(1, new InstallationParam(), Point.Empty)))
                    {
                        Click(get, "COMGetSettingPLC");
                        Assert.Contains(Lang.rm.GetString("AllDataReceived"), WaitForMessage());
                        Assert.NotNull(Button(get, "ChangeWashProgram"));
                        // The read returns exactly the original with its two products, not the
                        // four sent before.
                        Assert.Equal(Describe(original), Describe(get.washProgramParam));
                    }

                    // A setup with MachineType 2 is sent. Reading it back is refused with
                    // MachineTypeNotFound, and the wizard keeps its load button.
                    original.MachineType = 2;
                    using (NewFoamatic send = Shown(new NewFoamatic(3, original, Point.Empty)))
                    {
                        Click(send, "SaveSetupToPLC");
                        WaitForMessage();
                    }
                    using (NewFoamatic get = Shown(new NewFoamatic(1, new InstallationParam(), Point.Empty)))
                    {
                        Click(get, "COMGetSettingPLC");
                        Assert.Contains(Lang.rm.GetString("MachineTypeNotFound"), WaitForMessage());
                        Assert.NotNull(Button(get, "COMGetSettingPLC"));
                    }
                }
                // The server has been disposed by now, so the read reports CommunicationError with
                // code 10003 and the button is usable again.
                using (NewFoamatic get = Shown(new NewFoamatic(1, new InstallationParam(), Point.Empty)))
                {
                    Click(get, "COMGetSettingPLC");
                    string text = WaitForMessage();
                    Assert.Contains(Lang.rm.GetString("CommunicationError"), text);
                    Assert.Contains("10003", text);
                    Assert.True(Button(get, "COMGetSettingPLC").Enabled);
                }
            }
            finally
            {
                Settings.Default.LastUsedIPAddress = address;
            }
        }
    }
}
