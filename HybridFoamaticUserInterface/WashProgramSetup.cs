/*
 * A borderless setup form that shows an installation's wash activities and wash programs as
 * generated buttons, and lets the user add, edit, copy and delete them through WashActivity and
 * WashProgram helpers that open their own dialogs. The visible add, OK, Cancel and IO buttons are
 * built in the constructor and placed relative to hidden designer controls. After each change,
 * updateForm disposes every control that has a Tag or is a WScfgLabel and rebuilds the buttons
 * from the installation's lists. While a child dialog runs this form hides, then re-centers on
 * where that dialog was. IO setup edits a copy of the installation, which replaces the current one
 * only when that dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace HybridFoamaticUserInterface
{
    public class WashProgramSetup : Form
    {

        /// <summary>
        /// The installation whose activity and program lists this form shows and changes; returned
        /// by WashInstallation and replaced after a confirmed IO setup.
        /// </summary>
        private InstallationParam washInstallation;

        /// <summary>
        /// Height unit for program buttons and for spacing; at dpiScale 1.5 it is 37.5, which
        /// Convert.ToUInt16 rounds to 38.
        /// </summary>
        private ushort programButtonSize = Convert.ToUInt16(Declarations.dpiScale * 25);

        /// <summary>
        /// Helper for whichever activity was handled last; addWashActivityButton and
        /// CopyWashActivity use it, so it must be set before they run.
        /// </summary>
        private WashActivity washact;
        /// <summary>
        /// Activity button last created, clicked or right-clicked; the context menu handlers read
        /// its Tag as the activity ID.
        /// </summary>
        private FlatStyleButton actButton;

        /// <summary>
        /// Program button last created, clicked or right-clicked; its Tag holds the ProgramID as a
        /// ushort.
        /// </summary>
        private FlatStyleButton progButton;
        /// <summary>
        /// Helper for whichever program was handled last; addWashProgramButton and CopyWashProgram
        /// use it.
        /// </summary>
        private WashProgram washprog;

        private FlatStyleButton btnConfirm;
        private FlatStyleButton btnCancel;
        private FlatStyleButton btnIOSetup;
        private FlatStyleButton btnAddWshstp;
        private FlatStyleButton btnAddWshPrg;

        /// <summary>
        /// Designer container owning the tooltip and both context menus, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button AddWashProgramButton;
        private System.Windows.Forms.Button AddWashStepButton;
        private System.Windows.Forms.Label ProgramNameLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextWashStepButton;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextWashProgramButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripProgramRemove;
        private System.Windows.Forms.Label ExitLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripProgramCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripActivityCopy;
        private System.Windows.Forms.Label lblMinimize;

        /// <summary>
        /// Constructor for create new installation
        /// </summary>
        public WashProgramSetup(InstallationParam wshprg, Point ParentCenterLocation)
        {
            // Must run first: the code below reads positions of designer controls and the context
            // menu items it creates.
            InitializeComponent();

            // The form has no border or title bar (FormBorderStyle.None), so its mouse events go
            // to the shared Navigation handlers.
            this.MouseDown += new MouseEventHandler(Navigation.frm_MouseDown);
            this.MouseMove += new MouseEventHandler(Navigation.frm_MouseMove);
            this.MouseUp += new MouseEventHandler(Navigation.frm_MouseUp);

            ExitLabel.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            ExitLabel.MouseLeave += new EventHandler(Navigation.lblMouseLeave);
            ExitLabel.MouseClick += new MouseEventHandler(this.ExitLabel_MouseClick);

            lblMinimize.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            lblMinimize.MouseLeave += new EventHandler(Navigation.lblMouseLeave);
            lblMinimize.MouseClick += new MouseEventHandler(this.lblMinimize_MouseClick);

            this.BackColor = WeltarixColors.WeltarixBlue;

            // Centers the form on the given point; with width 825 the left edge is 412 pixels left
            // of that point.
            this.Location = new Point(ParentCenterLocation.X - this.Width / 2, ParentCenterLocation.Y - this.Height / 2);

            // A new ProgramNameLabel instance, separate from the hidden designer field of the same
            // name that later layout reads.
            ProgramNameLabel washprgname = new ProgramNameLabel();
            
            washprgname.Location = new Point(this.Width / 2 - washprgname.Width / 2, Convert.ToInt32(40 * Declarations.dpiScale));
            this.Controls.Add(washprgname);

            //Add wash step button
            btnAddWshstp = new FlatStyleButton(Lang.rm.GetString("AddWashStep"));
            // Placed below the hidden designer add-program button; at dpiScale 1 this is 124 + 38
            // + 4 * 25 + 20 = 282.
            btnAddWshstp.Location = new System.Drawing.Point(this.Width / 2 - btnAddWshstp.Width / 2, AddWashProgramButton.Location.Y + AddWashProgramButton.Height + 4 * programButtonSize + Convert.ToInt32(20 * Declarations.dpiScale));
            btnAddWshstp.Click += new System.EventHandler(this.AddWashActivityButton_Click);
            this.Controls.Add(btnAddWshstp);

            //Add wash program button
            btnAddWshPrg = new FlatStyleButton(Lang.rm.GetString("AddWashprogram"));
            btnAddWshPrg.Size = new System.Drawing.Size(btnAddWshPrg.Size.Width + Convert.ToInt32(106 * Declarations.dpiScale), btnAddWshPrg.Size.Height);
            // Sits 5 scaled pixels under the hidden designer name label, so 67 + 25 + 5 = 97 at
            // dpiScale 1.
            btnAddWshPrg.Location = new System.Drawing.Point(this.Width / 2 - btnAddWshPrg.Width / 2, this.ProgramNameLabel.Location.Y + this.ProgramNameLabel.Height + Convert.ToInt32(5 * Declarations.dpiScale));
            btnAddWshPrg.Click += new System.EventHandler(this.AddWashProgramButton_Click);
            this.Controls.Add(btnAddWshPrg);

            // Cancel button
            btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            // Clicking closes a modal form with Cancel without needing a handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(Convert.ToInt32(10 * Declarations.dpiScale), this.Height - btnCancel.Height - Convert.ToInt32(10 * Declarations.dpiScale));
            this.Controls.Add(btnCancel);

            // OK button
            btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            btnConfirm.ConfirmButton();
            btnConfirm.Click += new EventHandler(this.btnOK_Click);
            // Stacked 6 scaled pixels above Cancel; it has no DialogResult here, so btnOK_Click
            // decides whether the form closes.
            btnConfirm.Location = new System.Drawing.Point(Convert.ToInt32(10 * Declarations.dpiScale), btnCancel.Location.Y - btnConfirm.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            this.Controls.Add(btnConfirm);

            // IO Setup button
            btnIOSetup = new FlatStyleButton(Lang.rm.GetString("IOSetup"));
            btnIOSetup.DeclineButton();
            // Double height to fit the two-line text set next.
            btnIOSetup.Size = new Size(btnIOSetup.Size.Width + Convert.ToInt32(10 * Declarations.dpiScale), btnIOSetup.Size.Height * 2);
            btnIOSetup.Text = Lang.rm.GetString("IO") + Environment.NewLine + Lang.rm.GetString("Setup");
            btnIOSetup.Click += new EventHandler(this.IOSetupButton_Click);
            btnIOSetup.Location = new System.Drawing.Point(this.Width - Convert.ToInt32(12 * Declarations.dpiScale) - btnIOSetup.Width, btnConfirm.Location.Y);
            this.Controls.Add(btnIOSetup);

            //logo
            LogoPictureBox pbox = new LogoPictureBox();
            pbox.Location = new Point(this.Width / 2 - pbox.Width / 2, btnCancel.Location.Y + btnCancel.Size.Height - pbox.Height);
            this.Controls.Add(pbox);

            // Index 0 is delete and 1 is copy, matching the AddRange order in InitializeComponent.
            contextWashStepButton.Items[0].Text = Lang.rm.GetString("Delete");
            contextWashStepButton.Items[1].Text = Lang.rm.GetString("Copy");
            contextWashProgramButton.Items[0].Text = Lang.rm.GetString("Delete");
            contextWashProgramButton.Items[1].Text = Lang.rm.GetString("Copy");

            washInstallation = wshprg;
            // washInstallation must be set first, since updateForm builds every button from its
            // lists.
            updateForm();
        }

        /// <summary>
        /// formfrom changes only the buttons: Fromsetup shows Next and Back, FromEdit makes OK
        /// close the form directly with OK instead of opening the save dialog, and both hide IO
        /// setup. Other values keep the defaults.
        /// </summary>
        public WashProgramSetup(InstallationParam wshprg, int formfrom, Point tmploc)
            : this(wshprg, tmploc)
        {
            switch (formfrom)
            {
                case (int)Declarations.FormFunction.Fromsetup:
                btnConfirm.Text = Lang.rm.GetString("Next");
                btnCancel.Text = Lang.rm.GetString("Back");
                btnIOSetup.Visible = false;
                break;
            case (int)Declarations.FormFunction.FromEdit:
                btnConfirm.Click -= new EventHandler(this.btnOK_Click);
                btnConfirm.DialogResult = DialogResult.OK;
                btnIOSetup.Visible = false;
                break;
            }
        }


        public InstallationParam WashInstallation
        {
            get { return washInstallation; }
        }

        /// <summary>
        /// The caller must first point washprog at the program being shown. The button goes at the
        /// OK button's X, 5 scaled pixels below the add-program button, with washProgramCount
        /// passed as its position; a label from the same helper is added at the button's location.
        /// </summary>
        private void addWashProgramButton(int washProgramCount)
        {
            progButton = washprog.AddButton(btnConfirm.Location.X, btnAddWshPrg.Location.Y + btnAddWshPrg.Size.Height +
                (int)(5 * Declarations.dpiScale), programButtonSize, washProgramCount, true);

            // The context menu opens on right press.
            progButton.MouseDown += new MouseEventHandler(this.WashProgramButton_MouseDown);
            progButton.Click += new EventHandler(this.EditWashProgram);
            this.Controls.Add(progButton);
            this.Controls.Add(washprog.AddLabel(progButton.Location.X, progButton.Location.Y));
        }

        /// <summary>
        /// The button is added with the count taken before the new program is appended, so with 3
        /// programs it gets position 3, the slot the new program then fills. A null result adds
        /// nothing.
        /// </summary>
        private void AddWashProgramButton_Click(object sender, EventArgs e)
        {
            washprog = new WashProgram(washInstallation, Navigation.FormCenterLocation(this));
            Hide();
            WashProgramItem washItemProgram = washprog.AddProgram();
            if (washItemProgram != null)
            {
                addWashProgramButton(washInstallation.WashPrograms.Count);
                washInstallation.WashPrograms.Add(washItemProgram);
            }
            Location = new System.Drawing.Point(washprog.FrmWashprglocCenter.X - this.Width / 2, washprog.FrmWashprglocCenter.Y - this.Height / 2);
            Show();
        }

        /// <summary>
        /// The Tag holds the ProgramID, and FindIndex turns it into the list position passed to the
        /// helper's edit dialog; the form is rebuilt afterwards so name changes show.
        /// </summary>
        private void EditWashProgram(object sender, EventArgs e)
        {
            progButton = sender as FlatStyleButton;

            if (progButton != null)
            {
                int index = washInstallation.WashPrograms.FindIndex(x => x.ProgramID == (ushort)progButton.Tag);
                Hide();
                washprog = new WashProgram(washInstallation, new System.Drawing.Point(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2));
                washprog.EditWashProgram(washInstallation.WashPrograms[index]);

                this.Location = new System.Drawing.Point(washprog.FrmWashprglocCenter.X - this.Width / 2,
                    washprog.FrmWashprglocCenter.Y - this.Height / 2);
                updateForm();
                Show();
            }
        }

        /// <summary>
        /// Runs from the context menu, so progButton is the button that was right-clicked, and
        /// washprog is whichever helper was created last.
        /// </summary>
        private void CopyWashProgram(object sender, EventArgs e)
        {
            washprog.CopyWashProgram((ushort)progButton.Tag);
            addWashProgramButton(WashInstallation.WashPrograms.Count);
            updateForm();
        }

        /// <summary>
        /// Copy is enabled only while the installation has fewer than PROGRAMNO programs; any other
        /// button hides the menu.
        /// </summary>
        private void WashProgramButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                progButton = sender as FlatStyleButton;
                if (progButton != null)
                {
                    toolStripProgramCopy.Enabled = washInstallation.WashPrograms.Count < Declarations.PROGRAMNO;
                    contextWashProgramButton.Visible = true;
                    contextWashProgramButton.Show(System.Windows.Forms.Control.MousePosition);
                }
            }
            else
                contextWashProgramButton.Visible = false;
        }

        /// <summary>
        /// A helper built for the clicked program's ID does the delete, then the form is rebuilt
        /// from the changed list.
        /// </summary>
        private void washProgramRemove(object sender, EventArgs e)
        {
            washprog = new WashProgram(washInstallation, (ushort)progButton.Tag, new System.Drawing.Point(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2));
            washprog.DeleteWashProgram();
            updateForm();
        }

        /// <summary>
        /// Same as addWashProgramButton but for washact, below the add-step button and sized by
        /// StepButtonSize.
        /// </summary>
        private void addWashActivityButton(int activityCount)
        {
            actButton = washact.AddButton(btnAddWshstp.Location.X, btnAddWshstp.Location.Y + btnAddWshstp.Size.Height +
                (int)(5 * Declarations.dpiScale), Declarations.StepButtonSize, activityCount);

            actButton.MouseDown += new MouseEventHandler(this.WashActivityButton_MouseDown);
            actButton.Click += new EventHandler(this.EditWashActivity);

            this.Controls.Add(actButton);
            this.Controls.Add(washact.AddLabel(actButton.Location.X, actButton.Location.Y));

        }

        /// <summary>
        /// Unlike programs, the activity is appended first, so its position is Count - 1: with 2
        /// activities the new one gets 2.
        /// </summary>
        private void AddWashActivityButton_Click(object sender, EventArgs e)
        {
            Hide();
            washact = new WashActivity(washInstallation, new System.Drawing.Point(Location.X + this.Width / 2, Location.Y + this.Height / 2));
            WashActivityItem washactvtemp = washact.AddActivity();
            if (washactvtemp != null)
            {
                washInstallation.WashActivities.Add(washactvtemp);
                addWashActivityButton(washInstallation.WashActivities.Count - 1);
            }
            Location = new System.Drawing.Point(washact.FrmWashActlocCenter.X - this.Width / 2, washact.FrmWashActlocCenter.Y - this.Height / 2);
            Show();
        }

        /// <summary>
        /// The Tag holds the ActivityID; FindIndex maps it to the list position the edit dialog
        /// receives.
        /// </summary>
        private void EditWashActivity(object sender, EventArgs e)
        {
            actButton = sender as FlatStyleButton;

            if (actButton != null)
            {
                Hide();
                int index = washInstallation.WashActivities.FindIndex(x => x.ActivityID == (ushort)actButton.Tag);
                washact = new WashActivity(washInstallation, new System.Drawing.Point(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2));
                washact.EditWashActivity(washInstallation.WashActivities[index]);
                Location = new System.Drawing.Point(washact.FrmWashActlocCenter.X - this.Width / 2, washact.FrmWashActlocCenter.Y - this.Height / 2);
                Show();
                updateForm();
            }
        }

        private void CopyWashActivity(object sender, EventArgs e)
        {
            washact.CopyWashActivity((ushort)actButton.Tag);
            addWashActivityButton(WashInstallation.WashActivities.Count - 1);
            updateForm();
        }

        private void WashActivityButton_MouseDown(object sender, MouseEventArgs e)
        {
            //Right mouse button opens the activity context menu
            if (e.Button == MouseButtons.Right)
            {
                actButton = sender as FlatStyleButton;
                if (actButton != null)
                {
                    contextWashStepButton.Visible = true;
                    // Copy is enabled only while the installation has fewer than MAXACTIVITIES
                    // activities.
                    toolStripActivityCopy.Enabled = washInstallation.WashActivities.Count < Declarations.MAXACTIVITIES;
                    contextWashStepButton.Show(System.Windows.Forms.Control.MousePosition);
                }
            }
            //any other mouse button closes the context menu
            else
                contextWashStepButton.Visible = false;
        }

        /// <summary>
        /// actButton comes from the right-click that opened the menu; its Tag selects the activity
        /// to remove.
        /// </summary>
        private void WashActivityRemove_Click(object sender, EventArgs e)
        {
            washact = new WashActivity(washInstallation, (ushort)actButton.Tag, Navigation.FormCenterLocation(this));
            washact.removeWashActivity();
            updateForm();
        }

        /// <summary>
        /// Counts per step the actions of its activity, one more when that activity mixes products,
        /// and one more for each selected area beyond the first. Activities are read at ActivityID
        /// - 1, so IDs are taken as 1-based list positions. Example: 4 actions, mix on, areas
        /// {1,3,0,0,0} gives 4 + 1 + 1 = 6.
        /// </summary>
        private ushort addWashActivityCnt(WashProgramItem programItem, InstallationParam programParam)
        {
            ushort programstepcnt = 0;
            byte selectedAreaCnt = 0;
            //Add wash activities
            for (byte cnt = 0; cnt < programItem.stepItems.Count; cnt++)
            {
                programstepcnt += (ushort)programParam.WashActivities[programItem.stepItems[cnt].ActivityID - 1].Actions.Count();
                //Mix product counts one
                if (programParam.WashActivities[programItem.stepItems[cnt].ActivityID - 1].MixProduct == true)
                    programstepcnt++;

                //Area counts
                selectedAreaCnt = 0;
                for (byte cnt1 = 0; cnt1 < programItem.stepItems[cnt].Area.Length; cnt1++)
                    if (programItem.stepItems[cnt].Area[cnt1] > 0)
                        selectedAreaCnt++;
                if (selectedAreaCnt > 1)
                    programstepcnt += --selectedAreaCnt;
            }
            return programstepcnt;
        }
            
        /// <summary>
        /// Walks the controls backwards because disposing a control removes it from Controls and
        /// shifts the later indexes. Controls with no Tag that are not WScfgLabel, such as the
        /// fixed buttons, stay.
        /// </summary>
        private void updateForm()
        {
            //Remove all dynamically generated objects from controls
            for (int cnt = this.Controls.Count - 1; cnt >= 0; cnt--)
                if ((this.Controls[cnt].Tag != null) || (this.Controls[cnt] is WScfgLabel))
                    this.Controls[cnt].Dispose();

            //Add wash activities
            for (int cnt = 0; cnt < washInstallation.WashActivities.Count; cnt++)
            {
                // washact is set to each activity's helper before addWashActivityButton reads it,
                // with the list position as the button's index.
                washact = new WashActivity(washInstallation, washInstallation.WashActivities[cnt].ActivityID, Navigation.FormCenterLocation(this));
                addWashActivityButton(cnt);
            }

            //Add wash program
            for (int cnt = 0; cnt < washInstallation.WashPrograms.Count; cnt++)
            {
                // Same pairing for programs: the helper for program cnt is created before its
                // button.
                washprog = new WashProgram(washInstallation, washInstallation.WashPrograms[cnt].ProgramID, Navigation.FormCenterLocation(this));
                addWashProgramButton(cnt);
            }
        }
  
        /// <summary>
        /// Opens the save/download dialog modally while this form is hidden. OK sets this form's
        /// DialogResult to OK, which closes it when shown modally; Cancel brings it back
        /// re-centered.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            NewFoamatic msg = new NewFoamatic((int)Declarations.MachineState.SaveDownload, washInstallation, Navigation.FormCenterLocation(this));
            Hide();
            DialogResult result = msg.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.Location = Navigation.CenterForm(this, msg);
                this.DialogResult = DialogResult.OK;
            }
            else if (result == DialogResult.Cancel)
            {
                //return to this form
                this.Location = Navigation.CenterForm(this, msg);
                Show();
            }
            msg.Dispose();
        }

        /// <summary>
        /// IO setup works on a copy of the installation, so leaving that dialog without OK drops
        /// every change; only OK swaps the copy in and rebuilds the buttons. Its confirm, next and
        /// edit buttons are hidden and only Done is shown.
        /// </summary>
        private void IOSetupButton_Click(object sender, EventArgs e)
        {
            InstallationParam wiconf = new InstallationParam(washInstallation);

            IOsetup frmiosetup = new IOsetup(wiconf, Navigation.FormCenterLocation(this));
            frmiosetup.btnConfirm.Visible = false;
            frmiosetup.btnNext.Visible = false;
            frmiosetup.btnEditWashProgram.Visible = false;
            frmiosetup.btnDone.Visible = true;
            Hide();

            if (frmiosetup.ShowDialog() == DialogResult.OK)
            {
                washInstallation = wiconf;
                updateForm();
            }
            Location = Navigation.CenterForm(this, frmiosetup);
            Show();
            frmiosetup.Dispose();
        }

        /// <summary>
        /// Closes the form with Cancel, the same result as the Cancel button.
        /// </summary>
        private void ExitLabel_MouseClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void lblMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and context menus, when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The add buttons, name label and picture it creates are hidden and only
        /// serve as layout anchors for the constructor. Both Copy menu items start disabled and are
        /// enabled on right-click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WashProgramSetup));
            this.AddWashProgramButton = new System.Windows.Forms.Button();
            this.AddWashStepButton = new System.Windows.Forms.Button();
            this.ProgramNameLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextWashStepButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripActivityCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextWashProgramButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripProgramRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripProgramCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMinimize = new System.Windows.Forms.Label();
            this.contextWashStepButton.SuspendLayout();
            this.contextWashProgramButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // AddWashProgramButton
            // 
            this.AddWashProgramButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddWashProgramButton.Location = new System.Drawing.Point(13, 124);
            this.AddWashProgramButton.Name = "AddWashProgramButton";
            this.AddWashProgramButton.Size = new System.Drawing.Size(153, 38);
            this.AddWashProgramButton.TabIndex = 3;
            this.AddWashProgramButton.Text = "Add wash program";
            this.AddWashProgramButton.UseVisualStyleBackColor = true;
            this.AddWashProgramButton.Visible = false;
            this.AddWashProgramButton.Click += new System.EventHandler(this.AddWashProgramButton_Click);
            // 
            // AddWashStepButton
            // 
            this.AddWashStepButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddWashStepButton.Location = new System.Drawing.Point(517, 124);
            this.AddWashStepButton.Name = "AddWashStepButton";
            this.AddWashStepButton.Size = new System.Drawing.Size(135, 38);
            this.AddWashStepButton.TabIndex = 4;
            this.AddWashStepButton.Text = "Add wash step";
            this.AddWashStepButton.UseVisualStyleBackColor = true;
            this.AddWashStepButton.Visible = false;
            this.AddWashStepButton.Click += new System.EventHandler(this.AddWashActivityButton_Click);
            // 
            // ProgramNameLabel
            // 
            this.ProgramNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProgramNameLabel.Location = new System.Drawing.Point(0, 67);
            this.ProgramNameLabel.Name = "ProgramNameLabel";
            this.ProgramNameLabel.Size = new System.Drawing.Size(464, 25);
            this.ProgramNameLabel.TabIndex = 13;
            this.ProgramNameLabel.Text = "Hybrid Foamatic Service Tool";
            this.ProgramNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ProgramNameLabel.Visible = false;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 10;
            this.toolTip1.ReshowDelay = 100;
            // 
            // contextWashStepButton
            // 
            this.contextWashStepButton.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextWashStepButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem,
            this.toolStripActivityCopy});
            this.contextWashStepButton.Name = "contextMenuStrip1";
            this.contextWashStepButton.Size = new System.Drawing.Size(118, 48);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.WashActivityRemove_Click);
            // 
            // toolStripActivityCopy
            // 
            this.toolStripActivityCopy.Enabled = false;
            this.toolStripActivityCopy.Name = "toolStripActivityCopy";
            this.toolStripActivityCopy.Size = new System.Drawing.Size(117, 22);
            this.toolStripActivityCopy.Text = "Copy";
            this.toolStripActivityCopy.Click += new System.EventHandler(this.CopyWashActivity);
            // 
            // contextWashProgramButton
            // 
            this.contextWashProgramButton.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextWashProgramButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgramRemove,
            this.toolStripProgramCopy});
            this.contextWashProgramButton.Name = "contextMenuStrip1";
            this.contextWashProgramButton.Size = new System.Drawing.Size(118, 48);
            // 
            // toolStripProgramRemove
            // 
            this.toolStripProgramRemove.Name = "toolStripProgramRemove";
            this.toolStripProgramRemove.Size = new System.Drawing.Size(117, 22);
            this.toolStripProgramRemove.Text = "Remove";
            this.toolStripProgramRemove.Click += new System.EventHandler(this.washProgramRemove);
            // 
            // toolStripProgramCopy
            // 
            this.toolStripProgramCopy.Enabled = false;
            this.toolStripProgramCopy.Name = "toolStripProgramCopy";
            this.toolStripProgramCopy.Size = new System.Drawing.Size(117, 22);
            this.toolStripProgramCopy.Text = "Copy";
            this.toolStripProgramCopy.Click += new System.EventHandler(this.CopyWashProgram);
            // 
            // ExitLabel
            // 
            this.ExitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(791, 9);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 25;
            this.ExitLabel.Text = "×";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Image = global::HybridFoamaticUserInterface.Properties.Resources.Weltarix_FOOD;
            this.pictureBox1.Location = new System.Drawing.Point(0, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(229, 44);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // lblMinimize
            // 
            this.lblMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMinimize.AutoSize = true;
            this.lblMinimize.BackColor = System.Drawing.Color.Transparent;
            this.lblMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMinimize.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinimize.ForeColor = System.Drawing.Color.White;
            this.lblMinimize.Location = new System.Drawing.Point(776, 9);
            this.lblMinimize.Name = "lblMinimize";
            this.lblMinimize.Size = new System.Drawing.Size(19, 19);
            this.lblMinimize.TabIndex = 82;
            this.lblMinimize.Text = "_";
            // 
            // WashProgramSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(825, 530);
            this.Controls.Add(this.lblMinimize);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.ProgramNameLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.AddWashStepButton);
            this.Controls.Add(this.AddWashProgramButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WashProgramSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.contextWashStepButton.ResumeLayout(false);
            this.contextWashProgramButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
