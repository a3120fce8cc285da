/*
 * Edits the ordered list of steps of one wash program in a frameless dialog. The private
 * constructor lays out the controls from the bottom edge upward and adds one button per wash
 * activity to the right of the step list. The public constructor then loads or creates `program`.
 * Activity buttons add steps, either appended by a plain left click or inserted by Ctrl-drag onto
 * the list. List rows can be dragged to reorder them, edited or removed from the context menu, or
 * deleted with the Delete key. Every change to `program.stepItems` is followed by
 * `UpdateListview`, which rebuilds the columns, the rows and the total-time label. OK sets
 * `DialogResult.OK` only after validation, and the caller then reads `program`.
 */
namespace HybridFoamaticUserInterface
{
    #region Using
    
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    
    
    #endregion
    
    public partial class WashProgramcfg : Form
    {
        /// <summary>
        /// The program being edited, which the caller reads after the dialog returns OK; its
        /// `ProgramName` is written from the text box only in `btnOK_Click`.
        /// </summary>
        public WashProgramItem program;

        private InstallationParam washInstallation;
        /// <summary>
        /// Static fields are initialised before instance fields, so this already holds the scaled
        /// height and the activity buttons come out square.
        /// </summary>
        private ushort washStepButtonWidth = washStepButtonHeight;
        /// <summary>
        /// Convert.ToUInt16 rounds halves to even; for example, a dpiScale of 1.5 gives 43.5, which
        /// becomes 44.
        /// </summary>
        private static ushort washStepButtonHeight = Convert.ToUInt16(Declarations.dpiScale * 29);

        /// <summary>
        /// Position of the edited program in `washInstallation.WashPrograms`, or -1 when a new
        /// program is being created.
        /// </summary>
        private int programIndex;
        private WashStep washStep;
        /// <summary>
        /// Shared scratch field, overwritten by both `EditStep_Click` and `UpdateListview`.
        /// </summary>
        private WashStepItem washStepitm;
        private FlatStyleButton btnConfirm;
        private FlatStyleButton btnCancel;

