/*
 * Lets the user edit one WashActivityItem: its name, its pressure-control and mix-product flags,
 * and its ordered list of wash actions. Palette buttons append an action on a plain left click, or
 * start a text drag carrying the action code when Ctrl is held. List rows can be dragged to
 * reorder them, removed with Delete or the context menu, or edited. Every change builds a fresh
 * WashAction over ActItem, calls one method on it, then UpdateListview rebuilds the ListView from
 * ActItem.Actions. OK copies the name and flags into ActItem and sets DialogResult.OK only when a
 * name is given and at least one action exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    public partial class WashActivityForm : Form
    {
        /// <summary>
        /// Holds the row most recently built by UpdateListview; it is only read there, right after
        /// being set.
        /// </summary>
        private ListViewItem listItem;

        private FlatStyleButton btnCancel;

        private FlatStyleButton btnConfirm;

        /// <summary>
        /// Recreated over ActItem before each edit, so no WashAction outlives a single user
        /// operation.
        /// </summary>
        private WashAction washaction;

        private FlatStyleButton btnWaitForInput;

        /// <summary>
        /// Starts as an empty item; the two-argument constructor replaces it with the caller's
        /// item.
        /// </summary>
        public WashActivityItem ActItem { get; set; } = new WashActivityItem();

        /// <summary>
        /// Side length of each action palette button: 40 units scaled by Declarations.dpiScale, so
        /// a scale of 1.5 gives 60 pixels.
        /// </summary>
        private int ActButtonDefX = Convert.ToInt32(Declarations.dpiScale * 40);

        private int ActButtonDefY = Convert.ToInt32(Declarations.dpiScale * 40);

        /// <summary>
        /// Centres the form on the given point; for a 440×406 form and a centre of (800, 500),
        /// Location becomes (580, 297).
        /// </summary>
        public WashActivityForm(Point ParentCenterLocation)
        {
            InitializeComponent();

            // With Manual start position, Windows keeps the Location set below instead of choosing
            // its own.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(ParentCenterLocation.X - this.Width / 2, ParentCenterLocation.Y - this.Height / 2);

            // The form has no border, so the shared Navigation handlers are hooked to the form's
            // own mouse events and to the two labels that act as close and minimize buttons.
            MouseDown += Navigation.frm_MouseDown;
            MouseMove += Navigation.frm_MouseMove;
            MouseUp += Navigation.frm_MouseUp;
            ExitLabel.MouseEnter += Navigation.lblMouseEnter;
            ExitLabel.MouseLeave += Navigation.lblMouseLeave;
            ExitLabel.MouseClick += ExitLabel_MouseClick;
            lblMinimize.MouseEnter += Navigation.lblMouseEnter;
            lblMinimize.MouseLeave += Navigation.lblMouseLeave;
            lblMinimize.MouseClick += lblMinimize_MouseClick;

            BackColor = WeltarixColors.WeltarixBlue;

            // Layout is built bottom-up: Cancel sits 10 scaled pixels from the lower left, and
            // each later control reads the Location of one placed before it, so reordering these
            // blocks breaks the positions.
            btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(Convert.ToInt32(10 * Declarations.dpiScale), this.Height - btnCancel.Height - Convert.ToInt32(10 * Declarations.dpiScale));
            Controls.Add(btnCancel);

            btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            btnConfirm.ConfirmButton();
            btnConfirm.Click += OK_Button_Click;
            // OK goes 6 scaled pixels above Cancel; at scale 1 with 23-pixel buttons on a 406-high
            // form, Cancel's Y is 373 and OK's is 344.
            btnConfirm.Location = new Point(Convert.ToInt32(10 * Declarations.dpiScale), btnCancel.Location.Y - btnConfirm.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            Controls.Add(btnConfirm);

            // Menu items are renamed by index, so this relies on the designer adding Remove first
            // and Edit second.
            contextMenuStrip1.Items[0].Text = Lang.rm.GetString("Delete");
            contextMenuStrip1.Items[1].Text = Lang.rm.GetString("Edit");

            // The list sits directly above the new OK button; the designer's OK_Button and
            // Cancel_Button stay hidden, and btnConfirm reuses OK_Button_Click.
            ActivityList.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - ActivityList.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            ActivityList.ForeColor = WeltarixColors.WeltarixBlue;

            WaNameTextBox.BackColor = Color.White;
            WaNameTextBox.Font = new Font(btnConfirm.Font.Name, btnConfirm.Font.Size, FontStyle.Bold);
            WaNameTextBox.TextAlign = HorizontalAlignment.Center;
            WaNameTextBox.ForeColor = WeltarixColors.WeltarixBlue;
            // Centres the name box horizontally over the list and puts it 6 scaled pixels above
            // the list.
            WaNameTextBox.Location = new Point(ActivityList.Location.X + ActivityList.Width / 2 - WaNameTextBox.Width / 2, ActivityList.Location.Y - WaNameTextBox.Height - Convert.ToInt32(6 * Declarations.dpiScale));

            lblName.Location = new Point(WaNameTextBox.Location.X + WaNameTextBox.Width / 2 - lblName.Width / 2, WaNameTextBox.Location.Y - lblName.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            lblName.Font = new Font(WaNameTextBox.Font.FontFamily, 9, FontStyle.Regular);
            lblName.Text = Lang.rm.GetString("WashStepName");

            MixProdCheckbox.Font = lblName.Font;
            MixProdCheckbox.Text = Lang.rm.GetString("MixProduct");

            PressureControlCheckbox.Font = lblName.Font;
            PressureControlCheckbox.Text = Lang.rm.GetString("PressureControl");

            // A new ProgramNameLabel instance is centred on the form above the name label; the
            // designer's hidden label of the same name is left as it is.
            ProgramNameLabel ProgName = new ProgramNameLabel();
            ProgName.Location = new Point(this.Width / 2 - ProgName.Width / 2, lblName.Location.Y - ProgName.Height - Convert.ToInt32(Declarations.dpiScale * 12));
            Controls.Add(ProgName);           

            // Both check boxes go to the right of the list, the pressure box level with the list's
            // top and the mix box below it.
            PressureControlCheckbox.Location = new Point(ActivityList.Location.X + ActivityList.Width + Convert.ToInt32(6 * Declarations.dpiScale), ActivityList.Location.Y);
            MixProdCheckbox.Location = new Point(PressureControlCheckbox.Location.X, PressureControlCheckbox.Location.Y +  PressureControlCheckbox.Height + Convert.ToInt32(6 * Declarations.dpiScale));

            // Each palette button stores its action code as a ushort in Tag; btnAction_MouseDown
            // reads it back, and the tooltip looks up the localized text by the enum member name
            // for that code.
            btnWaitForInput = new FlatStyleButton("", ActButtonDefX, ActButtonDefY);
            btnWaitForInput.Tag = (ushort)Declarations.WashActions._WaitForInput;
            btnWaitForInput.BackgroundImage = global::HybridFoamaticUserInterface.Properties.Resources.Input;
            // The first palette column is stacked upward from the list's bottom edge:
            // wait-for-input, then deactivate output, then activate output.
            btnWaitForInput.Location = new Point(PressureControlCheckbox.Location.X, ActivityList.Location.Y + ActivityList.Height - btnWaitForInput.Height);
            btnWaitForInput.InvertColors();
            toolTip1.SetToolTip(btnWaitForInput, Lang.rm.GetString(Enum.GetName(typeof(Declarations.WashActions), btnWaitForInput.Tag)) + "\n" + Lang.rm.GetString("HoldCTRLforDragDrop"));
            btnWaitForInput.MouseDown += btnAction_MouseDown;
            Controls.Add(btnWaitForInput);

            FlatStyleButton btnDeactivateOutput = new FlatStyleButton("", ActButtonDefX, ActButtonDefY);
            btnDeactivateOutput.Tag = (ushort)Declarations.WashActions._DeActivateOutput;
            btnDeactivateOutput.BackgroundImage = global::HybridFoamaticUserInterface.Properties.Resources.DeactOutput;
            btnDeactivateOutput.Location = new Point(PressureControlCheckbox.Location.X, btnWaitForInput.Location.Y - btnDeactivateOutput.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            toolTip1.SetToolTip(btnDeactivateOutput, Lang.rm.GetString(Enum.GetName(typeof(Declarations.WashActions), btnDeactivateOutput.Tag)) + "\n" + Lang.rm.GetString("HoldCTRLforDragDrop"));
            btnDeactivateOutput.MouseDown += btnAction_MouseDown;
            Controls.Add(btnDeactivateOutput);

            FlatStyleButton btnActivateOutput = new FlatStyleButton("", ActButtonDefX, ActButtonDefY);
            btnActivateOutput.Tag = (ushort)Declarations.WashActions._ActivateOutput;
            btnActivateOutput.BackgroundImage = global::HybridFoamaticUserInterface.Properties.Resources.ActOutput;
            btnActivateOutput.Location = new Point(PressureControlCheckbox.Location.X, btnDeactivateOutput.Location.Y - btnActivateOutput.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            toolTip1.SetToolTip(btnActivateOutput, Lang.rm.GetString(Enum.GetName(typeof(Declarations.WashActions), btnActivateOutput.Tag)) + "\n" + Lang.rm.GetString("HoldCTRLforDragDrop"));
            btnActivateOutput.MouseDown += btnAction_MouseDown;
            Controls.Add(btnActivateOutput);

            FlatStyleButton btnPause = new FlatStyleButton("", ActButtonDefX, ActButtonDefY);
            btnPause.Tag = (ushort)Declarations.WashActions._ActionPause;
            btnPause.BackgroundImage = global::HybridFoamaticUserInterface.Properties.Resources.Pause;
            // Pause sits beside btnDeactivateOutput, and Wait beside btnActivateOutput, forming a
            // two-column grid.
            btnPause.Location = new Point(PressureControlCheckbox.Location.X + btnDeactivateOutput.Width + Convert.ToInt32(6 * Declarations.dpiScale), btnDeactivateOutput.Location.Y);
            btnPause.InvertColors();
            toolTip1.SetToolTip(btnPause, Lang.rm.GetString(Enum.GetName(typeof(Declarations.WashActions), btnPause.Tag)) + "\n" + Lang.rm.GetString("HoldCTRLforDragDrop"));
            btnPause.MouseDown += btnAction_MouseDown;
            Controls.Add(btnPause);

            FlatStyleButton btnWait = new FlatStyleButton("", ActButtonDefX, ActButtonDefY);
            btnWait.Tag = (ushort)Declarations.WashActions._WaitStepTime;
            btnWait.BackgroundImage = global::HybridFoamaticUserInterface.Properties.Resources.Wait;
            btnWait.Location = new Point(btnPause.Location.X, btnActivateOutput.Location.Y);
            btnWait.InvertColors();
            toolTip1.SetToolTip(btnWait, Lang.rm.GetString(Enum.GetName(typeof(Declarations.WashActions), btnWait.Tag)) + "\n" + Lang.rm.GetString("HoldCTRLforDragDrop"));
            btnWait.MouseDown += btnAction_MouseDown;
            Controls.Add(btnWait);

            // The "Wash Action" heading goes just above the top row of palette buttons.
            lblActivity.Location = new Point(PressureControlCheckbox.Location.X, btnActivateOutput.Location.Y - lblActivity.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            lblActivity.Text = Lang.rm.GetString("WashAction");

            LogoPictureBox logo = new LogoPictureBox();
            logo.Location = new Point(this.Width / 2 - logo.Width / 2, btnCancel.Location.Y + btnCancel.Size.Height - logo.Height);
            Controls.Add(logo);

            // Runs even for an empty item so the column headers appear.
            UpdateListview();
        }

        /// <summary>
        /// The chained constructor runs first and has already drawn the empty default item, so the
        /// list is refreshed again after ActItem is replaced.
        /// </summary>
        public WashActivityForm(WashActivityItem actitm, Point ParentCenterLocation)
            : this(ParentCenterLocation)
        {
            ActItem = actitm;
            WaNameTextBox.Text = actitm.Name;
            PressureControlCheckbox.Checked = actitm.PressControl;
            MixProdCheckbox.Checked = actitm.MixProduct;
            UpdateListview();
        }

        /// <summary>
        /// With Ctrl and the left button, the Tag is sent as decimal text, which
        /// ActivityList_DragDrop turns back into a ushort; a plain left click appends the action at
        /// once. Other buttons do nothing.
        /// </summary>
        private void btnAction_MouseDown(object sender, MouseEventArgs e)
        {
            FlatStyleButton button = sender as FlatStyleButton;

            if (button != null)
            {
                if ((ModifierKeys & Keys.Control) == Keys.Control && e.Button == MouseButtons.Left)
                {
                    button.DoDragDrop(Convert.ToString(button.Tag), DragDropEffects.Copy | DragDropEffects.Move);
                }
                else if (e.Button == MouseButtons.Left)
                {
                    washaction = new WashAction(ActItem);
                    washaction.AddAction(Convert.ToUInt16(button.Tag));
                    UpdateListview();
                }
            }
        }

        /// <summary>
        /// Removes the row at the first selected index; the list has MultiSelect off, so at most
        /// one row is selected.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActivityList.SelectedItems.Count > 0)
            {
                washaction = new WashAction(ActItem);
                washaction.RemoveAction(ActivityList.SelectedIndices[0]);
                UpdateListview();
            }
        }

        /// <summary>
        /// Actions of type WaitStepTime are not edited, matching the hidden Edit item in
        /// ActivityList_MouseUp. The check indexes ActItem.Actions with the list index, relying on
        /// row i showing Actions[i].
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActivityList.SelectedItems.Count > 0 && ActItem.Actions[ActivityList.SelectedIndices[0]].ActionType != (ushort)Declarations.WashActions._WaitStepTime)
            {
                washaction = new WashAction(ActItem);
                washaction.EditAction(ActivityList.SelectedIndices[0]);
                UpdateListview();
            }
        }

        /// <summary>
        /// On failure DialogResult stays unset, so the form stays open for correction; name and
        /// flags are written to ActItem only on success.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(WaNameTextBox.Text) || ActItem.Actions.Count == 0)
            {
                MessageBox.Show(Lang.rm.GetString("EnterNameAddActions"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ActItem.MixProduct = MixProdCheckbox.Checked;
                ActItem.PressControl = PressureControlCheckbox.Checked;
                ActItem.Name = WaNameTextBox.Text;

                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Accepts ASCII letters, digits, space and backspace (character code 8) and swallows all
        /// other typed characters; the designer also caps the text at 15 characters.
        /// </summary>
        private void WaNameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == ' ') || (e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Holding the left button while the mouse moves starts a move-drag of the selected row,
        /// whose ListViewItem payload ActivityList_DragDrop treats as a reorder.
        /// </summary>
        private void ActivityList_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (ActivityList.SelectedItems.Count > 0)
                {
                    ActivityList.DoDragDrop(ActivityList.SelectedItems[0], DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// A right click with a row selected shows the menu at the cursor, hiding Edit for
        /// WaitStepTime actions; any other click hides the menu.
        /// </summary>
        private void ActivityList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (ActivityList.SelectedItems.Count > 0)
                {
                    contextMenuStrip1.Visible = true;
                    if (ActItem.Actions[ActivityList.SelectedIndices[0]].ActionType == (ushort)Declarations.WashActions._WaitStepTime)
                    {
                        editToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        editToolStripMenuItem.Visible = true;
                    }
                    contextMenuStrip1.Show(Control.MousePosition);
                }
                else
                {
                    contextMenuStrip1.Visible = false;
                }
            }
            else
            {
                contextMenuStrip1.Visible = false;
            }
        }

        /// <summary>
        /// Handles two payloads: text from a palette button inserts a new action, and a
        /// ListViewItem from the list itself moves a row.
        /// </summary>
        private void ActivityList_DragDrop(object sender, DragEventArgs e)
        {
            int itmInd = 0;

            washaction = new WashAction(ActItem);

            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                // Drop coordinates arrive in screen space and must be converted before hit-testing
                // the rows.
                Point pnt = ActivityList.PointToClient(new Point(e.X, e.Y));

                // Dropping onto a row inserts the action at that row's index; dropping below the
                // last row appends it.
                if (ActivityList.GetItemAt(pnt.X, pnt.Y) != null)
                {
                    itmInd = ActivityList.GetItemAt(pnt.X, pnt.Y).Index;
                    washaction.InsertNewAction(Convert.ToUInt16(e.Data.GetData(DataFormats.Text)), itmInd);
                }
                else
                {
                    washaction.AddAction(Convert.ToUInt16(e.Data.GetData(DataFormats.Text)));
                }

                UpdateListview();
            }

            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                if (ActivityList.SelectedItems.Count > 0)
                {
                    int rowIndex = 0;
                    itmInd = 0;
                    Point pnt = ActivityList.PointToClient(new Point(e.X, e.Y));

                    // Dropping below the rows moves to the last index; with three rows, dragging
                    // row 0 onto empty space calls MoveAction(0, 2).
                    if (ActivityList.GetItemAt(pnt.X, pnt.Y) != null)
                    {
                        itmInd = ActivityList.GetItemAt(pnt.X, pnt.Y).Index;
                    }
                    else
                    {
                        itmInd = ActivityList.Items.Count - 1;
                    }

                    rowIndex = ActivityList.SelectedIndices[0];

                    // A second WashAction is made here, separate from the one built at the start
                    // of the method.
                    washaction = new WashAction(ActItem);
                    washaction.MoveAction(rowIndex, itmInd);
                    UpdateListview();
                }
            }
        }

        /// <summary>
        /// Each effect chosen here must be one the drag source offered: palette buttons offer Copy
        /// or Move, list rows only Move.
        /// </summary>
        private void ActivityList_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                // List item - allow only move.
                e.Effect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(DataFormats.Text))
            {
                // Text item - allow only copy.
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                // Unrecognized data - reject it.
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The Delete key does the same as the Remove menu item for the selected row.
        /// </summary>
        private void ActivityList_KeyDown(object sender, KeyEventArgs e)
        {
            if (ActivityList.SelectedItems.Count > 0 && e.KeyCode == Keys.Delete)
            {
                washaction = new WashAction(ActItem);
                washaction.RemoveAction(ActivityList.SelectedIndices[0]);
                UpdateListview();
            }
        }

        /// <summary>
        /// Clear drops the columns as well as the items, so the three columns are re-added on each
        /// refresh.
        /// </summary>
        private void UpdateListview()
        {
            ActivityList.Clear();

            ActivityList.Columns.Add(Lang.rm.GetString("NumberShort"), Convert.ToInt32(Declarations.dpiScale * 40), HorizontalAlignment.Center);
            ActivityList.Columns.Add(Lang.rm.GetString("Activity"), Convert.ToInt32(Declarations.dpiScale * 120), HorizontalAlignment.Center);
            ActivityList.Columns.Add(Lang.rm.GetString("Function_Time"), Convert.ToInt32(Declarations.dpiScale * 130), HorizontalAlignment.Center);

            for (int i = 0; i < ActItem.Actions.Count; i++)
            {
                // Rows are numbered from 1; an action whose ToListViewItem returns null gets no
                // row.
                listItem = ActItem.Actions[i].ToListViewItem(i + 1);

                if (listItem != null)
                {
                    ActivityList.Items.Add(listItem);
                }
            }
        }

        /// <summary>
        /// Assigning a DialogResult closes a form shown with ShowDialog, so this acts as Cancel.
        /// </summary>
        private void ExitLabel_MouseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void lblMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
    }
}
