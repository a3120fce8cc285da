/*
 * Modal dialog that collects the parameter for one wash action and returns it in ActItem. The main
 * constructor lays out the form and shows either a seconds box for a pause or a list of output or
 * input functions. The copy constructor then preselects an existing item's value. Picking an
 * entry, or typing a valid pause, sets the parameter and enables confirm. Confirming stamps
 * ActionType and closes with OK; cancel or the × label closes with Cancel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace HybridFoamaticUserInterface
{
    public partial class WashActionForm : Form
    {
        /// <summary>
        /// This is always a fresh object, never the item passed to the copy constructor; WashAction
        /// reads it only after OK.
        /// </summary>
        public WashActionItem ActItem { get; } = new WashActionItem();
        ushort action;
        /// <summary>
        /// These runtime buttons take the place of the designer's hidden btnOK and Cancel_Button.
        /// </summary>
        FlatStyleButton btnConfirm;
        FlatStyleButton btnCancel;
        /// <summary>
        /// Margins of 6 pixels scaled by dpiScale, used to place controls.
        /// </summary>
        int defXdist = Convert.ToInt32(Declarations.dpiScale * 6);
        int defYdist = Convert.ToInt32(Declarations.dpiScale * 6);
        public WashActionForm(ushort act)
        {
            InitializeComponent();
            action = act;
            // Action 0 gets no caption; every other value uses its WashActions name as the
            // resource key.
            if (action != 0)
            {
                this.Text = Lang.rm.GetString(Enum.GetName(typeof(Declarations.WashActions), action));
                lblActionType.Text = Lang.rm.GetString(Enum.GetName(typeof(Declarations.WashActions), action));
            }
            else
            {
                this.Text = "";
                lblActionType.Text = "";
            }

            this.BackColor = WeltarixColors.WeltarixBlue;
            txtPortSubFunction.ForeColor = WeltarixColors.WeltarixBlue;
            cboPortParam.BackColor = WeltarixColors.WeltarixBlue;
            cboPortParam.ForeColor = Color.White;
            cboPortParam.Location = new Point(defXdist * 2, lblActionType.Location.Y + lblActionType.Height + 2 * defYdist);

            btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            btnConfirm.ConfirmButton();
            // Confirm sits two margins above the bottom of the form. Cancel shares its row, and
            // its right edge lines up with the combo box.
            btnConfirm.Location = new Point(defXdist * 2, this.Height - btnConfirm.Height - 2 * defYdist);
            // btnConfirm has no DialogResult of its own; btnOK_Click sets the form's DialogResult,
            // which closes the modal dialog.
            btnConfirm.Click += this.btnOK_Click;
            // It stays disabled until a list entry is picked or a valid pause value is typed.
            btnConfirm.Enabled = false;
            this.Controls.Add(btnConfirm);
            btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            btnCancel.Location = new Point(cboPortParam.Location.X + cboPortParam.Width - btnCancel.Width, btnConfirm.Location.Y);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnCancel);

            this.lblSec.Text = Lang.rm.GetString("SecondsShort");

            ExitLabel.Click += ExitLabel_Click;
            ExitLabel.MouseEnter += ExitLabel_MouseEnter;
            ExitLabel.MouseLeave += ExitLabel_MouseLeave;

            this.cboPortParam.Items.Clear();
            switch (action)
            {
                case (ushort)Declarations.WashActions._ActionPause:
                    txtPortSubFunction.Visible = true;
                    lblSec.Visible = true;
                    break;
                case (ushort)Declarations.WashActions._DeActivateOutput:
                case (ushort)Declarations.WashActions._ActivateOutput:
                    foreach (int a in Enum.GetValues(typeof(Declarations.Outputfunctions)))
                    {
                        // Only output functions with values up to 7 are offered.
                        if (a <= 7)
                            cboPortParam.Items.Add(Lang.rm.GetString(Enum.GetName(typeof(Declarations.Outputfunctions),a)));
                    }
                    this.cboPortParam.Visible = true;
                    break;
                case (ushort)Declarations.WashActions._WaitForInput:
                    // The loop runs once, so only input function 1 is offered.
                    for(int a = 1; a < 2; a++)
                        cboPortParam.Items.Add(Lang.rm.GetString(Enum.GetName(typeof(Declarations.Inputfunctions), a)));
                    this.cboPortParam.Visible = true;
                    break;
            }
        }
        /// <summary>
        /// Chains to the main constructor so the controls and list items exist before the stored
        /// value is applied.
        /// </summary>
        public WashActionForm(WashActionItem wa) : this(wa.ActionType)
        {
            switch (action)
            {
                case (ushort)Declarations.WashActions._ActionPause:
                    // Setting the text raises TextChanged, which validates it and enables confirm.
                    txtPortSubFunction.Text = wa.ActionParameter.ToString();
                    break;
                case (ushort)Declarations.WashActions._DeActivateOutput:
                case (ushort)Declarations.WashActions._ActivateOutput:
                    // The stored output code maps to a list position: below 6 subtract 1,
                    // otherwise subtract 2, so 3 selects index 2 and 7 selects index 5. Setting
                    // SelectedIndex raises SelectedIndexChanged, which writes
                    // ActItem.ActionParameter from that position.
                    if(wa.ActionParameter < 6)
                        cboPortParam.SelectedIndex = wa.ActionParameter-1;
                    else
                        cboPortParam.SelectedIndex = wa.ActionParameter - 2;
                    break;
                case (ushort)Declarations.WashActions._WaitForInput:
                        cboPortParam.SelectedIndex = wa.ActionParameter - 1;
                    break;
            }
        }

        private void cboPortParam_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (action)
            {
                case (ushort)Declarations.WashActions._WaitForInput:
                    var inputFunctions = Enum.GetValues(typeof(Declarations.Inputfunctions)).Cast<Declarations.Inputfunctions>().ToList();
                    // The selected position indexes the enum values in ascending value order, and
                    // the value found there becomes the parameter.
                    ActItem.ActionParameter = (short)inputFunctions[cboPortParam.SelectedIndex];
                    break;
                case (ushort)Declarations.WashActions._DeActivateOutput:
                case (ushort)Declarations.WashActions._ActivateOutput:
                    var outputFunctions = Enum.GetValues(typeof(Declarations.Outputfunctions)).Cast<Declarations.Outputfunctions>().ToList();
                    ActItem.ActionParameter = (short)outputFunctions[cboPortParam.SelectedIndex];
                    break;
            }
            btnConfirm.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (action == (ushort)Declarations.WashActions._ActionPause)
            {
                // The pause is read only on confirm; TextChanged has already limited it to 1
                // through 9999, which fits a short.
                ActItem.ActionParameter = Convert.ToInt16(txtPortSubFunction.Text);
            }
            // ActionType is set only here, so ActItem has no type until the user confirms.
            ActItem.ActionType = action;
            this.DialogResult = DialogResult.OK;
        }

        #region Form Graphics

        private void txtPortSubFunction_TextChanged(object sender, EventArgs e)
        {
            // Empty text disables OK without a warning.
            if (txtPortSubFunction.Text == string.Empty)
            {
                btnConfirm.Enabled = false;
            }
            else
            {
                ushort pauseSeconds;
                if (ushort.TryParse(txtPortSubFunction.Text, out pauseSeconds))
                {
                    // "0" parses but fails the range and warns. "70000" is too large for ushort,
                    // so TryParse fails and the else branch warns.
                    if (pauseSeconds >= 1 && pauseSeconds <= 9999)
                    {
                       btnConfirm.Enabled = true;
                    }
                    else
                    {
                       btnConfirm.Enabled = false;
                        MessageBox.Show(Lang.rm.GetString("ValueOutOfRange") + "\n" + Lang.rm.GetString("ValueMustBeBetween") + "1 " + Lang.rm.GetString("And") + " 9999", Lang.rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                   btnConfirm.Enabled = false;
                    MessageBox.Show(Lang.rm.GetString("ValueOutOfRange") + "\n" + Lang.rm.GetString("ValueMustBeBetween") + "1 " + Lang.rm.GetString("And") + " 9999", Lang.rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void txtPortSubFunction_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (character 8) reach the box; other keys are swallowed.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
                e.Handled = true;
        }

        private void ExitLabel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, matching the cancel button.
            this.DialogResult = DialogResult.Cancel;
        }
        private void ExitLabel_MouseEnter(object sender, EventArgs e)
        {
            // Highlights the × while the pointer is over it; MouseLeave makes it transparent
            // again.
            ExitLabel.BackColor = WeltarixColors.ButtonHighlight;
        }
        private void ExitLabel_MouseLeave(object sender, EventArgs e)
        {
            ExitLabel.BackColor = Color.Transparent;
        }
        #endregion
    }
}
