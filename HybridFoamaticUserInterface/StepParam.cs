/*
 * A modal form that edits one step of a wash program. The first constructor stacks the group
 * boxes, localizes the labels and calls adaptView. adaptView reads the chosen activity's actions
 * to decide which of the Time, Pressure, Areas and Product groups are enabled, and fills their
 * lists. The second constructor chains to the first, so the lists already exist when it selects an
 * existing step's values by their text. btnOK_Click checks every enabled group and highlights the
 * incomplete ones; when all pass, it writes the choices into ProgramStepItm and closes with
 * DialogResult.OK. txtTimeMin_ValueChanged caps the step time at 166 min 39 s (166 * 60 + 39 =
 * 9999 seconds).
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace HybridFoamaticUserInterface
{
    public partial class StepParam : Form
    {
        // Private fields
        private InstallationParam washInstallation;
        /// <summary>
        /// Position of the edited activity within washInstallation.WashActivities. actID must exist
        /// there, because this value is used directly as a list index in the constructor.
        /// </summary>
        private int actIndex;
        /// <summary>
        /// Kept only so that btnOK_Click can copy it into ProgramStepItm.ActivityID.
        /// </summary>
        private int activityID;

        // Controls
        private FlatStyleButton btnCancel;
        private FlatStyleButton btnConfirm;
        internal System.Windows.Forms.Label lblAreaA;
        internal System.Windows.Forms.ComboBox cboAreaA;
        internal System.Windows.Forms.ComboBox cboAreaB;
        internal System.Windows.Forms.ComboBox cboAreaC;
        internal System.Windows.Forms.Label lblAreaE;
        internal System.Windows.Forms.ComboBox cboAreaD;
        internal System.Windows.Forms.Label lblAreaD;
        internal System.Windows.Forms.ComboBox cboAreaE;
        internal System.Windows.Forms.Label lblAreaC;
        internal System.Windows.Forms.Label lblAreaB;
        public System.Windows.Forms.GroupBox grbProduct;
        private System.Windows.Forms.Label lblProd2;
        private System.Windows.Forms.Label lblProd1;
        internal System.Windows.Forms.ComboBox cboProduct2;
        public System.Windows.Forms.GroupBox grbPressure;
        internal System.Windows.Forms.ComboBox cboPressure;
        internal System.Windows.Forms.Label lblPressUnit;
        public System.Windows.Forms.GroupBox grbTime;
        internal System.Windows.Forms.Label lblMin;
        internal System.Windows.Forms.Label lblSec;
        public System.Windows.Forms.NumericUpDown txtTimeMin;
        public System.Windows.Forms.NumericUpDown txtTimeSec;
        public System.Windows.Forms.ComboBox cboProduct1;
        private System.Windows.Forms.GroupBox grbAreas;

        // Public properties
        public WashStepItem ProgramStepItm { get; } = new WashStepItem();

        public StepParam(InstallationParam washInstall, int actID)
        {
            // Must run first, because every step below reads sizes and locations set by the
            // designer code.
            InitializeComponent();

            this.washInstallation = washInstall;

            this.BackColor = WeltarixColors.WeltarixBlue;

            // Cancel Button
            this.btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            this.btnCancel.DeclineButton();
            // A button with a DialogResult closes the modal form with that result without any
            // handler, so Cancel never runs the validation.
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(this.grbAreas.Location.X, this.Height - this.btnCancel.Height - Convert.ToInt32(10 * Declarations.dpiScale));
            this.Controls.Add(this.btnCancel);

            // Confirm Button
            this.btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            this.btnConfirm.ConfirmButton();
            // Confirm has no DialogResult of its own. btnOK_Click sets the form's DialogResult
            // only when the input is valid, so invalid input keeps the dialog open.
            this.btnConfirm.Click += new System.EventHandler(btnOK_Click);
            // Layout is built from the bottom up. Both buttons sit 10 scaled pixels above the
            // bottom edge; Confirm is right-aligned with grbTime. Areas is then placed 6 scaled
            // pixels above the buttons, Time is aligned with the top of Areas, and Pressure and
            // Product stack under Time with 6-pixel gaps. Each position reads the one before, so
            // this order must be kept.
            this.btnConfirm.Location = new System.Drawing.Point(this.grbTime.Location.X + this.grbTime.Width - this.btnConfirm.Width, this.btnCancel.Location.Y);
            this.Controls.Add(this.btnConfirm);

            // Group Box Areas
            this.grbAreas.Location = new System.Drawing.Point(this.grbAreas.Location.X, this.btnCancel.Location.Y - this.grbAreas.Height - Convert.ToInt32(6 * Declarations.dpiScale));
            this.grbAreas.Text = Lang.rm.GetString("Areas");

            // Group Box Time
            this.grbTime.Location = new System.Drawing.Point(this.grbTime.Location.X, this.grbAreas.Location.Y);
            this.grbTime.Text = Lang.rm.GetString("Time");

            // Group Box Pressure
            this.grbPressure.Location = new System.Drawing.Point(this.grbTime.Location.X, this.grbTime.Location.Y + this.grbTime.Height + Convert.ToInt32(6 * Declarations.dpiScale));
            this.grbPressure.Text = Lang.rm.GetString("Pressure");

            // Group Box Product
            this.grbProduct.Location = new System.Drawing.Point(this.grbTime.Location.X, this.grbPressure.Location.Y + this.grbPressure.Height + Convert.ToInt32(6 * Declarations.dpiScale));
            this.grbProduct.Text = Lang.rm.GetString("Product");

            // Stored before the index lookup below. Every later use of actIndex assumes the lookup
            // found a match.
            activityID = actID;
            // Get the activity
            actIndex = washInstallation.WashActivities.FindIndex(x => x.ActivityID == actID);

            this.lblMin.Text = Lang.rm.GetString("MinutesShort");
            this.lblSec.Text = Lang.rm.GetString("SecondsShort");
            this.lblAreaA.Text = Lang.rm.GetString("Area") + " A";
            this.lblAreaB.Text = Lang.rm.GetString("Area") + " B";
            this.lblAreaC.Text = Lang.rm.GetString("Area") + " C";
            this.lblAreaD.Text = Lang.rm.GetString("Area") + " D";
            this.lblAreaE.Text = Lang.rm.GetString("Area") + " E";
            this.lblPressUnit.Text = Lang.rm.GetString("Bar");
            this.lblProd1.Text = Lang.rm.GetString("Product") + " 1";
            this.lblProd2.Text = Lang.rm.GetString("Product") + " 2";
            // The form has no border, so this title is not shown in a caption; the centered label
            // added below shows the same name.
            this.Text = washInstallation.WashActivities[actIndex].Name;

            // Add a program name label to confirm the program
            ProgramNameLabel progName = new ProgramNameLabel();
            progName.Font = new Font(progName.Font.FontFamily, progName.Font.Size, FontStyle.Regular);
            progName.Text = washInstallation.WashActivities[actIndex].Name;
            // Centers the label horizontally. For example, a 260-wide form and a 100-wide label
            // give x = 130 - 50 = 80.
            progName.Location = new System.Drawing.Point(this.Width/2 - progName.Width/2, Convert.ToInt32(Declarations.dpiScale * 10));
            this.Controls.Add(progName);

            // Set combo colors
            this.cboAreaA.ForeColor =
                this.cboAreaB.ForeColor =
                    this.cboAreaC.ForeColor =
                        this.cboAreaD.ForeColor =
                            this.cboAreaE.ForeColor =
                                this.cboProduct1.ForeColor =
                                    this.cboProduct2.ForeColor =
                                        this.cboPressure.ForeColor =
                                            this.txtTimeMin.ForeColor =
                                                this.txtTimeSec.ForeColor = WeltarixColors.WeltarixBlue;

            // Starts the Product box at its single-product height of 56 scaled pixels. adaptView
            // applies either 56 or 108 again if the activity uses a product valve.
            this.grbProduct.Size = new Size(this.grbProduct.Width, Convert.ToInt32(Declarations.dpiScale * 56)); // 56
            cboProduct1.Top = Convert.ToInt32(Declarations.dpiScale * 24); // 24

            // Runs last, so it enables groups and fills lists on controls that are already styled
            // and placed.
            adaptView(washInstallation.WashActivities[actIndex]);
        }

        /// <summary>
        /// Runs after the chained constructor, so adaptView has already filled the lists that the
        /// lookups below search.
        /// </summary>
        public StepParam(InstallationParam wi, WashStepItem ws) : this(wi, ws.ActivityID)
        {
            // Worked example: Time 9999 gives 166 min and a 39 s cap; Time 125 gives 2 min 5 s.
            // ws.Time must stay within 0 to 9999 seconds, because setting a NumericUpDown Value
            // above its Maximum throws ArgumentOutOfRangeException.
            if (ws.Time / 60 == 166)
            {
                txtTimeSec.Maximum = 39;
            }

            txtTimeMin.Value = ws.Time / 60;
            txtTimeSec.Value = ws.Time % 60;

            // A pressure below MINPRESS means no pressure. Otherwise the value is matched by its
            // text. Items.IndexOf returns -1 for a value that is not in the list, which leaves
            // nothing selected.
            if (ws.Pressure >= Declarations.MINPRESS)
            {
                cboPressure.SelectedIndex = cboPressure.Items.IndexOf(ws.Pressure.ToString());
            }
            else
            {
                cboPressure.SelectedIndex = -1;
            }

            // Product numbers are 1-based and 0 means none. For example, Product[0] = 3 looks up
            // ProductName[2] and selects the entry with that text.
            if (ws.Product[0] > 0)
            {
                cboProduct1.SelectedIndex = cboProduct1.Items.IndexOf(wi.ProductName[ws.Product[0] - 1]);
            }
            else
            {
                cboProduct1.SelectedIndex = -1;
            }

            if (ws.Product[1] > 0)
            {
                cboProduct2.SelectedIndex = cboProduct2.Items.IndexOf(wi.ProductName[ws.Product[1] - 1]);
            }
            else
            {
                cboProduct2.SelectedIndex = -1;
            }

            // Area numbers are 1-based, with 0 meaning none. Item 0 of each area list is "None",
            // so with distinct area names the found index equals the area number; btnOK_Click
            // relies on this when it stores SelectedIndex directly. If adaptView never filled the
            // area lists, the lookup gives -1.
            if (ws.Area[0] > 0)
            {
                cboAreaA.SelectedIndex = cboAreaA.Items.IndexOf(wi.AreaName[ws.Area[0] - 1]);
            }
            else
            {
                cboAreaA.SelectedIndex = -1;
            }

            if (ws.Area[1] > 0)
            {
                cboAreaB.SelectedIndex = cboAreaB.Items.IndexOf(wi.AreaName[ws.Area[1] - 1]);
            }
            else
            {
                cboAreaB.SelectedIndex = -1;
            }

            if (ws.Area[2] > 0)
            {
                cboAreaC.SelectedIndex = cboAreaC.Items.IndexOf(wi.AreaName[ws.Area[2] - 1]);
            }
            else
            {
                cboAreaC.SelectedIndex = -1;
            }

            if (ws.Area[3] > 0)
            {
                cboAreaD.SelectedIndex = cboAreaD.Items.IndexOf(wi.AreaName[ws.Area[3] - 1]);
            }
            else
            {
                cboAreaD.SelectedIndex = -1;
            }

            if (ws.Area[4] > 0)
            {
                cboAreaE.SelectedIndex = cboAreaE.Items.IndexOf(wi.AreaName[ws.Area[4] - 1]);
            }
            else
            {
                cboAreaE.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Rebuilds the pressure list from MINPRESS to MaxSatPress inclusive, which is MaxSatPress
        /// - MINPRESS + 1 entries, or none if MaxSatPress is smaller. Each action of washAct can
        /// then enable a group and refill lists. Later actions overwrite what earlier ones filled,
        /// so the order of the actions changes the result.
        /// </summary>
        private void adaptView(WashActivityItem washAct)
        {
            cboPressure.Items.Clear();
            for (int i=Declarations.MINPRESS; i <= washInstallation.MaxSatPress; i++)
            {
                cboPressure.Items.Add(Convert.ToString(i));
            }
            cboPressure.SelectedIndex = -1;

            // Actions without a matching case are ignored, and groups that no action enables stay
            // disabled, as set in the designer.
            for (int actionIndex=0; actionIndex < washAct.Actions.Count(); actionIndex++)
            {
                ushort actType = washAct.Actions[actionIndex].ActionType;

                switch (actType)
                {
                    // RINSE!
                    case (ushort) Declarations.WashActions._DeActivateOutput:
                    case (ushort) Declarations.WashActions._ActivateOutput:
                        // For output actions, the parameter selects which output is switched.
                        // Activating and deactivating the output are treated the same way.
                        int outputFunction = washAct.Actions[actionIndex].ActionParameter;
                        switch (outputFunction)
                        {
                            case (int) Declarations.Outputfunctions._AreaValve:  // Areas and time
                                // Each area list gets "None" at index 0, followed by the first
                                // AreaNo area names. AreaName must hold at least AreaNo entries.
                                cboAreaA.Items.Clear();
                                cboAreaB.Items.Clear();
                                cboAreaC.Items.Clear();
                                cboAreaD.Items.Clear();
                                cboAreaE.Items.Clear();
                                cboAreaA.Items.Add(Lang.rm.GetString("None"));
                                cboAreaB.Items.Add(Lang.rm.GetString("None"));
                                cboAreaC.Items.Add(Lang.rm.GetString("None"));
                                cboAreaD.Items.Add(Lang.rm.GetString("None"));
                                cboAreaE.Items.Add(Lang.rm.GetString("None"));
                                for (int i=0; i < Declarations.AreaNo; i++)
                                {
                                    cboAreaA.Items.Add(washInstallation.AreaName[i]);
                                    cboAreaB.Items.Add(washInstallation.AreaName[i]);
                                    cboAreaC.Items.Add(washInstallation.AreaName[i]);
                                    cboAreaD.Items.Add(washInstallation.AreaName[i]);
                                    cboAreaE.Items.Add(washInstallation.AreaName[i]);
                                }
                                this.grbAreas.Enabled = true;

                                break;

                            case (int) Declarations.Outputfunctions._RinseValve:  // Pressure and time
                            case (int) Declarations.Outputfunctions._ProductWaterValve:  // v_high-press.
                                
                                // Pressure is enabled here only if no product valve has enabled
                                // the Product group earlier. Without PressControl the group is
                                // disabled again and the entry reading 15 is preselected; if that
                                // entry is missing, IndexOf leaves nothing selected.
                                if (!this.grbProduct.Enabled) this.grbPressure.Enabled = true;
                                if (!washAct.PressControl)
                                {
                                    this.grbPressure.Enabled = false;
                                    this.cboPressure.SelectedIndex = cboPressure.Items.IndexOf(15.ToString());
                                }

                                break;

                            case (int) Declarations.Outputfunctions._ProductValve:  // Product pressure and time

                                // The product lists have no "None" entry, so their indices are
                                // 0-based product numbers; btnOK_Click adds 1 to each.
                                cboProduct1.Items.Clear();
                                cboProduct2.Items.Clear();
                                for (int i=0; i < this.washInstallation.NoOfProducts; i++)
                                {
                                    cboProduct1.Items.Add(washInstallation.ProductName[i]);
                                    cboProduct2.Items.Add(washInstallation.ProductName[i]);
                                }
                                this.grbProduct.Enabled = true;

                                this.cboPressure.Items.Clear();
                                // The pressure list is replaced by a range starting at
                                // MIN_FOAM_PRESS, and its first entry is preselected. An empty
                                // range leaves nothing selected.
                                for (int i=Declarations.MIN_FOAM_PRESS; i <= washInstallation.MaxSatPress; i++)
                                {
                                    this.cboPressure.Items.Add(Convert.ToString(i));
                                    this.cboPressure.SelectedIndex = 0;
                                    this.grbPressure.Enabled = true;
                                }
                                // The final enabled state comes from PressControl alone,
                                // overriding the enabling done inside the loop.
                                this.grbPressure.Enabled = washAct.PressControl;

                                // Mixing shows the second product list and grows the box to 108
                                // scaled pixels with Product 1 at 34. Otherwise the box shrinks to
                                // 56 with Product 1 at 24. Product 2 is cleared in both cases.
                                if (washAct.MixProduct)
                                {
                                    this.lblProd1.Visible = true;
                                    this.lblProd2.Visible = true;
                                    this.cboProduct2.Visible = true;
                                    this.cboProduct2.SelectedIndex = -1;
                                    this.grbProduct.Size = new Size(this.grbProduct.Width, Convert.ToInt32(Declarations.dpiScale * 108)); // 108
                                    this.cboProduct1.Top = Convert.ToInt32(Declarations.dpiScale * 34); // 34
                                }
                                else
                                {
                                    this.lblProd1.Visible = false;
                                    this.lblProd2.Visible = false;
                                    this.cboProduct2.Visible = false;
                                    this.cboProduct2.SelectedIndex = -1;
                                    this.grbProduct.Size = new Size(this.grbProduct.Width, Convert.ToInt32(Declarations.dpiScale * 56)); // 56
                                    this.cboProduct1.Top = Convert.ToInt32(Declarations.dpiScale * 24); // 24
                                }
                                

                                break;
                        }
                        break;

                    // A timed wait is the only case that enables the Time group.
                    case (ushort) Declarations.WashActions._WaitStepTime:  // Timer
                        grbTime.Enabled = true;
                        break;

                    case (ushort) Declarations.WashActions._WaitForInput:  // Detergent dosing
                        // Parameter 1 fills the area lists like the area-valve case, but lists
                        // every entry of AreaName rather than the first AreaNo. Any other
                        // parameter leaves the areas untouched.
                        if (washAct.Actions[actionIndex].ActionParameter == 1) // Dose by area
                        {
                            cboAreaA.Items.Clear();
                            cboAreaB.Items.Clear();
                            cboAreaC.Items.Clear();
                            cboAreaD.Items.Clear();
                            cboAreaE.Items.Clear();

                            cboAreaA.Items.Add(Lang.rm.GetString("None"));
                            cboAreaB.Items.Add(Lang.rm.GetString("None"));
                            cboAreaC.Items.Add(Lang.rm.GetString("None"));
                            cboAreaD.Items.Add(Lang.rm.GetString("None"));
                            cboAreaE.Items.Add(Lang.rm.GetString("None"));

                            foreach (string s in washInstallation.AreaName)
                            {
                                cboAreaA.Items.Add(s);
                                cboAreaB.Items.Add(s);
                                cboAreaC.Items.Add(s);
                                cboAreaD.Items.Add(s);
                                cboAreaE.Items.Add(s);
                            }

                            this.grbAreas.Enabled = true;
                        }

                        break;
                }
            }
        }
        
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Each flag starts true, so a disabled group always passes. An enabled group is
            // cleared to transparent when complete and painted ButtonHighlight when incomplete.
            bool Time, Press, Areas, Products;

            Time = true;
            Press = true;
            Areas = true;
            Products = true;

            if (grbTime.Enabled)
            {
                // Both values start at 0, so a total of 0 seconds fails; any nonzero minute or
                // second passes.
                if (txtTimeSec.Value > 0 || txtTimeMin.Value > 0)
                {
                    Time = true;
                    grbTime.BackColor = System.Drawing.Color.Transparent;
                }
                else
                {
                    Time = false;
                    grbTime.BackColor = WeltarixColors.ButtonHighlight;
                }
            }

            if (grbPressure.Enabled)
            {
                if (cboPressure.SelectedIndex > -1)
                {
                    Press = true;
                    grbPressure.BackColor = System.Drawing.Color.Transparent;
                }
                else
                {
                    Press = false;
                    grbPressure.BackColor = WeltarixColors.ButtonHighlight;
                }
            }

            if (grbAreas.Enabled)
            {
                // Index 0 is "None", so at least one of the five lists must hold a real area. An
                // index of -1 counts as not chosen.
                if (cboAreaA.SelectedIndex > 0 || cboAreaB.SelectedIndex > 0 || cboAreaC.SelectedIndex > 0 || cboAreaD.SelectedIndex > 0 || cboAreaE.SelectedIndex > 0)
                {
                    Areas = true;
                    grbAreas.BackColor = System.Drawing.Color.Transparent;
                }
                else
                {
                    Areas = false;
                    grbAreas.BackColor = WeltarixColors.ButtonHighlight;
                }
            }

            if (grbProduct.Enabled)
            {
                if (cboProduct1.SelectedIndex > -1)
                {
                    Products = true;
                    grbProduct.BackColor = System.Drawing.Color.Transparent;
                    // When the second list is shown, both products must be chosen and must differ.
                    // Both lists hold the same names in the same order, so comparing indices
                    // compares products. A valid pair paints the box WeltarixBlue rather than
                    // transparent.
                    if (cboProduct2.Visible) // Otherwise: only one product selected
                    {
                        if (cboProduct2.SelectedIndex > -1 && cboProduct2.SelectedIndex != cboProduct1.SelectedIndex)
                        {
                            Products = true;
                            grbProduct.BackColor = WeltarixColors.WeltarixBlue;
                        }
                        else
                        {
                            Products = false;
                            grbProduct.BackColor = WeltarixColors.ButtonHighlight;
                        }
                    }
                }
                else
                {
                    Products = false;
                    grbProduct.BackColor = WeltarixColors.ButtonHighlight;
                }
            }

            // Nothing is written unless every check passes, so ProgramStepItm keeps its old values
            // when the dialog stays open.
            if (Time && Press && Areas && Products)
            {
                ProgramStepItm.ActivityID = this.activityID;

                if (cboPressure.SelectedIndex > -1)
                {
                    // Pressure is read back from the item's text. With no selection it becomes 0,
                    // which is below MINPRESS and so loads as "none".
                    this.ProgramStepItm.Pressure = Convert.ToInt32(cboPressure.SelectedItem);
                }
                else
                {
                    this.ProgramStepItm.Pressure = 0;
                }
                // Stored 1-based: SelectedIndex 2 becomes product 3, and no selection (-1) becomes
                // 0, meaning none. The hidden second list gives 0.
                this.ProgramStepItm.Product[0] = cboProduct1.SelectedIndex + 1;
                this.ProgramStepItm.Product[1] = cboProduct2.SelectedIndex + 1;
                // Time is stored in seconds; for example, 2 min 5 s becomes 2 * 60 + 5 = 125.
                this.ProgramStepItm.Time = (int) (txtTimeMin.Value * 60 + txtTimeSec.Value);

                // SelectedIndex is stored as the area number because "None" occupies index 0. Both
                // -1 and "None" therefore store 0.
                if (this.cboAreaA.SelectedIndex == -1)
                {
                    this.ProgramStepItm.Area[0] = 0;
                }
                else
                {
                    this.ProgramStepItm.Area[0] = this.cboAreaA.SelectedIndex;
                }
                if (this.cboAreaB.SelectedIndex == -1)
                {
                    this.ProgramStepItm.Area[1] = 0;
                }
                else
                {
                    this.ProgramStepItm.Area[1] = this.cboAreaB.SelectedIndex;
                }
                if (this.cboAreaC.SelectedIndex == -1)
                {
                    this.ProgramStepItm.Area[2] = 0;
                }
                else
                {
                    this.ProgramStepItm.Area[2] = this.cboAreaC.SelectedIndex;
                }
                if (this.cboAreaD.SelectedIndex == -1)
                {
                    this.ProgramStepItm.Area[3] = 0;
                }
                else
                {
                    this.ProgramStepItm.Area[3] = this.cboAreaD.SelectedIndex;
                }
                if (this.cboAreaE.SelectedIndex == -1)
                {
                    this.ProgramStepItm.Area[4] = 0;
                }
                else
                {
                    this.ProgramStepItm.Area[4] = this.cboAreaE.SelectedIndex;
                }

                // Setting DialogResult on a modal form closes it, and the caller can then read
                // ProgramStepItm.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                // The dialog stays open, and the highlighted groups show which inputs are still
                // missing.
                System.Windows.Forms.MessageBox.Show(Lang.rm.GetString("NotAllItemsCompleted"), Lang.rm.GetString("Warning"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void txtTimeMin_ValueChanged(System.Object sender, System.EventArgs e)
        {
            // Caps seconds at 39 when minutes reach the maximum of 166, keeping the total at or
            // below 9999 seconds. Lowering Maximum below the current seconds value makes
            // NumericUpDown clamp that value to 39.
            if (this.txtTimeMin.Value == 166)
            {
                this.txtTimeSec.Maximum = 39;
            }
            else
            {
                this.txtTimeSec.Maximum = 59;
            }
        }
    }
}
