/*
 * Builds the default activity templates and manages the wash programs of one installation. Each
 * template is an ordered list of actions. WashProgram instances add, copy, edit and delete entries
 * in the shared washInstallation.WashPrograms list, and lay out one button and name label per
 * program. Each button's tooltip carries an estimated run time, which is the sum of each step's
 * Time plus the parameters of the _ActionPause actions in that step's activity. AddButton and
 * AddLabel need washProgram set first, by the three-argument constructor, AddProgram or
 * CopyWashProgram. AddLabel also needs AddButton to run before it, because it positions itself
 * from that button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    /// <summary>
    /// Builds the default activity templates. Each activity is an ordered list of actions whose
    /// type is a Declarations.WashActions value, and whose parameter for types 5 and 6 is a
    /// Declarations.Outputfunctions value; the order of the actions is the order they run in.
    /// </summary>
    class WashActivityDefault
    {

        /// <summary>
        /// Rinse turns on outputs 7 and then 2 with type 5 actions and waits for the step time. It
        /// then runs type 6 actions on the same outputs in reverse order, 2 and then 7, each
        /// followed by a type 2 action with parameter 3. PressControl is set here, as it is for
        /// Foam, Sanitize and Fill Pipe.
        /// </summary>
        public static WashActivityItem activityRinse(ushort IDno)
        {
            WashActivityItem activity = new WashActivityItem();
            // One variable is reused for every action, but each action gets a fresh instance
            // before its fields are set, so no two list entries share an object.
            WashActionItem action = new WashActionItem();

            activity.Name = "Rinse";
            activity.ActivityID = IDno;
            activity.PressControl = true;

            // Rinse, Foam, Sanitize, Empty Pipe and Flush all begin with type 5 on output 7, and
            // all of them except Flush end with type 6 on 7 followed by type 2 with parameter 3.
            action.ActionType = 5; 
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 2;
            activity.Actions.Add(action);

            action = new WashActionItem();
            // The parameter stays 0 because the wait length comes from the step. CalculateTime
            // accounts for it by adding each step's Time rather than reading this action.
            action.ActionType = 3; // _WaitStepTime
            action.ActionParameter = 0;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 2;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 3;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 3;
            activity.Actions.Add(action);


            return activity;
        }

        /// <summary>
        /// Foam turns on outputs 7, 4 and 6, runs a type 2 action with parameter 3, then turns on
        /// output 1 and waits for the step time. Output 1 is the last output turned on and the
        /// first one handled by a type 6 action. Outputs 6 and 4 follow, then 7, with a type 2
        /// action with parameter 3 after the group and again after 7.
        /// </summary>
        public static WashActivityItem activityFoam(ushort IDno)
        {
            WashActivityItem activity = new WashActivityItem();
            WashActionItem action = new WashActionItem();

            activity.Name = "Foam";
            activity.ActivityID = IDno;
            activity.PressControl = true;

            action.ActionType = 5;
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 6;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 3;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5; 
            action.ActionParameter = 1;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 3; // _WaitStepTime
            action.ActionParameter = 0;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6; 
            action.ActionParameter = 1;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6; 
            action.ActionParameter = 6;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 3;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 3;
            activity.Actions.Add(action);


            return activity;
        }

        /// <summary>
        /// Sanitize follows the Foam sequence but leaves out output 1 and the type 2 action before
        /// the wait. The step-time wait therefore comes right after outputs 7, 4 and 6 are turned
        /// on.
        /// </summary>
        public static WashActivityItem activitySanitize(ushort IDno)
        {
            WashActivityItem activity = new WashActivityItem();
            WashActionItem action = new WashActionItem();

            activity.Name = "Sanitize";
            activity.ActivityID = IDno;
            activity.PressControl = true;

            action.ActionType = 5; 
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5; 
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5; 
            action.ActionParameter = 6;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 3; 
            action.ActionParameter = 0;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 6;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6; 
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2; 
            action.ActionParameter = 3;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2; 
            action.ActionParameter = 3;
            activity.Actions.Add(action);


            return activity;
        }

        /// <summary>
        /// Pause holds only a step-time wait, so it touches no outputs. PressControl keeps its
        /// default here.
        /// </summary>
        public static WashActivityItem activityPause(ushort IDno)
        {
            WashActivityItem activity = new WashActivityItem();
            WashActionItem action = new WashActionItem();

            activity.Name = "Pause";
            activity.ActivityID = IDno;

            action.ActionType = 3; 
            action.ActionParameter = 0;
            activity.Actions.Add(action);

            return activity;
        }

        /// <summary>
        /// Empty Pipe leaves PressControl at its default. It turns on 7 and 1 and waits for the
        /// step time. It then runs type 6 on 1, type 2 with parameter 5, type 6 on 7, and finally
        /// type 2 with parameter 3.
        /// </summary>
        public static WashActivityItem activityEmptyPipe(ushort IDno)
        {
            WashActivityItem activity = new WashActivityItem();
            WashActionItem action = new WashActionItem();

            activity.Name = "Empty Pipe";
            activity.ActivityID = IDno;

            action.ActionType = 5; // _ActivateOutput
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 1;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 3; 
            action.ActionParameter = 0;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 1;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 7;
            activity.Actions.Add(action);
            
            action = new WashActionItem();
            action.ActionType = 2; 
            action.ActionParameter = 3;
            activity.Actions.Add(action);


            return activity;
        }

        /// <summary>
        /// The object initializer sets the same three properties the other factories assign one by
        /// one. Fill Pipe differs in order: it turns on output 4 and runs a type 2 action with
        /// parameter 5 before output 7 is turned on and the step-time wait begins.
        /// </summary>
        public static WashActivityItem activityFillPipe(ushort IDno)
        {
            WashActivityItem activity;
            WashActionItem action;

            activity = new WashActivityItem()
            {
                Name = "Fill Pipe",
                ActivityID = IDno,
                PressControl = true
            };

            action = new WashActionItem();
            action.ActionType = 5; 
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2; 
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 3; 
            action.ActionParameter = 0;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6; 
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2; 
            action.ActionParameter = 3;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 3;
            activity.Actions.Add(action);

            return activity;
        }

        /// <summary>
        /// Flush has no step-time action. After turning on 7 and 4 and a type 2 action with
        /// parameter 10, it alternates type 6 and type 5 on output 4, with a type 2 action with
        /// parameter 5 after each. That gives five type 6 and five type 5 actions on output 4 and
        /// 22 actions in total. Removing a single action from the cycle would leave output 4 in the
        /// other state before the final type 6 on 7.
        /// </summary>
        public static WashActivityItem activityFlush(ushort IDno)
        {
            WashActivityItem activity;
            WashActionItem action;

            activity = new WashActivityItem()
            {
                Name = "Flush",
                ActivityID = IDno,
            };

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 10;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2; 
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2; 
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 5;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 4;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 2;
            action.ActionParameter = 5;
            activity.Actions.Add(action);

            action = new WashActionItem();
            action.ActionType = 6;
            action.ActionParameter = 7;
            activity.Actions.Add(action);

            return activity;
        }
    }

    class WashProgram
    {
        /// <summary>
        /// Scaled by dpiScale and rounded by Convert.ToUInt16; for example, 180 × 1.25 gives 225.
        /// The same width sets the column spacing in AddButton and the label width in AddLabel.
        /// </summary>
        private ushort washProgramLabelWidth = Convert.ToUInt16(180 * Declarations.dpiScale);
        private ushort progButtonMaxColoumn = 2;
        private InstallationParam washInstallation;
        private WashProgramItem washProgram;
        private FlatStyleButton WashProgButton;
        private WScfgLabel progLabel;
        /// <summary>
        /// AddButton replaces this with a new ToolTip on every call.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// Set only by the three-argument constructor and read by DeleteWashProgram. It is a cached
        /// position, so adding or removing programs in between can make it point at a different
        /// entry.
        /// </summary>
        private int progIndex;

        /// <summary>
        /// Gets or sets the last Form Location of screen for WashProgramConfig
        /// </summary>
        public Point FrmWashprglocCenter { get; set; }

        /// <summary>
        /// Centre handed to every dialog this class opens. FrmWashprglocCenter is updated
        /// separately after each dialog closes.
        /// </summary>
        private Point frmCenter;
        public WashProgram(InstallationParam washInstallation, Point ParentCenterLocation)
        {
            this.washInstallation = washInstallation;
            this.frmCenter = ParentCenterLocation;
            FrmWashprglocCenter = ParentCenterLocation;
        }

        /// <summary>
        /// FindIndex returns -1 when no program has programID, and the list indexer then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public WashProgram(InstallationParam wi, int programID, Point ParentCenterLocation)
            : this(wi, ParentCenterLocation)
        {
            progIndex = this.washInstallation.WashPrograms.FindIndex(x => x.ProgramID == programID);
            washProgram = wi.WashPrograms[progIndex];
        }

        /// <summary>
        /// The count check keeps FindProgId from running when every ID up to PROGRAMNO is taken.
        /// The method does not add the result to WashPrograms itself. On cancel or at the limit it
        /// returns whatever washProgram held before, which is null after the two-argument
        /// constructor.
        /// </summary>
        public WashProgramItem AddProgram()
        {
            if (this.washInstallation.WashPrograms.Count < Declarations.PROGRAMNO)
            {
                WashProgramcfg wsProgram = new WashProgramcfg(this.washInstallation, FindProgId(), frmCenter);
                if (wsProgram.ShowDialog() == DialogResult.OK)
                {
                    this.washProgram = wsProgram.program;
                }
                else
                {
                    MessageBox.Show(Lang.rm.GetString("NoWashProgramCreated"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Read before Dispose, and on both the OK and cancel paths, so the next dialog can
                // open where this one was left.
                FrmWashprglocCenter = Navigation.FormCenterLocation(wsProgram);
                wsProgram.Dispose();
            }
            else
            {
                MessageBox.Show(Lang.rm.GetString("MaxNoOfWashProgramsCreated"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return this.washProgram;
        }

        /// <summary>
        /// washProgCount is the button's zero-based position in a 4-column grid. The column is
        /// count % 4 and the row is count / 4. For example, with buttonSize 50, dpiScale 1 and
        /// count 5, the column is 1 and the row is 1, so X moves by 50 + 180 = 230 and Y moves by
        /// 50 + 5 = 55.
        /// </summary>
        public FlatStyleButton AddButton(int buttonXLoc, int buttonYLoc, int buttonSize, int washProgCount, bool inclEvents)
        {
            StringBuilder tip = new StringBuilder();

            WashProgButton = new FlatStyleButton("");
            // ProgramID goes in Tag so a handler can tell which program the button stands for.
            WashProgButton.Tag = this.washProgram.ProgramID;
            // The grid width is forced to four columns here, whatever the field held before.
            progButtonMaxColoumn = 4;
            WashProgButton.Location = new Point(buttonXLoc + (buttonSize + washProgramLabelWidth) * (washProgCount % progButtonMaxColoumn), buttonYLoc + (washProgCount / progButtonMaxColoumn) * (buttonSize + (int)(5f * Declarations.dpiScale)));
            WashProgButton.BackgroundImage = Properties.Resources.washprogram;
            WashProgButton.BackgroundImageLayout = ImageLayout.Zoom;
            WashProgButton.Size = new Size(buttonSize, buttonSize);

            toolTip1 = new System.Windows.Forms.ToolTip();

            // The tooltip text is the program name, the formatted run time and the ID, separated
            // by carriage returns.
            tip.Append(this.washProgram.ProgramName);
            tip.Append("\r");
            tip.Append(Lang.rm.GetString("ProgramTime"));
            tip.Append(": ");
            tip.Append(ProgramTimeToString(this.washProgram, this.washInstallation.WashActivities));
            tip.Append("\r");
            tip.Append(Lang.rm.GetString("ProgramID"));
            tip.Append(": ");
            tip.Append(Convert.ToString(washProgram.ProgramID));
            toolTip1.SetToolTip(WashProgButton, tip.ToString());
            return WashProgButton;
        }

        /// <summary>
        /// Uses WashProgButton, so AddButton must have run first. The label sits directly right of
        /// the button and is as tall as it. Its Y is the button's vertical centre minus 5 scaled
        /// pixels.
        /// </summary>
        public WScfgLabel AddLabel(int buttonXLoc, int buttonYLoc)
        {
            progLabel = new WScfgLabel();
            progLabel.Text = washProgram.ProgramName;
            progLabel.AutoSize = false;
            progLabel.Size = new Size(washProgramLabelWidth, WashProgButton.Height);
            progLabel.Font = new System.Drawing.Font(Declarations.StandardFont.FontFamily, Declarations.StandardFont.Size, FontStyle.Regular);
            progLabel.ForeColor = System.Drawing.Color.White;
            progLabel.Location = new Point((WashProgButton.Location.X + WashProgButton.Size.Width), WashProgButton.Location.Y + WashProgButton.Size.Height / 2 - Convert.ToInt32(5f * Declarations.dpiScale));


            return progLabel;
        }

        /// <summary>
        /// Opens the config dialog for an existing program and replaces the list entry only when
        /// the user confirms with OK.
        /// </summary>
        public void EditWashProgram(WashProgramItem wp)
        {
            int progIndex = 0;
            WashProgramcfg wsProgram = new WashProgramcfg(this.washInstallation, wp.ProgramID, frmCenter);

            // The dialog's DialogResult is already Ignore right after construction, before it is
            // shown. In that case the dialog is disposed without ever appearing.
            if (wsProgram.DialogResult == DialogResult.Ignore)
            {
                wsProgram.Dispose();
            }
            else if (wsProgram.ShowDialog() == DialogResult.OK)
            {
                // The index is looked up again by ID rather than taken from the progIndex field,
                // which this local shadows.
                progIndex = this.washInstallation.WashPrograms.FindIndex(x => x.ProgramID == wp.ProgramID);
                this.washInstallation.WashPrograms[progIndex] = wsProgram.program;
            }
            FrmWashprglocCenter = Navigation.FormCenterLocation(wsProgram);
            wsProgram.Dispose();
        }

        /// <summary>
        /// The copy is built with the WashProgramItem copy constructor and gets the lowest free ID.
        /// It is appended without checking PROGRAMNO; when every ID is taken, FindProgId throws.
        /// </summary>
        public void CopyWashProgram(ushort idx)
        {
            int progIndex = this.washInstallation.WashPrograms.FindIndex(x => x.ProgramID == idx);
            this.washProgram = new WashProgramItem(this.washInstallation.WashPrograms[progIndex]);
            this.washProgram.ProgramID = FindProgId();
            // Count() on a string counts its characters. A 16-character name such as
            // ABCDEFGHIJKLMNOP keeps ABCDEFGHIJKL, and then "_" and the localized Copy text are
            // appended.
            if (washProgram.ProgramName.Count() > 12)
            {
                this.washProgram.ProgramName = this.washProgram.ProgramName.Remove(12);
            }
            this.washProgram.ProgramName += "_" + Lang.rm.GetString("Copy");
            this.washInstallation.WashPrograms.Add(this.washProgram);
        }

        /// <summary>
        /// Removes the program at the cached progIndex, which only the three-argument constructor
        /// sets, after the user confirms with OK.
        /// </summary>
        public void DeleteWashProgram()
        {
            if (MessageBox.Show(Lang.rm.GetString("AreYouSure"), Lang.rm.GetString("DeleteWashProgram") + " " + this.washInstallation.WashPrograms[progIndex].ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                this.washInstallation.WashPrograms.RemoveAt(progIndex);
            }
        }

        /// <summary>
        /// Returns the lowest ID in 1..PROGRAMNO not used by any program. For example, with IDs 1,
        /// 2 and 4 in use it returns 3. IDs outside the range are ignored, because Remove simply
        /// finds nothing. With all IDs taken the list is empty and IDArray[0] throws.
        /// </summary>
        private ushort FindProgId()
        {
            List<ushort> IDArray = new List<ushort>();
            for (ushort i = 1; i <= Declarations.PROGRAMNO; i++)
            {
                IDArray.Add(i);
            }

            for (ushort i = 0; i < this.washInstallation.WashPrograms.Count(); i++)
            {
                IDArray.Remove(this.washInstallation.WashPrograms[i].ProgramID);
            }

            return IDArray[0];
        }

        /// <summary>
        /// For each step, adds its Time plus the ActionParameter of every _ActionPause action in
        /// the step's activity. For example, a 30-second step whose activity has two pause actions
        /// of 3 counts as 36. A step whose activity ID is missing adds only its Time.
        /// </summary>
        private static int CalculateTime(WashProgramItem wp, List<WashActivityItem> acts)
        {
            int totalSeconds = 0;   // Time for a complete WashStep
            int actIndex = 0;

            for (int j = 0; j < wp.stepItems.Count(); j++)
            {
                WashStepItem ws = wp.stepItems[j];
                totalSeconds += ws.Time;
                actIndex = acts.FindIndex(x => x.ActivityID == ws.ActivityID);

                if (actIndex > -1)
                {
                    WashActivityItem wa = acts[actIndex];

                    for (int i = 0; i < wa.Actions.Count(); i++)
                    {
                        if (wa.Actions[i].ActionType == (ushort)Declarations.WashActions._ActionPause)
                        {
                            totalSeconds += wa.Actions[i].ActionParameter;
                        }
                    }
                }
            }
            return totalSeconds;
        }

        // Check string: "2 min 30 sec"
        public static string ProgramTimeToString(WashProgramItem wp, List<WashActivityItem> acts)
        {
            // The total is split into whole minutes and remaining seconds. For example, 150
            // seconds gives 150 / 60 = 2 and 150 % 60 = 30, and the unit words come from the
            // language resources.
            int tempInteger = CalculateTime(wp, acts);

            StringBuilder tempString = new StringBuilder();
            tempString.Append(Convert.ToString(tempInteger / 60));
            tempString.Append(" ");
            tempString.Append(Lang.rm.GetString("MinutesShort"));
            tempString.Append(" ");
            tempString.Append(Convert.ToString(tempInteger % 60));
            tempString.Append(" ");
            tempString.Append(Lang.rm.GetString("SecondsShort"));
            return (tempString.ToString());
        }

        /// <summary>
        /// Counts the actions a program will run. Each activate or deactivate action on the product
        /// valve or area valve counts once per nonzero entry in the step's Product or Area, instead
        /// of once. Unlike CalculateTime, a step whose activity ID is missing makes FindIndex
        /// return -1, and the indexer then throws.
        /// </summary>
        public static int CalculateNoOfActions(WashProgramItem wp, List<WashActivityItem> wa)
        {
            int actions = 0;
            int actIndex = 0;

            foreach (WashStepItem ws in wp.stepItems)
            {
                actIndex = wa.FindIndex(x => x.ActivityID == ws.ActivityID);
                actions += wa[actIndex].Actions.Count;
                foreach (WashActionItem wai in wa[actIndex].Actions)
                {
                    if (wai.ActionType == (ushort)Declarations.WashActions._ActivateOutput || wai.ActionType == (ushort)Declarations.WashActions._DeActivateOutput)
                    {
                        switch (wai.ActionParameter)
                        {
                            // For example, an activity of 5 actions with one activate and one
                            // deactivate on the product valve, where Product has 2 nonzero
                            // entries, gives 5 - 2 + 2 × 2 = 7.
                            case (int)Declarations.Outputfunctions._ProductValve:
                                actions--;
                                foreach (int x in ws.Product)
                                {
                                    if (x > 0)
                                    {
                                        actions++;
                                    }
                                }
                                break;
                            case (int)Declarations.Outputfunctions._AreaValve:
                                // A step whose Area entries are all zero drops each area-valve
                                // action from the count entirely.
                                actions--;
                                foreach (int x in ws.Area)
                                {
                                    if (x > 0)
                                    {
                                        actions++;
                                    }
                                }
                                break;
                        }
                    }
                }

            }
            return actions;
        }
    }
}
