/*
 * Tests that drive the wash setup window, its activity and step dialogs, and the program dialog
 * through their controls, then check the resulting InstallationParam lists and buttons. Each test
 * builds a default installation, shows a WashProgramSetup, and queues answers for the modal
 * dialogs before it clicks the button that opens them. Reflection reaches protected event raisers,
 * private fields and one private handler the tests cannot call directly. Buttons are found by
 * their ushort Tag or by localized text from Lang.rm, so lookups depend on the resource strings
 * loaded for each test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HybridFoamaticUserInterface;
using Xunit;
using Acts = HybridFoamaticUserInterface.Declarations.WashActions;

namespace Tests
{
    /// <summary>Wash activities and program steps, driven through WashProgramSetup and WashProgramcfg.</summary>
    public class WashActivityTests
    {
        public WashActivityTests()
        {
            // Runs before every test, because xUnit builds a fresh instance of the class for each
            // test method.
            Dialogs.English();
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name leaves GetField null and fails with
        /// NullReferenceException, and a wrong T fails the cast.
        /// </summary>
        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Protected Control raisers such as OnMouseDown and OnDragDrop are invoked by reflection,
        /// so handlers run as for real input.
        /// </summary>
        private static void Raise(Control c, string on, EventArgs e) =>
            typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });

        /// <summary>
        /// A synthetic single click at (1,1), so a handler on mouse down can see which button was
        /// used.
        /// </summary>
        private static void Press(Control c, MouseButtons b = MouseButtons.Left) => Raise(c, "OnMouseDown", new MouseEventArgs(b, 1, 1, 1, 0));

        /// <summary>The button tagged with an ID; the setup lists activity buttons before program buttons.</summary>
        private static FlatStyleButton Button(Form f, ushort tag, bool program = false)
        {
            // The tag must be boxed as ushort for Equals to match, so callers cast IDs such as
            // ((ushort)8) rather than passing an int.
            var tagged = f.Controls.OfType<FlatStyleButton>().Where(b => tag.Equals(b.Tag));
            // An activity and a program can share an ID, so program buttons are told apart only by
            // coming later in the control list.
            return program ? tagged.Last() : tagged.First();
        }

        /// <summary>
        /// Matches the button text against the resource string, and First throws if no button
        /// carries that caption.
        /// </summary>
        private static void Click(Form f, string key) => f.Controls.OfType<FlatStyleButton>().First(b => b.Text == Lang.rm.GetString(key)).PerformClick();

        /// <summary>Caption of the message box on screen (under Mono its text is drawn, not a control).</summary>
        private static string Caption() =>
            Application.OpenForms.OfType<Form>().Last(f => f.Visible && f.Modal && f.GetType().Namespace == typeof(Form).Namespace).Text;

        /// <summary>Clicks an action button of the activity dialog and answers the action dialog it opens.</summary>
        private static void AddAction(WashActivityForm f, Acts act, Action<WashActionForm> fill)
        {
            // The answer fills the action dialog and confirms it with OK while the press on the
            // action button is in progress.
            using (Dialogs.Answer<WashActionForm>(a => { fill(a); Click(a, "OK"); }))
                Press(Button(f, (ushort)act));
        }

        private static WashProgramSetup Setup(InstallationParam wi)
        {
            // Shown non-modally, so the test keeps running and can click the window; callers
            // dispose it with using.
            WashProgramSetup setup = new WashProgramSetup(wi, new Point(640, 400));
            setup.Show();
            return setup;
        }

        [Fact]
        public void AddedActivityGetsLowestFreeIdAndItsActionsInOrder()
        {
            InstallationParam wi = new InstallationParam(true);
            wi.WashActivities.RemoveAt(2); // frees ID 3
            using (WashProgramSetup setup = Setup(wi))
            {
                // Starts true, so the assert below fails if the pause dialog was never answered.
                bool okAfterEmptied = true;
                using (Dialogs.Answer<WashActivityForm>(f =>
                {
                    f.WaNameTextBox.Text = "Dose";
                    AddAction(f, Acts._ActionPause, a =>
                    {
                        // Emptied seconds disable OK until a number is there again.
                        TextBox seconds = a.Controls.OfType<TextBox>().Single();
                        // Typing a value and then clearing it makes the empty state follow a
                        // change, which is what is checked for disabling OK.
                        seconds.Text = "5";
                        seconds.Text = "";
                        okAfterEmptied = a.Controls.OfType<FlatStyleButton>().First(b => b.Text == Lang.rm.GetString("OK")).Enabled;
                        seconds.Text = "12";
                    });
                    AddAction(f, Acts._ActivateOutput, a => a.cboPortParam.SelectedIndex = 5);    // _AreaValve
                    AddAction(f, Acts._DeActivateOutput, a => a.cboPortParam.SelectedIndex = 5);
                    AddAction(f, Acts._WaitForInput, a => a.cboPortParam.SelectedIndex = 0);      // _ExternalActivation
                    Click(f, "OK");
                }))
                    Click(setup, "AddWashStep");

                Assert.False(okAfterEmptied);
                WashActivityItem added = wi.WashActivities.Last();
                // Removing index 2 leaves IDs 1,2,4,5,6,7; the new activity goes to the end but
                // takes 3, the lowest free ID.
                Assert.Equal(new ushort[] { 1, 2, 4, 5, 6, 7, 3 }, wi.WashActivities.Select(a => a.ActivityID));
                Assert.Equal("Dose", added.Name);
                // Each entry is ActionType and ActionParameter joined by a colon, in the order the
                // four actions were added; the pause keeps the last typed 12.
                Assert.Equal(new[] { "2:12", "5:7", "6:7", "4:1" }, added.Actions.Select(a => a.ActionType + ":" + a.ActionParameter));
                Assert.Equal("Dose", setup.Controls.OfType<WScfgLabel>().Last().Text);
                // Serves as a check: First throws unless a button tagged 3 now exists.
                Button(setup, 3);

                // A cancelled dialog warns and adds nothing.
                string warning = null;
                // The message box is closed and its caption recorded, so the warning shown after a
                // cancelled dialog can be compared.
                using (Dialogs.CloseMessageBox(t => warning = Caption()))
                using (Dialogs.Answer<WashActivityForm>(f => f.DialogResult = DialogResult.Cancel))
                    Click(setup, "AddWashStep");
                Assert.Equal(Lang.rm.GetString("Warning"), warning);
                Assert.Equal(7, wi.WashActivities.Count);
            }
        }

        [Fact]
        public void ActionOfNoKnownFunctionShowsAnEmptyText()
        {
            InstallationParam wi = new InstallationParam(true);
            WashActivityItem rinse = wi.WashActivities[0];
            // The default rinse holds seven actions, so this one lands at index 7.
            rinse.Actions.Add(new WashActionItem { ActionType = (ushort)Acts._NoAction });
            // The setup lists every action in its activity button's tip.
            using (WashProgramSetup setup = Setup(wi))
                Assert.Equal(new[] { "8", Lang.rm.GetString("_NoAction"), "" }, rinse.Actions[7].ToListViewItem(8).SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }

        [Fact]
        public void AtTheActivityLimitAddWarnsAndOpensNoDialog()
        {
            InstallationParam wi = new InstallationParam(true);
            // Defaults hold IDs 1 to 7, so pauses from 8 up to MAXACTIVITIES fill the list exactly
            // to the limit.
            for (ushort id = 8; id <= Declarations.MAXACTIVITIES; id++)
                wi.WashActivities.Add(WashActivityDefault.activityPause(id));
            using (WashProgramSetup setup = Setup(wi))
            {
                bool opened = false;
                string warning = null;
                // The flag stays false unless an activity dialog opens; the dialog is closed at
                // once if it does.
                using (Dialogs.Answer<WashActivityForm>(f => { opened = true; f.Close(); }))
                using (Dialogs.CloseMessageBox(t => warning = Caption()))
                    Click(setup, "AddWashStep");
                Assert.False(opened);
                Assert.Equal(Lang.rm.GetString("Warning"), warning);
                Assert.Equal(Declarations.MAXACTIVITIES, wi.WashActivities.Count);
            }
        }

        [Fact]
        public void EditReplacesCopyAddsUnderNewIdDeleteRemoves()
        {
            InstallationParam wi = new InstallationParam(true);
            WashActivityItem rinse = wi.WashActivities[0];
            using (WashProgramSetup setup = Setup(wi))
            {
                // A cancelled edit leaves the activity as it was, even after an action was added.
                using (Dialogs.Answer<WashActivityForm>(f => { Press(Button(f, (ushort)Acts._WaitStepTime)); f.DialogResult = DialogResult.Cancel; }))
                    Button(setup, 1).PerformClick();
                Assert.Same(rinse, wi.WashActivities[0]);
                // Still seven actions: the action added before Cancel must not reach the stored
                // activity.
                Assert.Equal(7, rinse.Actions.Count);

                using (Dialogs.Answer<WashActivityForm>(f => { f.WaNameTextBox.Text = "Prewash rinse A"; Press(Button(f, (ushort)Acts._WaitStepTime)); Click(f, "OK"); }))
                    Button(setup, 1).PerformClick();
                WashActivityItem edited = wi.WashActivities[0];
                Assert.Equal(1, edited.ActivityID);
                Assert.Equal("Prewash rinse A", edited.Name);
                // The edit keeps ID 1 and the original actions and appends the new wait action at
                // the end.
                Assert.Equal(rinse.Actions.Append(edited.Actions.Last()), edited.Actions);
                Assert.Equal((ushort)Acts._WaitStepTime, edited.Actions.Last().ActionType);

                // The right press on activity 1 comes before the menu click, and the copy asserted
                // below matches that activity.
                Press(Button(setup, 1), MouseButtons.Right);
                Field<ToolStripMenuItem>(setup, "toolStripActivityCopy").PerformClick();
                WashActivityItem copy = wi.WashActivities.Last();
                // With IDs 1 to 7 in use, the copy gets 8.
                Assert.Equal(8, copy.ActivityID);
                // The edited name has 15 characters; the expected copy name keeps the first 12,
                // "Prewash rins", then an underscore and the localized word.
                Assert.Equal("Prewash rins_" + Lang.rm.GetString("Copy"), copy.Name);
                Assert.Equal(edited.Actions, copy.Actions);

                // Delete asks first: Cancel keeps the activity, OK removes it.
                Press(Button(setup, 8), MouseButtons.Right);
                string question = null;
                using (Dialogs.CloseMessageBox(t => question = Caption()))
                    Field<ToolStripMenuItem>(setup, "removeToolStripMenuItem").PerformClick();
                Assert.Equal(Lang.rm.GetString("DeleteWashstep") + " " + copy.Name, question);
                Assert.Equal(8, wi.WashActivities.Count);

                Press(Button(setup, 8), MouseButtons.Right);
                // This answer presses the box's OK button, matched by the literal "OK" and not the
                // resource string.
                using (Dialogs.Answer<Form>(f => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()))
                    Field<ToolStripMenuItem>(setup, "removeToolStripMenuItem").PerformClick();
                Assert.DoesNotContain(wi.WashActivities, a => a.ActivityID == 8);
                // Besides the list entry, the button tagged 8 must also leave the window.
                Assert.DoesNotContain(setup.Controls.OfType<FlatStyleButton>(), b => ((ushort)8).Equals(b.Tag));
            }
        }

        [Fact]
        public void ProgramCopiedRightAfterIOSetupIsInTheSetupWithAButton()
        {
            using (WashProgramSetup setup = Setup(new InstallationParam(true) { MachineType = 1, NoOfProducts = 2 }))
            {
                // The IO setup is confirmed with its Done button before the program copy is made.
                using (Dialogs.Answer<IOsetup>(io => io.btnDone.PerformClick()))
                    Field<FlatStyleButton>(setup, "btnIOSetup").PerformClick();
                Press(Button(setup, 1, program: true), MouseButtons.Right);
                Field<ToolStripMenuItem>(setup, "toolStripProgramCopy").PerformClick();

                // The copy of program 1 gets ID 2.
                Assert.Equal(new ushort[] { 1, 2 }, setup.WashInstallation.WashPrograms.Select(p => p.ProgramID));
                // Activity 2's button and the copy's.
                Assert.Equal(2, setup.Controls.OfType<FlatStyleButton>().Count(b => ((ushort)2).Equals(b.Tag)));
            }
        }

        /// <summary>Which groups the step dialog asks for: Time, Pressure (from its first choice, or locked at a value), Product, Areas.</summary>
        private static string Asks(StepParam s)
        {
            // Builds a short code such as "T P3 A": time, pressure with its first choice, product
            // and areas, in that order.
            string asks = "";
            if (s.grbTime.Enabled) asks += "T ";
            if (s.grbPressure.Enabled) asks += "P" + s.cboPressure.Items[0] + " ";
            else if (s.cboPressure.SelectedIndex > -1) asks += "P=" + s.cboPressure.SelectedItem + " ";
            if (s.grbProduct.Enabled) asks += "Prod ";
            if (Field<GroupBox>(s, "grbAreas").Enabled) asks += "A";
            return asks.Trim();
        }

        /// <summary>Fills what the step dialog asks for (10 s, the first pressure, product and area) and confirms.</summary>
        private static void Fill(StepParam s)
        {
            if (s.grbTime.Enabled) s.txtTimeSec.Value = 10;
            // A locked pressure already has a selection and is left as it is.
            if (s.grbPressure.Enabled && s.cboPressure.SelectedIndex < 0) s.cboPressure.SelectedIndex = 0;
            if (s.grbProduct.Enabled) s.cboProduct1.SelectedIndex = 0;
            if (Field<GroupBox>(s, "grbAreas").Enabled) s.cboAreaA.SelectedIndex = 1;
            Click(s, "OK");
        }

        [Fact]
        public void StepOfEachDefaultActivityAsksForItsGroupsAndProgramTimeAddsUp()
        {
            InstallationParam wi = new InstallationParam(true) { NoOfProducts = 2, MaxSatPress = 25 };
            string[] asks = new string[7];
            string shownTime = null;
            using (WashProgramSetup setup = Setup(wi))
            using (Dialogs.Answer<WashProgramcfg>(cfg =>
            {
                // Each press opens the step dialog for activity id, and the closure stores its
                // code at index id - 1.
                for (ushort id = 1; id <= 7; id++)
                {
                    using (Dialogs.Answer<StepParam>(s => { asks[id - 1] = Asks(s); Fill(s); }))
                        Press(Button(cfg, id));
                }
                shownTime = Field<Label>(cfg, "lblTime").Text;
                Click(cfg, "OK");
            }))
                Click(setup, "AddWashprogram");

            // Activity 4 asks only for time; activity 7 has pressure locked at 15 and asks for no
            // time.
            Assert.Equal(new[] { "T P3 A", "T P15 Prod A", "T P15 Prod A", "T", "T A", "T P3 A", "P=15 A" }, asks);
            WashProgramItem program = wi.WashPrograms.Last();
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, program.stepItems.Select(s => s.ActivityID));
            // The locked pressure of activity 7 is stored unchanged in the last step.
            Assert.Equal(15, program.stepItems.Last().Pressure);
            // Six steps of 10 s plus the activities' pauses: 6 + 9 + 6 + 0 + 8 + 11 + 55 = 95 s.
            Assert.Equal("2 " + Lang.rm.GetString("MinutesShort") + " 35 " + Lang.rm.GetString("SecondsShort"), shownTime);
        }

        [Fact]
        public void ActivityAddedInTheProgramDialogGetsItsButtonAndLabelOnce()
        {
            InstallationParam wi = new InstallationParam(true);
            string[] labels = null;
            int activityButtons = 0, okAndCancel = 0;
            using (WashProgramSetup setup = Setup(wi))
            using (Dialogs.Answer<WashProgramcfg>(cfg =>
            {
                using (Dialogs.Answer<WashActivityForm>(f => { f.WaNameTextBox.Text = "Dose"; Press(Button(f, (ushort)Acts._WaitStepTime)); Click(f, "OK"); }))
                    typeof(WashProgramcfg).GetMethod("AddWashStepButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cfg, new object[] { null, EventArgs.Empty });
                labels = cfg.Controls.OfType<WScfgLabel>().Select(l => l.Text).ToArray();
                // Only activity buttons carry a Tag; OK and Cancel have none.
                activityButtons = cfg.Controls.OfType<FlatStyleButton>().Count(b => b.Tag != null);
                okAndCancel = cfg.Controls.OfType<FlatStyleButton>().Count(b => b.Text == Lang.rm.GetString("OK") || b.Text == Lang.rm.GetString("Cancel"));
                cfg.DialogResult = DialogResult.Cancel;
            }))
                Button(setup, 1, program: true).PerformClick();

            // Seven default activities plus the new one, each with one label and one button, show
            // that nothing was added twice.
            Assert.Equal(8, labels.Length);
            Assert.Equal("Dose", labels.Last());
            Assert.Equal(8, activityButtons);
            // Exactly two also shows OK and Cancel were not duplicated when the window was
            // rebuilt.
            Assert.Equal(2, okAndCancel);
        }

        [Fact]
        public void CtrlDropOfActivityOneInsertsAStepOfActivityOne()
        {
            InstallationParam wi = new InstallationParam(true);
            string asked = null;
            using (WashProgramSetup setup = Setup(wi))
            using (Dialogs.Answer<WashProgramcfg>(cfg =>
            {
                ListView list = cfg.Controls.OfType<ListView>().Single();
                Rectangle row = list.Items[2].Bounds;
                // The centre of row 2, converted to screen coordinates as drop events expect.
                Point drop = list.PointToScreen(new Point(row.X + row.Width / 2, row.Y + row.Height / 2));
                // The drag carries activity 1's tag as text, as a drag from its button would.
                DataObject drag = new DataObject(DataFormats.Text, Convert.ToString(Button(cfg, 1).Tag));
                using (Dialogs.Answer<StepParam>(s => { asked = s.Text; Fill(s); }))
                    Raise(list, "OnDragDrop", new DragEventArgs(drag, 8 /* Ctrl */, drop.X, drop.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                Click(cfg, "OK");
            }))
                Button(setup, 1, program: true).PerformClick();

            // The step dialog is titled with the dropped activity's name.
            Assert.Equal("Rinse", asked);
            // Activity 1 is expected at row index 2, next to the first two steps and before
            // activity 4.
            Assert.Equal(new[] { 1, 2, 1, 4 }, wi.WashPrograms[0].stepItems.Take(4).Select(s => s.ActivityID));
        }
    }
}