        /// <summary>
        /// Builds only the layout; the public constructor chains here before `program` and
        /// `washStep` exist. Each control is positioned relative to the one placed before it, so
        /// reordering these blocks moves the layout.
        /// </summary>
        private WashProgramcfg(InstallationParam washInstallation, Point ParentCenterLocation)
        {
            InitializeComponent();
            
            StartPosition = FormStartPosition.Manual;
            // Centres the form on the given point; for example, with a parent centre of (500,400)
            // and a 980x520 form, the location is (10,140).
            Location = new Point(ParentCenterLocation.X - Width / 2, ParentCenterLocation.Y - Height / 2);

            // The form has no border, so these shared handlers provide dragging of the window.
            MouseDown += Navigation.frm_MouseDown;
            MouseMove += Navigation.frm_MouseMove;
            MouseUp += Navigation.frm_MouseUp;

            ExitLabel.MouseEnter += Navigation.lblMouseEnter;
            ExitLabel.MouseLeave += Navigation.lblMouseLeave;
            ExitLabel.MouseClick += ExitLabel_MouseClick;
            lblMinimize.MouseEnter += Navigation.lblMouseEnter;
            lblMinimize.MouseLeave += Navigation.lblMouseLeave;
            lblMinimize.MouseClick += lblMinimize_MouseClick;
            
            btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            // A button with a DialogResult closes the modal dialog with Cancel without needing a
            // click handler.
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new Point(Convert.ToInt32(10 * Declarations.dpiScale), Height - btnCancel.Height - Convert.ToInt32(10 * Declarations.dpiScale));
            Controls.Add(btnCancel);

            btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            btnConfirm.ConfirmButton();
            btnConfirm.Click += btnOK_Click;
            // OK sits 6 scaled pixels above Cancel, and both are left-aligned 10 scaled pixels
            // from the edge.
            btnConfirm.Location = new Point(Convert.ToInt32(10 * Declarations.dpiScale), btnCancel.Location.Y - btnConfirm.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            Controls.Add(btnConfirm);

            LogoPictureBox logo = new LogoPictureBox();
            logo.Location = new Point((Width / 2) - logo.Width / 2, btnCancel.Location.Y + btnCancel.Size.Height - logo.Height);
            Controls.Add(logo);

            lblProgramTime.Font = btnConfirm.Font;
            lblProgramTime.BackColor = Color.White;
            lblProgramTime.ForeColor = WeltarixColors.WeltarixBlue;
            // X is taken from the list's designer position, before the list is moved further down;
            // Y aligns the label's bottom with the OK button's bottom.
            lblProgramTime.Location = new Point(ProgramItemListview.Location.X + ProgramItemListview.Size.Width, btnConfirm.Location.Y + btnConfirm.Height - lblProgramTime.Height);
            lblProgramTime.Text = Lang.rm.GetString("Washprogramtime");

            lblTime.Font = lblProgramTime.Font;
            lblTime.ForeColor = Color.White;
            lblTime.Location = new Point(lblProgramTime.Location.X, btnCancel.Location.Y);

            // Puts the list directly above OK; `AddWashActBtn` positions the activity buttons from
            // this location, so it must run after this line.
            ProgramItemListview.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - ProgramItemListview.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            ProgramItemListview.ForeColor = WeltarixColors.WeltarixBlue;

            BackColor = WeltarixColors.WeltarixBlue;
            txtProgramName.BackColor = Color.White;
            txtProgramName.Font = new Font(btnConfirm.Font.Name, btnConfirm.Font.Size, FontStyle.Bold);
            txtProgramName.ForeColor = WeltarixColors.WeltarixBlue;
            // The name box is centred horizontally and placed 6 scaled pixels above the list.
            txtProgramName.Location = new Point((Width / 2) - txtProgramName.Width / 2, ProgramItemListview.Location.Y - txtProgramName.Height - Convert.ToInt32(6 * Declarations.dpiScale));
                       
            ProgramNameLabel nflogo = new ProgramNameLabel();
            nflogo.Location = new Point((Width / 2) - nflogo.Width / 2, txtProgramName.Location.Y - nflogo.Height - Convert.ToInt32(Declarations.dpiScale * 20));
            Controls.Add(nflogo);
            
            // Indexes follow the designer's AddRange order: 0 is Edit and 1 is Remove.
            contextMenu.Items[1].Text = Lang.rm.GetString("Delete");
            contextMenu.Items[0].Text = Lang.rm.GetString("Edit");
            
            this.washInstallation = washInstallation;
            // Must come after `washInstallation` is assigned, because the buttons are built from
            // its activity list.
            AddWashActBtn();
        }

        //for editing a program
        public WashProgramcfg(InstallationParam washInstallation, int programID, Point tmploc) : this(washInstallation, tmploc)
        {
            // FindIndex returns -1 when no stored program has this ID, which selects the
            // new-program branch.
            programIndex = washInstallation.WashPrograms.FindIndex(x => x.ProgramID == programID);
            if (programIndex > -1)
            {
                // Builds `program` through the WashProgramItem constructor from the stored entry;
                // the list in `washInstallation` is not assigned here.
                program = new WashProgramItem(washInstallation.WashPrograms[programIndex]);
                txtProgramName.Text = program.ProgramName;
            }

            //for adding a program
            else
            {
                program = new WashProgramItem();
                // The default name joins the localised "Program" text and the ID; for example, ID
                // 3 gives "Program 3" in English.
                txtProgramName.Text = Lang.rm.GetString("Program") + " " + Convert.ToString(programID);
                program.ProgramID = (ushort)programID;
            }            
            // Created after `program` because the step handlers use both; it receives the
            // installation that is current at this moment.
            washStep = new WashStep(washInstallation);
            UpdateListview();
        }

        private void AddWashStepButton_Click(object sender, EventArgs e)
        {
            // `AddActivity` returns null when nothing was created, and in that case the form is
            // left unchanged.
            WashActivity bAct = new WashActivity(washInstallation, Navigation.FormCenterLocation(this));
            WashActivityItem tmpAct = bAct.AddActivity();
            if (tmpAct != null)
            {
                washInstallation.WashActivities.Add(tmpAct);

                // The activity buttons (tagged with their ID) and their labels are recreated from
                // washInstallation.WashActivities so that the new activity gets its own button.
                // The loop counts down, as Dispose removes the control from Controls.
                for (int cnt = Controls.Count - 1; cnt >= 0; cnt--)
                {
                    if ((Controls[cnt].Tag != null) || (Controls[cnt] is WScfgLabel))
                    {
                        Controls[cnt].Dispose();
                    }
                }
                AddWashActBtn();
            }
        }

        private void IOConfigButton_Click(object sender, EventArgs e)
        {
            // IO setup works on a new InstallationParam built from the current one; the form's
            // reference is replaced only when the dialog returns OK. After that, only the list is
            // refreshed and the activity buttons are not rebuilt.
            InstallationParam InstallationParameters = new InstallationParam(washInstallation);
            // The object initializer hides the buttons of the setup dialog's other modes and shows
            // only Done.
            if (new IOsetup(InstallationParameters, Location){btnOK = { Visible = false }, btnNext = { Visible = false }, btnEditWashProgram = { Visible = false }, btnDone = { Visible = true }}.ShowDialog() == DialogResult.OK)
            {
                washInstallation = InstallationParameters;
                UpdateListview();
            }
        }

        /// <summary>
        /// Stacks one button and label per activity in a column to the right of the list. At a
        /// dpiScale of 1, buttons are 29 high with a 5-pixel gap, so button i sits at list.Y +
        /// 34*i; for example, i = 2 gives +68.
        /// </summary>
        private void AddWashActBtn()
        {
            FlatStyleButton btnAct;
            for (var i = 0; i < washInstallation.WashActivities.Count; i++)
            {
                WashActivity wsact = new WashActivity(washInstallation, washInstallation.WashActivities[i].ActivityID, Navigation.FormCenterLocation(this));

                // The location that `AddButton` receives is overwritten on the next line.
                btnAct = wsact.AddButton(ProgramItemListview.Location.X + ProgramItemListview.Size.Width, ProgramItemListview.Location.Y, washStepButtonWidth, i);
                btnAct.Location = new Point(ProgramItemListview.Location.X + ProgramItemListview.Size.Width + Convert.ToInt32(5 * Declarations.dpiScale), ProgramItemListview.Location.Y + ((washStepButtonHeight + (int)(5 * Declarations.dpiScale)) * i));
                btnAct.MouseDown += btnAct_MouseDown;
                Controls.Add(btnAct);
                Controls.Add(wsact.AddLabel(btnAct.Location.X, btnAct.Location.Y));


            }
        }
        /// <summary>
        /// Ctrl+left starts a drag that carries the button's Tag (the activity ID) as text for
        /// `ListView_DragDrop`. A plain left click appends a step at index `stepItems.Count`. Other
        /// mouse buttons do nothing.
        /// </summary>
        private void btnAct_MouseDown(object sender, MouseEventArgs e)
        {
            FlatStyleButton btnActivity = sender as FlatStyleButton;
            int activityIndex = 0;
            if (btnActivity != null)
            {
                if ((ModifierKeys & Keys.Control) == Keys.Control && e.Button == MouseButtons.Left)
                {
                    // Returns so that a Ctrl-drag does not also append a step the way a plain
                    // click does.
                    btnActivity.DoDragDrop(Convert.ToString(btnActivity.Tag), DragDropEffects.Copy);
                    return;
                }
                if (e.Button == MouseButtons.Left)
                {
                    // Tag holds the activity ID boxed as UInt16, so the unboxing cast needs
                    // exactly that type.
                    activityIndex = washInstallation.WashActivities.FindIndex(x => x.ActivityID == (UInt16)btnActivity.Tag);
                    if (washStep.AddStep(program, washInstallation.WashActivities[activityIndex], program.stepItems.Count))
                    {

                        UpdateListview();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a snapshot of the selected step, applies the edited one, and then recounts the
        /// program's actions. If the count exceeds MAXACTIONSINPROGRAM, the snapshot is restored
        /// and a warning is shown. A null result from `EditStep` leaves the step unchanged. The
        /// method is reached from the context menu, which opens only when a row is selected.
        /// </summary>
        private void EditStep_Click(object sender, EventArgs e)
        {
            WashStepItem tempWashStepItem = new WashStepItem(program.stepItems[ProgramItemListview.SelectedIndices[0]]);

            washStepitm = washStep.EditStep(program.stepItems[ProgramItemListview.SelectedIndices[0]]);
            if (washStepitm != null)
            {
                program.stepItems[ProgramItemListview.SelectedIndices[0]] = washStepitm;
                if (WashProgram.CalculateNoOfActions(program, washInstallation.WashActivities) > Declarations.MAXACTIONSINPROGRAM)
                {
                    program.stepItems[ProgramItemListview.SelectedIndices[0]] = tempWashStepItem;
                    MessageBox.Show(Lang.rm.GetString("ActionsExceeded"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
                UpdateListview();
            }
        }

        private void ListView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (ProgramItemListview.SelectedItems.Count > 0)
                {
                    // The menu opens only with a selection, which lets the Edit and Remove
                    // handlers read `SelectedIndices[0]`.
                    contextMenu.Show(Control.MousePosition);
                    contextMenu.Visible = true;
                }

                else contextMenu.Visible = false;
            }
        }
        /// <summary>
        /// Dragging a selected row carries a ListViewItem with all 10 sub-items, matching the 10
        /// columns added by `initlistview`. Its data type is what marks the drag as a reorder; the
        /// drop handler uses the current selection rather than this item's text.
        /// </summary>
        private void ListView_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem dragitm = new ListViewItem();

            if ((e.Button == MouseButtons.Left) && (ProgramItemListview.SelectedItems.Count > 0))
            {
                dragitm = new ListViewItem(new[] { ProgramItemListview.SelectedItems[0].SubItems[0].Text, ProgramItemListview.SelectedItems[0].SubItems[1].Text, ProgramItemListview.SelectedItems[0].SubItems[2].Text, ProgramItemListview.SelectedItems[0].SubItems[3].Text, ProgramItemListview.SelectedItems[0].SubItems[4].Text, ProgramItemListview.SelectedItems[0].SubItems[5].Text, ProgramItemListview.SelectedItems[0].SubItems[6].Text, ProgramItemListview.SelectedItems[0].SubItems[7].Text, ProgramItemListview.SelectedItems[0].SubItems[8].Text, ProgramItemListview.SelectedItems[0].SubItems[9].Text });
                ProgramItemListview.DoDragDrop(dragitm, DragDropEffects.Move);
            }
        }
        /// <summary>
        /// A ListViewItem means a row is being reordered (Move), text means an activity button is
        /// being dropped (Copy), and anything else is refused.
        /// </summary>
        private void ListView_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
                e.Effect = DragDropEffects.Move;

            else if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// For text drops, a row under the cursor gives the insert index and empty space appends at
        /// Count. For row drops, empty space targets the last index. For example, with 4 steps,
        /// dragging row 0 onto row 2 removes it, leaving [1,2,3], and then inserts it at 2, giving
        /// [1,2,0,3].
        /// </summary>
        private void ListView_DragDrop(object sender, DragEventArgs e)
        {
            int movedIndex = 0;
            int dropIndex = 0;

            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                Point cp = ProgramItemListview.PointToClient(new Point(e.X, e.Y));

                if (ProgramItemListview.GetItemAt(cp.X, cp.Y) != null)
                    dropIndex = ProgramItemListview.GetItemAt(cp.X, cp.Y).Index;
                else dropIndex = ProgramItemListview.Items.Count;

                // The text is the activity ID written by `btnAct_MouseDown` through
                // Convert.ToString(Tag).
                UInt16 activityID = Convert.ToUInt16(e.Data.GetData(DataFormats.Text));
                if (washStep.AddStep(program, washInstallation.WashActivities.Find(x => x.ActivityID == activityID), dropIndex))
                {
                    UpdateListview();
                }
            }

            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                Point tmpPoint = ProgramItemListview.PointToClient(new Point(e.X, e.Y));

                if (ProgramItemListview.GetItemAt(tmpPoint.X, tmpPoint.Y) != null)
                    dropIndex = ProgramItemListview.GetItemAt(tmpPoint.X, tmpPoint.Y).Index;
                else dropIndex = ProgramItemListview.Items.Count - 1;

                movedIndex = ProgramItemListview.SelectedIndices[0];
                WashStepItem tempWashStepItem = program.stepItems[movedIndex];
                // Removing first shifts later rows up one place, so the item lands at `dropIndex`
                // of the shortened list.
                program.stepItems.RemoveAt(movedIndex);
                program.stepItems.Insert(dropIndex, tempWashStepItem);
                UpdateListview();
            }
        }
        /// <summary>
        /// Rebuilds every row from `program.stepItems`, with row numbers taken from the loop index.
        /// If a step cannot be converted, the method warns, stops adding rows and sets DialogResult
        /// to Ignore, which closes the modal form.
        /// </summary>
        private void UpdateListview()
        {
            initlistview();
            for (int i = 0; i < program.stepItems.Count; i++)
            {
                washStepitm = program.stepItems[i];

                if (washStepitm.ToListViewItem(i, washInstallation) == null)
                {
                    MessageBox.Show(Lang.rm.GetString("ErrorInLoadedProgramData"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    DialogResult = System.Windows.Forms.DialogResult.Ignore;
                    break;
                }
                ProgramItemListview.Items.Add(washStepitm.ToListViewItem(i, washInstallation));
            }
            // The total time is recomputed from all steps on every rebuild, so it always tracks
            // the list.
            lblTime.Text = WashProgram.ProgramTimeToString(program, washInstallation.WashActivities);
        }
        /// <summary>
        /// Clear removes columns as well as rows, so the 10 columns are re-added on each call. For
        /// example, at a dpiScale of 1.25, a base width of 30 gives 37.5, which rounds to even as
        /// 38.
        /// </summary>
        private void initlistview()
        {
            ProgramItemListview.Clear();
            ProgramItemListview.Columns.Add(Lang.rm.GetString("NumberShort"), Convert.ToUInt16(Declarations.dpiScale * 30), HorizontalAlignment.Center);
            ProgramItemListview.Columns.Add(Lang.rm.GetString("WashStep"), Convert.ToUInt16(Declarations.dpiScale * 100), HorizontalAlignment.Center);
            ProgramItemListview.Columns.Add(Lang.rm.GetString("Product"), Convert.ToUInt16(Declarations.dpiScale * 80), HorizontalAlignment.Center);
            ProgramItemListview.Columns.Add(Lang.rm.GetString("Time"), Convert.ToUInt16(Declarations.dpiScale * 90), HorizontalAlignment.Center);
            ProgramItemListview.Columns.Add(Lang.rm.GetString("Pressure"), Convert.ToUInt16(Declarations.dpiScale * 65), HorizontalAlignment.Center);
            ProgramItemListview.Columns.Add(Lang.rm.GetString("Area") + " A", Convert.ToUInt16(Declarations.dpiScale * 85), HorizontalAlignment.Center);
            ProgramItemListview.Columns.Add(Lang.rm.GetString("Area") + " B", Convert.ToUInt16(Declarations.dpiScale * 85), HorizontalAlignment.Center);
            ProgramItemListview.Columns.Add(Lang.rm.GetString("Area") + " C", Convert.ToUInt16(Declarations.dpiScale * 85), HorizontalAlignment.Center);
            ProgramItemListview.Columns.Add(Lang.rm.GetString("Area") + " D", Convert.ToUInt16(Declarations.dpiScale * 85), HorizontalAlignment.Center);
            ProgramItemListview.Columns.Add(Lang.rm.GetString("Area") + " E", Convert.ToUInt16(Declarations.dpiScale * 85), HorizontalAlignment.Center);
        }
        /// <summary>
        /// Lets through only ASCII letters, digits, space and Backspace; setting Handled to true
        /// drops any other key.
        /// </summary>
        private void txtProgramName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') ||
                (e.KeyChar >= 'a' && e.KeyChar <= 'z') ||
                (e.KeyChar >= '0' && e.KeyChar <= '9') ||
                e.KeyChar == ' ' ||
                e.KeyChar == (char)Keys.Back)
            {
                e.Handled = false;
            }
            else e.Handled = true;
        }
        /// <summary>
        /// Reached only through the context menu, which opens when a row is selected.
        /// </summary>
        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            program.stepItems.RemoveAt(ProgramItemListview.SelectedIndices[0]);
            UpdateListview();
        }
        private void lstView_KeyDown(object sender, KeyEventArgs e)
        {
            // Checks the selection first, because `SelectedIndices[0]` would throw on an empty
            // selection.
            if (ProgramItemListview.SelectedItems.Count > 0 && e.KeyCode == Keys.Delete)
            {
                program.stepItems.RemoveAt(ProgramItemListview.SelectedIndices[0]);
                UpdateListview();
            }
        }

        /// <summary>
        /// Requires a non-blank name and at least one step; otherwise a warning is shown and the
        /// dialog stays open. The name is copied into `program` only here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtProgramName.Text))
            {
                MessageBox.Show(Lang.rm.GetString("PleaseEnterProgramName"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (program.stepItems.Count == 0)
            {
                MessageBox.Show(Lang.rm.GetString("PleaseAddWashSteps"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                program.ProgramName = txtProgramName.Text;
                DialogResult = DialogResult.OK;
            }
        }

        private void ExitLabel_MouseClick(object sender, EventArgs e)
        {
            // Setting DialogResult on the modal form closes it with Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Function for minimization of form.
        /// </summary>
        private void lblMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

    }
}
