/*
 * Lets the user assign functions to the output and input ports of an installation's main unit and
 * its slave units, and keeps the installation's port lists, names and slave count in step with
 * five categorized list views. The constructor lays out themed buttons over the designer controls,
 * then UpdateIObtns rebuilds every list from washInstall.OutputLst and InputLst, dropping unknown
 * or unsupported functions. New functions come from AddCategoryButtons_Click, which finds a free
 * port, asks for a product, area or program through findindex, and commits through
 * AddItemToListView, the only code in this form that stores a function on a port and counts it as
 * used. Clicking a listed item opens ChangeData, and the other buttons hand the same washInstall
 * object to child forms while this form is hidden, rebuilding the lists when they return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HybridFoamaticUserInterface.Properties;

namespace HybridFoamaticUserInterface
{
    public partial class IOsetup : Form
    {
        /// <summary>
        /// btnConfirm, btnNext and btnDone are created hidden at the same spot beside the Cancel
        /// button, so showing more than one would overlap them; btnEditWashProgram is created
        /// visible at the top of the right-hand button column.
        /// </summary>
        public FlatStyleButton btnConfirm { get; set; }
        public FlatStyleButton btnNext { get; set; }
        public FlatStyleButton btnDone { get; set; }
        public FlatStyleButton btnEditWashProgram { get; set; }

        /// <summary>
        /// Sizes and spacings here are multiplied by Declarations.dpiScale and rounded by Convert,
        /// which rounds halves to even: at a scale of 1.25, 6 × 1.25 = 7.5 becomes 8.
        /// </summary>
        private ushort cstIObtnheight = Convert.ToUInt16(Declarations.dpiScale * 30);
        private ushort cstIObtnwidth = Convert.ToUInt16(Declarations.dpiScale * 30);
        private ushort cstSubbtnheight = Convert.ToUInt16(Declarations.dpiScale * 30);
        private ushort cstSubbtnwidth = Convert.ToUInt16(Declarations.dpiScale * 30);
        /// <summary>
        /// The gaps placed between controls created in code, for example between each stacked
        /// button in the right column and between the name label, booster panel and logo.
        /// </summary>
        private int defXdist = Convert.ToInt32(Declarations.dpiScale * 6);
        private int defYdist = Convert.ToInt32(Declarations.dpiScale * 6);
        /// <summary>
        /// Count of leading output ports held back from the lists: UpdateIObtns sets it to
        /// NoOfProducts plus Declarations.AlwaysUsedByBlock, FindOutputPort starts searching at it,
        /// and ports below it never get a list item.
        /// </summary>
        private short outputUsedByBlock;
        /// <summary>
        /// Used-port counters: UpdateIObtns resets them, AddItemToListView adds one per listed
        /// signal, and the free counts shown in txtOutputs and txtInputs are totalOutputs and
        /// totalInputs minus these.
        /// </summary>
        private ushort totalInputPortSignals = 1;
        private ushort totalOutputPortSignals;
        /// <summary>
        /// Port totals for the main unit plus every slave unit, each unit contributing PLCOUTPUTNO
        /// outputs and PLCINPUTNO inputs; Convert.ToByte throws OverflowException if a product
        /// exceeds 255.
        /// </summary>
        private byte totalOutputs;
        private byte totalInputs;
        /// <summary>
        /// Reused by AddToolTipString, which clears it at the start of each call.
        /// </summary>
        private StringBuilder strB = new StringBuilder();
        /// <summary>
        /// The installation being edited; the same object is handed to every child form opened from
        /// here, so their changes land in it directly, and btnNext_Click may replace it with the
        /// one the program setup form returns.
        /// </summary>
        private InstallationParam washInstall;

        /// <summary>
        /// Add buttons created in code for each category group; AddCategoryButtons_Click compares
        /// the sender against these to choose which functions to offer.
        /// </summary>
        private FlatStyleButton btnAddZoneValve;
        private FlatStyleButton btnOutputSignal;
        private FlatStyleButton btnProductSignal;
        private FlatStyleButton btnInputSignal;
        private FlatStyleButton btnInletpipe;
        /// <summary>
        /// Right-hand column buttons; btnEnable switches btnShowIOSlave1, btnShowIOSlave2 and the
        /// slave plus and minus buttons by the number of slave units.
        /// </summary>
        private FlatStyleButton btnShowIOMaster;
        private FlatStyleButton btnShowIOSlave1;
        private FlatStyleButton btnShowIOSlave2;
        private FlatStyleButton btnAddSlave;
        private FlatStyleButton btnRemoveSlave;
        /// <summary>
        /// Holds only the item most recently built by AddItemToListView.
        /// </summary>
        private ListViewItem iconitm;

        /// <summary>
        /// Underlying values of Declarations.MachineType in the order Enum.GetValues returns them,
        /// used to locate the installation's machine type by value.
        /// </summary>
        private List<ushort> lstMachinetype;

        /// <summary>
        /// Position of the installation's machine type in lstMachinetype; because Enum.GetNames and
        /// Enum.GetValues order members the same way, this also indexes its name, whose first
        /// letter UpdateIObtns tests for "M" and "S".
        /// </summary>
        private short Machinetypeindex;

        /// <summary>
        /// Builds the form around wshinst: drags and the custom exit and minimize labels go to
        /// Navigation handlers, captions come from Lang.rm, code-made buttons are laid out relative
        /// to the booster panel and ports box, and the form is centered on ParentCenterLocation.
        /// The controls must exist before btnEnable and UpdateIObtns run at the end, since both
        /// touch them.
        /// </summary>
        public IOsetup(InstallationParam wshinst, Point ParentCenterLocation)
        {
            InitializeComponent();
            // A manual start position lets the Location computed below take effect instead of a
            // system-chosen one.
            StartPosition = FormStartPosition.Manual;
            
            // The designer gives the form no border, so dragging is handled by these mouse
            // handlers and closing and minimizing by the two labels.
            MouseDown += new MouseEventHandler(Navigation.frm_MouseDown);
            MouseMove += new MouseEventHandler(Navigation.frm_MouseMove);
            MouseUp += new MouseEventHandler(Navigation.frm_MouseUp);
            ExitLabel.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            ExitLabel.MouseLeave += new EventHandler(Navigation.lblMouseLeave);
            ExitLabel.MouseClick += new MouseEventHandler(ExitLabel_MouseClick);
            lblMinimize.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            lblMinimize.MouseLeave += new EventHandler(Navigation.lblMouseLeave);
            lblMinimize.MouseClick += new MouseEventHandler(lblMinimize_MouseClick);

            BackColor = WeltarixColors.WeltarixBlue;

            InletPipeSignalListview.ForeColor = WeltarixColors.WeltarixBlue;
            InputSignalListView.ForeColor = WeltarixColors.WeltarixBlue;
            ProductSignalListView.ForeColor = WeltarixColors.WeltarixBlue; 
            OutputSignalListView.ForeColor = WeltarixColors.WeltarixBlue;
            ZoneValvesListView.ForeColor = WeltarixColors.WeltarixBlue;

            grbAreaValves.BackColor = WeltarixColors.WeltarixBlue;
            grbAreaValves.ForeColor = System.Drawing.Color.White;
            grbAreaValves.Text = Lang.rm.GetString("IOZoneValve");
            grbOutputSignals.BackColor = WeltarixColors.WeltarixBlue;
            grbOutputSignals.ForeColor = System.Drawing.Color.White;
            grbOutputSignals.Text = Lang.rm.GetString("IOOutputSignal");
            grbInputSignal.BackColor = WeltarixColors.WeltarixBlue;
            grbInputSignal.ForeColor = System.Drawing.Color.White;
            grbInputSignal.Text = Lang.rm.GetString("IOInputSignal");
            grbInletPipe.BackColor = WeltarixColors.WeltarixBlue;
            grbInletPipe.ForeColor = System.Drawing.Color.White;
            grbInletPipe.Text = Lang.rm.GetString("IOInletPipe");
            grbProductSignals.BackColor = WeltarixColors.WeltarixBlue;
            grbProductSignals.ForeColor = System.Drawing.Color.White;
            grbProductSignals.Text = Lang.rm.GetString("IOProductSignal");

            // Each code-made add button takes the designer add button's place in its group; the
            // designer add buttons stay hidden.
            btnAddZoneValve = btnCategoryAdd(Lang.rm.GetString("IOAddZoneValve"));
            grbAreaValves.Controls.Add(btnAddZoneValve);

            btnOutputSignal = btnCategoryAdd(Lang.rm.GetString("IOAddOutputSignal"));
            grbOutputSignals.Controls.Add(btnOutputSignal);

            btnProductSignal = btnCategoryAdd(Lang.rm.GetString("IOAddProductSignal"));
            grbProductSignals.Controls.Add(btnProductSignal);

            btnInputSignal = btnCategoryAdd(Lang.rm.GetString("IOAddInputSignal"));
            grbInputSignal.Controls.Add(btnInputSignal);

            btnInletpipe = btnCategoryAdd(Lang.rm.GetString("IOAddInletSignal"));
            grbInletPipe.Controls.Add(btnInletpipe);

            // The name label is centered horizontally over the booster panel, three gaps from the
            // top; the panel and every group box are then moved so their tops line up one gap
            // below it.
            ProgramNameLabel pnl = new ProgramNameLabel();
            pnl.Location = new Point((pnlBooster.Location.X + (pnlBooster.Width / 2) - pnl.Width / 2), defYdist * 3);

            Controls.Add(pnl);

            //Booster Panel Location fixes
            pnlBooster.Location = new Point(pnlBooster.Location.X, (pnl.Location.Y + pnl.Height + defYdist));
            grbInletPipe.Location = new Point(grbInletPipe.Location.X, pnlBooster.Location.Y);
            grbInputSignal.Location = new Point(grbInputSignal.Location.X, pnlBooster.Location.Y);
            // The product group sits under the booster panel instead of beside it, one gap below
            // the panel's bottom edge.
            grbProductSignals.Location = new Point(grbProductSignals.Location.X, pnlBooster.Location.Y + pnlBooster.Height + defYdist);

            grbOutputSignals.Location = new Point(grbOutputSignals.Location.X, pnlBooster.Location.Y);
            grbAreaValves.Location = new Point(grbAreaValves.Location.X, pnlBooster.Location.Y);
            grbAvailablePorts.Location = new Point(grbAvailablePorts.Location.X, pnlBooster.Location.Y);

            // The logo is centered under the booster panel, two gaps below the zone valve group,
            // and the form height is then set to end three gaps below the logo.
            LogoPictureBox lbPictureBox = new LogoPictureBox();
            lbPictureBox.Location = new Point(pnlBooster.Location.X + pnlBooster.Width / 2 - lbPictureBox.Width / 2, grbAreaValves.Location.Y + grbAreaValves.Height + 2 * defYdist);

            Controls.Add(lbPictureBox);

            Size = new Size(Width, lbPictureBox.Location.Y + lbPictureBox.Height + defYdist * 3);

            // Centers the form on the given point; the width is still the designer's.
            Location = new Point(ParentCenterLocation.X - Width / 2, ParentCenterLocation.Y - Height / 2);

            btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            btnConfirm.ConfirmButton();
            // Anchors the bottom row: btnConfirm's bottom aligns with the zone valve group's
            // bottom at the ports box's left edge, and every other right-column button is stacked
            // upward from here.
            btnConfirm.Location = new Point(grbAvailablePorts.Location.X , grbAreaValves.Location.Y + grbAreaValves.Height - btnConfirm.Height);
            btnConfirm.Visible = false;
            btnConfirm.Click += new EventHandler(btnOK_Click);
            Controls.Add(btnConfirm);

            btnNext = new FlatStyleButton(Lang.rm.GetString("Next"));
            btnNext.ConfirmButton();
            // Next and Done take the same spot as OK and also start hidden.
            btnNext.Location = btnConfirm.Location;
            btnNext.Visible = false;
            btnNext.Click += new EventHandler(btnNext_Click);
            Controls.Add(btnNext);

            btnDone = new FlatStyleButton(Lang.rm.GetString("Done"));
            btnDone.ConfirmButton();
            btnDone.Location = btnConfirm.Location;
            btnDone.Visible = false;
            // Done has no click handler; its DialogResult of OK closes the dialog when pressed.
            btnDone.DialogResult = DialogResult.OK;
            Controls.Add(btnDone);

            FlatStyleButton btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            // Cancel is right-aligned to the ports box on the same row as OK, and its DialogResult
            // of Cancel closes the dialog.
            btnCancel.Location = new Point(grbAvailablePorts.Location.X + grbAvailablePorts.Width - btnCancel.Width, btnConfirm.Location.Y);
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(btnCancel);

            // The column stacks upward from OK: slave 2, slave 1, master, area names, product
            // names, then edit wash programs, each one button height plus a gap above the previous
            // one. Both slave buttons start disabled until btnEnable runs.
            btnShowIOSlave2 = new FlatStyleButton(Lang.rm.GetString("IOShowSlave2"));
            btnShowIOSlave2.ConfirmButton();
            btnShowIOSlave2.Size = new Size(grbAvailablePorts.Width, btnShowIOSlave2.Height);
            btnShowIOSlave2.Location = new Point(btnConfirm.Location.X, btnConfirm.Location.Y - btnShowIOSlave2.Height - defYdist);
            btnShowIOSlave2.Enabled = false;
            btnShowIOSlave2.Click += new EventHandler(btnSlave2IO_Click);
            Controls.Add(btnShowIOSlave2);

            btnShowIOSlave1 = new FlatStyleButton(Lang.rm.GetString("IOShowSlave1"));
            btnShowIOSlave1.ConfirmButton();
            btnShowIOSlave1.Size = new Size(grbAvailablePorts.Width, btnShowIOSlave1.Height);
            btnShowIOSlave1.Location = new Point(btnConfirm.Location.X, btnShowIOSlave2.Location.Y - btnShowIOSlave1.Height - defYdist);
            btnShowIOSlave1.Enabled = false;
            btnShowIOSlave1.Click += new EventHandler(btnSlave1IO_Click);
            Controls.Add(btnShowIOSlave1);

            btnShowIOMaster = new FlatStyleButton(Lang.rm.GetString("IOShowIOMaster"));
            btnShowIOMaster.ConfirmButton();
            btnShowIOMaster.Size = new Size(grbAvailablePorts.Width, btnShowIOMaster.Height);
            btnShowIOMaster.Location = new Point(btnConfirm.Location.X, btnShowIOSlave1.Location.Y - btnShowIOMaster.Height - defYdist);
            btnShowIOMaster.Enabled = true;
            btnShowIOMaster.Click += new EventHandler(btnConnections_Click);
            Controls.Add(btnShowIOMaster);


            // These locals hide the designer fields of the same names; the designer versions stay
            // hidden.
            FlatStyleButton btnAreaName = new FlatStyleButton(Lang.rm.GetString("IOAreaNames"));
            btnAreaName.ConfirmButton();
            btnAreaName.Size = new Size(grbAvailablePorts.Width, btnAreaName.Height);
            btnAreaName.Location = new Point(btnConfirm.Location.X, btnShowIOMaster.Location.Y - btnAreaName.Height - defYdist);
            btnAreaName.Click += new EventHandler(btnAreaName_Click);
            Controls.Add(btnAreaName);

            FlatStyleButton btnProductName = new FlatStyleButton(Lang.rm.GetString("IOProductNames"));
            btnProductName.ConfirmButton();
            btnProductName.Size = new Size(grbAvailablePorts.Width, btnProductName.Height);
            btnProductName.Location = new Point(btnConfirm.Location.X, btnAreaName.Location.Y - btnProductName.Height - defYdist);
            btnProductName.Click += new EventHandler(btnProductName_Click);
            Controls.Add(btnProductName);

            btnEditWashProgram = new FlatStyleButton(Lang.rm.GetString("IOEditWashPrograms"));
            btnEditWashProgram.ConfirmButton();
            btnEditWashProgram.Size = new Size(grbAvailablePorts.Width, btnProductName.Height);
            btnEditWashProgram.Location = new Point(btnConfirm.Location.X, btnProductName.Location.Y - btnEditWashProgram.Height - defYdist);
            btnEditWashProgram.Click += new EventHandler(btnEditWashProgram_Click);
            Controls.Add(btnEditWashProgram);

            // The plus and minus buttons sit either side of txtNoOfSlaves, each about half its
            // width plus a small margin and one scaled pixel higher than the box.
            btnAddSlave = new FlatStyleButton("+");
            btnAddSlave.ConfirmButton();
            btnAddSlave.Size = new Size(txtNoOfSlaves.Width / 2 + Convert.ToInt32(Declarations.dpiScale * 2), txtNoOfSlaves.Height + Convert.ToInt32(Declarations.dpiScale * 2));
            btnAddSlave.Location = new Point(txtNoOfSlaves.Location.X + txtNoOfSlaves.Width + defXdist, txtNoOfSlaves.Location.Y - Convert.ToInt32(Declarations.dpiScale * 1));
            btnAddSlave.Click += new EventHandler(btnAddSlave_Click);
            grbAvailablePorts.Controls.Add(btnAddSlave);

            btnRemoveSlave = new FlatStyleButton("-");
            btnRemoveSlave.ConfirmButton();
            btnRemoveSlave.Size = btnAddSlave.Size;
            btnRemoveSlave.Location = new Point(txtNoOfSlaves.Location.X - btnRemoveSlave.Width - defXdist, btnAddSlave.Location.Y);
            btnRemoveSlave.Click += new EventHandler(btnRemoveSlave_Click);
            grbAvailablePorts.Controls.Add(btnRemoveSlave);

            // Looking the machine type up by value yields the index used for both the type label
            // and the letter checks in UpdateIObtns.
            lstMachinetype = Enum.GetValues(typeof(Declarations.MachineType)).Cast<Declarations.MachineType>().Select(v => (ushort)v).ToList();
            Machinetypeindex = (short)lstMachinetype.FindIndex(x => x == wshinst.MachineType);
            lblBoosterType.Text = Enum.GetNames(typeof(Declarations.MachineType))[Machinetypeindex];

            txtBoosterName.Text = wshinst.Name;
            txtBoosterName.ForeColor = WeltarixColors.WeltarixBlue;
            ActiveControl = pnlBooster;
            txtInputs.ForeColor = WeltarixColors.WeltarixBlue;
            txtOutputs.ForeColor = WeltarixColors.WeltarixBlue;
            txtNoOfSlaves.ForeColor = WeltarixColors.WeltarixBlue;
            washInstall = wshinst;
            // With one slave unit, for example, totalOutputs is 2 × PLCOUTPUTNO and totalInputs is
            // 2 × PLCINPUTNO; the same formulas are repeated wherever the slave count changes.
            totalOutputs = Convert.ToByte((washInstall.SlaveUnits + 1) * Declarations.PLCOUTPUTNO);
            totalInputs = Convert.ToByte((washInstall.SlaveUnits + 1) * Declarations.PLCINPUTNO);
            txtNoOfSlaves.Text = Convert.ToString(washInstall.SlaveUnits);
            lblFoamaticName.Text = Lang.rm.GetString("IOFoamaticName");
            lblFoamaticType.Text = Lang.rm.GetString("IOFoamaticType");
            grbAvailablePorts.Text= Lang.rm.GetString("IOAvailablePorts");
            lblOutput.Text= Lang.rm.GetString("IOOutputs");
            lblInput.Text= Lang.rm.GetString("IOInputs");
            lblSlaveUnit.Text= Lang.rm.GetString("IOSlaveUnit");
            // Localized label texts change the label widths, so both read-only boxes are placed
            // right after the wider label, three scaled pixels higher, keeping them in one column.
            if (lblOutput.Width > lblInput.Width)
            {
                txtOutputs.Location = new Point(lblOutput.Location.X + lblOutput.Width, lblOutput.Location.Y - Convert.ToInt32(Declarations.dpiScale * 3));
                txtInputs.Location = new Point(txtOutputs.Location.X, lblInput.Location.Y - Convert.ToInt32(Declarations.dpiScale * 3));
            } else
            {
                txtInputs.Location = new Point(lblInput.Location.X + lblInput.Width, lblInput.Location.Y - Convert.ToInt32(Declarations.dpiScale * 3));
                txtOutputs.Location = new Point(txtInputs.Location.X, lblOutput.Location.Y - Convert.ToInt32(Declarations.dpiScale * 3));
            }
            
            // Must follow the creation of btnAddSlave, btnRemoveSlave and both slave IO buttons,
            // since btnEnable sets their Enabled state.
            btnEnable();

            // A temporary IOcfgButton supplies the shared image list for all five list views; the
            // ImageIndex of every signal item refers into that list.
            IOcfgButton btn = new IOcfgButton();
            OutputSignalListView.View = View.List;
            OutputSignalListView.SmallImageList = btn.ImageLst;
            OutputSignalListView.ShowItemToolTips = true;
            // Clicking an item in any list opens the editor for the function behind it (see
            // FunctionListView_Click).
            OutputSignalListView.Click += new EventHandler(FunctionListView_Click);
            ZoneValvesListView.View = View.List;
            ZoneValvesListView.SmallImageList = btn.ImageLst;
            ZoneValvesListView.ShowItemToolTips = true;
            ZoneValvesListView.Click += new EventHandler(FunctionListView_Click);
            InletPipeSignalListview.View = View.List;
            InletPipeSignalListview.SmallImageList = btn.ImageLst;
            InletPipeSignalListview.ShowItemToolTips = true;
            InletPipeSignalListview.Click += new EventHandler(FunctionListView_Click);
            InputSignalListView.View = View.List;
            InputSignalListView.SmallImageList = btn.ImageLst;
            InputSignalListView.ShowItemToolTips = true;
            InputSignalListView.Click += new EventHandler(FunctionListView_Click);
            ProductSignalListView.View = View.List;
            ProductSignalListView.SmallImageList = btn.ImageLst;
            ProductSignalListView.ShowItemToolTips = true;
            ProductSignalListView.Click += new EventHandler(FunctionListView_Click);
            btn.Dispose();
            
            // Fills the lists from the installation only after the image lists and click handlers
            // are in place.
            UpdateIObtns();
        }

        /// <summary>
        /// Creates a category add button the width of a list view at the designer add button's
        /// position, with inverted colors and wired to AddCategoryButtons_Click; the caller adds it
        /// to its group.
        /// </summary>
        private FlatStyleButton btnCategoryAdd(string txt)
        {
            FlatStyleButton btn = new FlatStyleButton(txt)
            {
                Size = new Size(ZoneValvesListView.Width, AddOutPipeSignalsButton.Height),
                Location = AddOutPipeSignalsButton.Location
            };

            btn.InvertColors();
            btn.Click += new EventHandler(AddCategoryButtons_Click);

            return btn;
        }

        /// <summary>
        /// Rebuilds all five lists and the free-port counts from washInstall: it removes old items
        /// and their buttons, resets the counters, then walks each active output and input port,
        /// picking an image per function and adding an item through AddItemToListView. Ports with
        /// unsupported or unknown functions are reset to an empty IOPortItem, so a rebuild can also
        /// change the installation.
        /// </summary>
        private void UpdateIObtns()
        {
            // The function buttons live only in the items' tags: they go with their items.
            foreach (ListView lst in new[] { OutputSignalListView, ZoneValvesListView, InletPipeSignalListview, InputSignalListView, ProductSignalListView })
            {
                foreach (ListViewItem item in lst.Items)
                {
                    toolTip1.SetToolTip((Control)item.Tag, null);
                    ((Control)item.Tag).Dispose();
                }
            }
            OutputSignalListView.Items.Clear();
            ZoneValvesListView.Items.Clear();
            InletPipeSignalListview.Items.Clear();
            InputSignalListView.Items.Clear();
            ProductSignalListView.Items.Clear();
            // Reserved outputs count as used from the start, e.g. 3 products plus
            // AlwaysUsedByBlock ports are already taken before any list item is counted.
            outputUsedByBlock = Convert.ToInt16(washInstall.NoOfProducts + Declarations.AlwaysUsedByBlock);
            totalOutputPortSignals = Convert.ToUInt16(outputUsedByBlock);
            // Installation types whose enum name begins with "M" start with one input counted as
            // used; others start at zero.
            if (Enum.GetNames(typeof(Declarations.MachineType))[Machinetypeindex].Substring(0, 1) == "M")
            {
                totalInputPortSignals = 1;
            }
            else
            {
                totalInputPortSignals = 0;
            }

            // Runs backward because disposing a control removes it from Controls and shifts the
            // later indices; counting down keeps each remaining index valid.
            for (int n = Controls.Count - 1; n >= 0; n--)//this also disposes of the button http://stackoverflow.com/questions/4696229/remove-all-buttons-on-a-form
            {
                var ctrl = this.Controls[n];
                if (ctrl is IOcfgButton)
                {
                    ctrl.Dispose();
                }
            }
            //update Outputs
            ushort imgIndex = 0;
            bool notsupportedbutton = false;
            StringBuilder notSupportedButtons = new StringBuilder();
            // Each active output port is mapped from its function code to a row of one of the type
            // tables; the second column (index 1) of each row holds the image index.
            for (short portCnt = 0; portCnt < totalOutputs; portCnt++)
            {
                if (washInstall.OutputLst[portCnt].portActive)
                {
                    switch (washInstall.OutputLst[portCnt].portFunction)
                    {
                        case 7:
                            imgIndex = Declarations.OutletPipeSignalTypes[0, 1];
                            break;
                        case 11:
                            imgIndex = Declarations.OutputsignalsTypes[0, 1];
                            break;
                        case 15:
                            // With firmware index 0, functions 15 and 16 are removed from the port
                            // and their names collected for a single warning after the loop;
                            // continue skips the listing step for this port.
                            if (Settings.Default.PlcFirmwareIdx == 0)
                            {
                                notSupportedButtons.Append("\"");
                                notSupportedButtons.Append(Lang.rm.GetString(Enum.GetName(typeof(Declarations.Outputfunctions), 15)));
                                notSupportedButtons.Append("\"");
                                notSupportedButtons.Append(Environment.NewLine);
                                washInstall.OutputLst[portCnt] = new IOPortItem();
                                notsupportedbutton = true;
                                continue;
                            }
                            imgIndex = Declarations.OutputsignalsTypes[1, 1];
                            break;
                        case 14:
                            imgIndex = Declarations.OutputsignalsTypes[7, 1];

                            break;
                        case 9:
                            imgIndex = Declarations.OutputsignalsTypes[4, 1];
                            break;
                        case 10:
                            imgIndex = Declarations.OutputsignalsTypes[5, 1];
                            break;
                        case 12:
                            imgIndex = Declarations.OutputsignalsTypes[6, 1];
                            break;
                        case 8:
                            imgIndex = Declarations.OutputsignalsTypes[2, 1];
                            break;
                        case 13:
                            imgIndex = Declarations.OutputsignalsTypes[3, 1];
                            break;
                        case 4:
                            imgIndex = Declarations.ProductSignalTypes[1, 1];
                            break;
                        case 6:
                            imgIndex = Declarations.ProductSignalTypes[0, 1];
                            break;
                        case 1:
                            imgIndex = Declarations.InletPipeSignalTypes[0, 1];
                            break;
                        case 2:
                            imgIndex = Declarations.InletPipeSignalTypes[1, 1];
                            break;
                        case 3:
                            imgIndex = Declarations.InletPipeSignalTypes[2, 1];
                            break;
                        case 16:
                            if (Settings.Default.PlcFirmwareIdx == 0)
                            {
                                notSupportedButtons.Append("\"");
                                notSupportedButtons.Append(Lang.rm.GetString(Enum.GetName(typeof(Declarations.Outputfunctions), 16)));
                                notSupportedButtons.Append("\"");
                                notSupportedButtons.Append(Environment.NewLine);
                                washInstall.OutputLst[portCnt] = new IOPortItem();
                                notsupportedbutton = true;
                                continue;
                            }
                            imgIndex = Declarations.OutputsignalsTypes[8, 1];
                            break;
                        // An unknown function code is reported with its port number and the port
                        // is reset, so the activity check below skips it.
                        default:
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            sb.Append(Lang.rm.GetString("InvalidPortFunction"));
                            sb.Append(", ");
                            sb.Append(Lang.rm.GetString("OutputFunction"));
                            sb.Append(": ");
                            sb.Append(washInstall.OutputLst[portCnt].portFunction);
                            sb.Append(", ");
                            sb.Append(Lang.rm.GetString("PortNo"));
                            sb.Append(": ");
                            sb.Append(portCnt);
                            sb.Append("\n");
                            sb.Append(Lang.rm.GetString("PortFunctionRemoved"));
                            MessageBox.Show(sb.ToString(), Lang.rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            washInstall.OutputLst[portCnt] = new IOPortItem();
                            break;

                    }
                    // Checked again because the default branch may have just reset the port; only
                    // ports at or past outputUsedByBlock get an item, and AddItemToListView
                    // rewrites the port entry and counts it.
                    if (washInstall.OutputLst[portCnt].portActive)
                    {
                        if (portCnt >= outputUsedByBlock)
                        {
                            IOcfgButton btn = new IOcfgButton(true, washInstall.OutputLst[portCnt], portCnt, imgIndex);
                            AddItemToListView(btn);
                        }
                    }
                }
            }
            // One warning lists every discarded function, each quoted on its own line.
            if (notsupportedbutton)
            {
                MessageBox.Show("Function:" + Environment.NewLine + notSupportedButtons.ToString() + "Not supported by PLC Firmware 10xxx, functions will be discarded." + Environment.NewLine + "To use functions please change PLC software version in PC tool option", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            //update Inputs
            for (short portCnt = 0; portCnt < totalInputs; portCnt++)
            {
                if (washInstall.InputLst[portCnt].portActive)
                {
                    // For types starting with "S" every active input is listed; otherwise the
                    // input at Declarations.Safetyport is skipped only when it carries the
                    // _SafetyActive function, so that port is neither listed nor counted.
                    if (Enum.GetNames(typeof(Declarations.MachineType))[Machinetypeindex].Substring(0, 1) == "S" || (portCnt != Declarations.Safetyport || (portCnt == Declarations.Safetyport && washInstall.InputLst[portCnt].portFunction != (ushort)Declarations.Inputfunctions._SafetyActive)))
                    {
                        // Input codes map onto two tables by offset: 1 to 7 use InputSignalTypes
                        // row code − 1, 8 and 9 use ProductSignalTypes row code − 6, 12 to 15 use
                        // row code − 7, 11 uses row 4, and 10 uses InputSignalTypes row 7. For
                        // example, code 13 gives ProductSignalTypes row 6.
                        switch (washInstall.InputLst[portCnt].portFunction)
                        {
                            case 1:
                                imgIndex = Declarations.InputSignalTypes[(washInstall.InputLst[portCnt].portFunction - 1), 1];
                                break;
                            case 8:
                            case 9:
                                imgIndex = Declarations.ProductSignalTypes[(washInstall.InputLst[portCnt].portFunction - 6), 1];
                                break;
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                                imgIndex = Declarations.ProductSignalTypes[(washInstall.InputLst[portCnt].portFunction - 7), 1];
                                break;
                            case 11:
                                imgIndex = Declarations.ProductSignalTypes[4, 1];
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                                imgIndex = Declarations.InputSignalTypes[(washInstall.InputLst[portCnt].portFunction - 1), 1];
                                break;
                            case 10:
                                imgIndex = Declarations.InputSignalTypes[(washInstall.InputLst[portCnt].portFunction - 3), 1];
                                break;
                            default:
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                sb.Append(Lang.rm.GetString("InvalidPortFunction"));
                                sb.Append(", ");
                                sb.Append(Lang.rm.GetString("InputFunction"));
                                sb.Append(": ");
                                sb.Append(washInstall.InputLst[portCnt].portFunction);
                                sb.Append(", ");
                                sb.Append(Lang.rm.GetString("PortNo"));
                                sb.Append(": ");
                                sb.Append(portCnt);
                                sb.Append("\n");
                                sb.Append(Lang.rm.GetString("PortFunctionRemoved"));
                                MessageBox.Show(sb.ToString(), Lang.rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                washInstall.InputLst[portCnt] = new IOPortItem();
                                break;

                        }
                        if (washInstall.InputLst[portCnt].portActive)
                        {
                            IOcfgButton btn = new IOcfgButton(false, washInstall.InputLst[portCnt], portCnt, imgIndex);
                            AddItemToListView(btn);
                        }
                    }
                }
            }
            // Free counts are total minus used; e.g. 16 output ports with 5 counted as used shows
            // 11.
            txtOutputs.Text = Convert.ToString(totalOutputs - totalOutputPortSignals);
            txtInputs.Text = Convert.ToString(totalInputs - totalInputPortSignals);
        }

        /// <summary>
        /// Returns the lowest inactive output port from outputUsedByBlock up to totalOutputs − 1,
        /// or shows a warning and returns −1. It only finds the port; the port is marked used
        /// later, when AddItemToListView stores the function on it.
        /// </summary>
        private short FindOutputPort()
        {
            for (short ind = outputUsedByBlock; ind < totalOutputs; ind++)
            {
                if (!washInstall.OutputLst[ind].portActive)
                {
                    return ind;
                }
            }
            MessageBox.Show(Lang.rm.GetString("NoAvailableOutputPorts"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return -1;
        }

        /// <summary>
        /// Searches inputs 4 to 18 first and falls back to 0 to 3, so the low ports are handed out
        /// last; returns −1 after a warning if all are active. Like FindOutputPort it does not
        /// reserve the port.
        /// </summary>
        private short FindInputPort()
        {
            for (short ind = 4; ind < (15 + 4); ind++)
            {
                if (!washInstall.InputLst[ind].portActive)
                {
                    return ind;
                }
            }
            for (short ind = 0; ind < 4; ind++)
            {
                if (!washInstall.InputLst[ind].portActive)
                {
                    return ind;
                }
            }
            MessageBox.Show(Lang.rm.GetString("NoAvailableInputPorts"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return -1;
        }

        /// <summary>
        /// Hides this form while the save and download form runs modally on the same washInstall,
        /// then re-centers relative to that form and shows itself again.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cancel rebuilds the lists because the next form shares washInstall and may have
            // changed it.
            NewFoamatic addfoamatic = new NewFoamatic((int)Declarations.MachineState.SaveDownload, washInstall, Navigation.FormCenterLocation(this));
            Hide();
            switch (addfoamatic.ShowDialog())
            {
                case DialogResult.Cancel:
                    UpdateIObtns();
                    break;
                case DialogResult.OK:
                    // Setting DialogResult on this modal form makes it close once control returns
                    // to its message loop.
                    DialogResult = DialogResult.OK;
                    break;
            }
            Location = Navigation.CenterForm(this, addfoamatic);
            Show();
        }
        /// <summary>
        /// Opens wash program setup in edit mode; on OK only the program list is copied back, and
        /// the signal lists are not rebuilt.
        /// </summary>
        private void btnEditWashProgram_Click(object sender, EventArgs e)
        {
            WashProgramSetup washprgm = new WashProgramSetup(washInstall, (int)Declarations.FormFunction.FromEdit, Navigation.FormCenterLocation(this));
            Hide();
            if (washprgm.ShowDialog() == DialogResult.OK)
            {
                washInstall.WashPrograms = washprgm.WashInstallation.WashPrograms;
            }
            Location = Navigation.CenterForm(this, washprgm);
            Show();
        }

        /// <summary>
        /// Handles the code-made add buttons. Zone valves go straight to a free output and an area
        /// choice; other categories build a list of candidate functions, show it in In_OutputForm
        /// below the button, and then place the chosen one on a free output or input port after any
        /// product, area or program choice it needs. Designer Button instances are not
        /// FlatStyleButton, so clicks from them do nothing.
        /// </summary>
        private void AddCategoryButtons_Click(object sender, EventArgs e)
        {

            if (sender is FlatStyleButton)
            {
                IOcfgButton btnElement;
                List<IOcfgButton> opt = new List<IOcfgButton>();

                FlatStyleButton btn =(FlatStyleButton) sender;
                if (btn == btnAddZoneValve)
                {
                    // A zone valve needs a free output and an area; if either the port search or
                    // the area choice returns −1, nothing is added and the port stays free.
                    btnElement = new IOcfgButton(Declarations.OutletPipeSignalTypes, true, 0) { btnPort = FindOutputPort() };
                    if (btnElement.btnPort != -1)
                    {
                        btnElement.btnIndex = findindex(washInstall, "Area");
                        if (btnElement.btnIndex != -1)
                        {
                            btnElement.ImageIndex = Declarations.OutletPipeSignalTypes[0, 1];
                            AddItemToListView(btnElement);
                        }
                    }
                }
                else if (btn == btnOutputSignal)
                {
                    // With firmware index 0, rows 1 and 8 of the output table are left out of the
                    // menu; these are the rows whose images UpdateIObtns uses for functions 15 and
                    // 16, which it discards under that firmware.
                    for (ushort index = 0; index < Declarations.OutputsignalsTypes.GetLength(0); index++)
                    {
                        if(Settings.Default.PlcFirmwareIdx == 0)
                        {
                            if (index == 1)
                            {
                                continue;
                            }
                            if (index == 8)
                            {
                                continue;
                            }
                            opt.Add(new IOcfgButton(Declarations.OutputsignalsTypes, true, index));
                        } else
                        {
                            opt.Add(new IOcfgButton(Declarations.OutputsignalsTypes, true, index));
                        }
                    }
                }
                else if (btn == btnProductSignal)
                {
                    // The product menu starts at row 2, skipping rows 0 and 1 that UpdateIObtns
                    // uses for output functions 6 and 4; with firmware index 0 the last two rows
                    // are also dropped. With 9 rows, firmware 0 offers rows 2 to 6 and any other
                    // firmware rows 2 to 8.
                    int ProductsignalLen = 0;
                    if (Settings.Default.PlcFirmwareIdx > 0)
                    {
                        ProductsignalLen = Declarations.ProductSignalTypes.GetLength(0);
                    }
                    else
                    {
                        ProductsignalLen = Declarations.ProductSignalTypes.GetLength(0) - 2;
                    }
                    for (ushort index = 2; index < ProductsignalLen; index++)
                    {
                        opt.Add(new IOcfgButton(Declarations.ProductSignalTypes, false, index));
                    }
                }
                else if (sender == btnInputSignal)
                {
                    for (ushort index = 0; index < Declarations.InputSignalTypes.GetLength(0); index++)
                    {

                        opt.Add(new IOcfgButton(Declarations.InputSignalTypes, false, index));
                    }
                }
                else if (sender == btnInletpipe)
                {
                    // The inlet menu starts at row 2; rows 0 and 1 are not offered here.
                    for (ushort index = 2; index < Declarations.InletPipeSignalTypes.GetLength(0); index++)
                    {

                        opt.Add(new IOcfgButton(Declarations.InletPipeSignalTypes, true, index));
                    }
                }

                // The zone valve group skips the menu, since its item was already added above.
                if (btn.Parent != grbAreaValves)
                {
                    In_OutputForm inOutputForm = new In_OutputForm(opt);
                    // Converts the button position to screen coordinates by adding its group's and
                    // the form's locations, so the menu opens just under the button.
                    inOutputForm.Location = new Point(btn.Location.X + btn.Parent.Location.X + Location.X, btn.Location.Y + btn.Height + btn.Parent.Location.Y + Location.Y);
                    if (inOutputForm.ShowDialog() == DialogResult.OK)
                    {
                        btnElement = inOutputForm.btnIO;
                        if (inOutputForm.btnIO.btnOutput)
                        {
                            // Output functions need a free count above zero and a free port; each
                            // function then picks its image and, for codes 6, 12, 8 and 13, asks
                            // for a product or program. A cancelled choice sets btnIndex to −1 and
                            // the item is not added.
                            if (totalOutputPortSignals < totalOutputs)
                            {
                                btnElement.btnPort = FindOutputPort();
                                if (btnElement.btnPort != -1)
                                {
                                    switch (inOutputForm.btnIO.btnFunction)
                                    {
                                        case 6:
                                            btnElement.btnIndex = findindex(washInstall, "Product");
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.ProductSignalTypes[0, 1];
                                            }
                                            break;
                                        case 4:
                                            btnElement.ImageIndex = Declarations.ProductSignalTypes[1, 1];
                                            break;
                                        case 11:
                                            btnElement.ImageIndex = Declarations.OutputsignalsTypes[0, 1];
                                            break;
                                        case 15:
                                            btnElement.ImageIndex = Declarations.OutputsignalsTypes[1, 1];
                                            break;
                                        case 14:
                                            btnElement.ImageIndex = Declarations.OutputsignalsTypes[7, 1];
                                            break;
                                        case 9:
                                            btnElement.ImageIndex = Declarations.OutputsignalsTypes[4, 1];
                                            break;
                                        case 10:
                                            btnElement.ImageIndex = Declarations.OutputsignalsTypes[5, 1];
                                            break;
                                        case 16:
                                            btnElement.ImageIndex = Declarations.OutputsignalsTypes[8, 1];
                                            break;
                                        case 12:
                                            btnElement.btnIndex = findindex(washInstall, "Program");
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.OutputsignalsTypes[6, 1];
                                            }
                                            break;
                                        case 8:
                                            // Codes 8 and 13 pass the port and direction true, so
                                            // AreaSelect returns ProgActIndex, which
                                            // AddToolTipString reads as a bit mask of program IDs
                                            // rather than a single program.
                                            btnElement.btnIndex = findindex(washInstall, "Program", btnElement.btnPort, true);
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.OutputsignalsTypes[2, 1];
                                            }
                                            break;
                                        case 13:
                                            btnElement.btnIndex = findindex(washInstall, "Program", btnElement.btnPort, true);
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.OutputsignalsTypes[3, 1];
                                            }
                                            break;
                                        case 1:
                                            btnElement.ImageIndex = Declarations.InletPipeSignalTypes[0, 1];
                                            break;
                                        case 2:
                                            btnElement.ImageIndex = Declarations.InletPipeSignalTypes[1, 1];
                                            break;
                                        case 3:
                                            btnElement.ImageIndex = Declarations.InletPipeSignalTypes[2, 1];
                                            break;

                                    }
                                    if (btnElement.btnIndex != -1)
                                    {
                                        AddItemToListView(btnElement);
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(Lang.rm.GetString("NoAvailableOutputPorts"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            // Same flow for inputs: codes 1, 8, 11, 12, 14 and the program codes 2
                            // to 6 ask for a choice, codes 14 and 6 get the default pause timeout
                            // after a choice and code 15 always, and the rest only set an image.
                            if (totalInputPortSignals < totalInputs)
                            {
                                btnElement.btnPort = FindInputPort();
                                if (btnElement.btnPort != -1)
                                {
                                    switch (inOutputForm.btnIO.btnFunction)
                                    {
                                        case 1:
                                            btnElement.btnIndex = findindex(washInstall, "Area");
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.InputSignalTypes[0, 1];
                                            }
                                            break;
                                        case 9:
                                            btnElement.ImageIndex = Declarations.ProductSignalTypes[3, 1];
                                            break;
                                        case 11:
                                            btnElement.btnIndex = findindex(washInstall, "Product");
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.ProductSignalTypes[4, 1];
                                            }
                                            break;
                                        case 8:
                                            btnElement.btnIndex = findindex(washInstall, "Product");
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.ProductSignalTypes[2, 1];
                                            }
                                            break;
                                        case 13:
                                            btnElement.ImageIndex = Declarations.ProductSignalTypes[6, 1];
                                            break;
                                        case 12:
                                            btnElement.btnIndex = findindex(washInstall, "Product");
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.ProductSignalTypes[5, 1];
                                            }
                                            break;
                                        case 14:
                                            btnElement.btnIndex = findindex(washInstall, "Product");
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.btnTimeOut = Declarations._DefaultPauseTimeout;
                                                btnElement.ImageIndex = Declarations.ProductSignalTypes[7, 1];
                                            }
                                            break;
                                        case 15:
                                            btnElement.btnTimeOut = Declarations._DefaultPauseTimeout;
                                            btnElement.ImageIndex = Declarations.ProductSignalTypes[8, 1];
                                            break;
                                        case 2:
                                            // Program codes 2, 3, 5 and 6 pass the port, so their
                                            // btnIndex is a program bit mask; code 4 asks for a
                                            // single program instead.
                                            btnElement.btnIndex = findindex(washInstall, "Program", btnElement.btnPort);
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.InputSignalTypes[1, 1];
                                            }
                                            break;
                                        case 3:
                                            btnElement.btnIndex = findindex(washInstall, "Program", btnElement.btnPort);
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.InputSignalTypes[2, 1];
                                            }
                                            break;
                                        case 4:
                                            btnElement.btnIndex = findindex(washInstall, "Program");
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.InputSignalTypes[3, 1];
                                            }
                                            break;
                                        case 5:
                                            btnElement.btnIndex = findindex(washInstall, "Program", btnElement.btnPort);
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.ImageIndex = Declarations.InputSignalTypes[4, 1];
                                            }
                                            break;
                                        case 6:
                                            btnElement.btnIndex = findindex(washInstall, "Program", btnElement.btnPort);
                                            if (btnElement.btnIndex != -1)
                                            {
                                                btnElement.btnTimeOut = Declarations._DefaultPauseTimeout;
                                                btnElement.ImageIndex = Declarations.InputSignalTypes[5, 1];
                                            }
                                            break;
                                        case 7:
                                            btnElement.ImageIndex = Declarations.InputSignalTypes[6, 1];
                                            break;
                                        case 10:
                                            btnElement.ImageIndex = Declarations.InputSignalTypes[7, 1];
                                            break;

                                    }
                                    if (btnElement.btnIndex != -1)
                                    {
                                        AddItemToListView(btnElement);
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(Lang.rm.GetString("NoAvailableInputPorts"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
                // Free counts are refreshed after every click, whether or not a signal was added.
                txtInputs.Text = Convert.ToString(totalInputs - totalInputPortSignals);
                txtOutputs.Text = Convert.ToString(totalOutputs - totalOutputPortSignals);
                ProgramNameLabel.Focus();
            }
        }

        /// <summary>
        /// Asks the user for a product, area or program and returns the choice, or −1 on cancel.
        /// Without a port it lists names and returns the 1-based position, so the first entry gives
        /// 1; with a port it opens AreaSelect on the installation and returns its ProgActIndex. An
        /// empty name list shows a not-found warning and returns −1.
        /// </summary>
        private short findindex(InstallationParam searchWashprogram, string areaProductProgram, int portno = -1, bool direction = false)
        {
            string funcType = "";
            if (portno == -1)
            {
                List<string> txt = new List<string>();
                switch (areaProductProgram)
                {
                    case "Product":
                        // Only the first NoOfProducts product names are offered, while every area
                        // name and every wash program is.
                        for (int i = 0; i < searchWashprogram.NoOfProducts; i++)
                        {
                            txt.Add(searchWashprogram.ProductName[i]);
                        }
                        funcType = Lang.rm.GetString("Product");
                        break;
                    case "Area":
                        for (int i = 0; i < searchWashprogram.AreaName.Length; i++)
                        {
                            txt.Add(searchWashprogram.AreaName[i]);
                        }
                        funcType = Lang.rm.GetString("Area");
                        break;
                    case "Program":
                        for (int i = 0; i < searchWashprogram.WashPrograms.Count(); i++)
                        {
                            txt.Add(searchWashprogram.WashPrograms[i].ProgramName);
                        }
                        funcType = Lang.rm.GetString("Program");
                        break;
                }
                if (txt.Count > 0)
                {
                    AreaSelect asIndex = new AreaSelect(txt, Lang.rm.GetString(areaProductProgram), funcType);
                    asIndex.Location = Control.MousePosition;
                    if (asIndex.ShowDialog() == DialogResult.OK)
                    {
                        // Returned 1-based; AddToolTipString and AddItemToListView subtract 1 to
                        // read the name back.
                        return Convert.ToInt16(asIndex.cboIndex.SelectedIndex + 1);
                    }
                }
                else
                {
                    MessageBox.Show(funcType +" "+ Lang.rm.GetString("NotFound"), Lang.rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                AreaSelect asIndex = new AreaSelect(searchWashprogram, portno, direction);
                asIndex.Location = Control.MousePosition;
                if (asIndex.ShowDialog() == DialogResult.OK)
                {
                    return asIndex.ProgActIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Builds the hover text for a function button: the localized function name, any product,
        /// area or program it points to, any timeout, then the port number. Program masks are
        /// decoded bit by bit: btnIndex 5 (binary 101) lists the programs whose ProgramID is 1 or
        /// 3. Any exception, such as an index outside the name arrays, gives an empty string.
        /// </summary>
        private string AddToolTipString(IOcfgButton functionButton)
        {
            short btnFunction = functionButton.btnFunction;
            short btnIndex = functionButton.btnIndex;
            strB.Clear();
            string PS = "";
            StringBuilder strT = new StringBuilder();
            try
            {
                if (functionButton.btnOutput)
                {
                    // Output codes 6 and 7 name a product or area by 1-based index, 12 names the
                    // program whose ProgramID equals btnIndex, and 8 and 13 list every program in
                    // the btnIndex mask.
                    if (btnFunction == 12 || btnFunction == 6 || btnFunction == 8 || btnFunction == 13 || btnFunction == 7)
                    {
                        switch (btnFunction)
                        {
                            case 6:
                                PS = "\r\n" + Lang.rm.GetString("Product") + ": " + washInstall.ProductName[btnIndex - 1].ToString(); break;
                            case 7:
                                PS = "\r\n" + Lang.rm.GetString("Area") + ": " + washInstall.AreaName[btnIndex - 1].ToString(); break;
                            default:
                                if(btnFunction == 12)
                                {
                                    foreach (WashProgramItem wp in washInstall.WashPrograms)
                                    {
                                        if (wp.ProgramID == btnIndex)
                                        {
                                            PS = " \r\n" + Lang.rm.GetString("Program") + ": " + wp.ProgramName;
                                        }
                                    }
                                }else
                                {
                                    foreach (WashProgramItem wp in washInstall.WashPrograms)
                                    {
                                        if ((btnIndex & (1 << (wp.ProgramID - 1))) > 0)
                                        {
                                            strT.Append("\r\n");
                                            strT.Append(wp.ProgramName);
                                        }
                                    }
                                    PS = " \r\n" + Lang.rm.GetString("Program") + ": " + strT.ToString();
                                }
                                break;
                        }
                        strB.Append(Lang.rm.GetString(Enum.GetName(typeof(Declarations.Outputfunctions), btnFunction)));
                        strB.Append(PS);
                    }
                    else
                    {
                        strB.Append(Lang.rm.GetString(Enum.GetName(typeof(Declarations.Outputfunctions), functionButton.btnFunction)));
                    }
                    strB.Append(" \r\n" + Lang.rm.GetString("OutputPort") + ": ");
                }
                else
                {
                    // Input codes 9, 7 and 10 show only the function name.
                    if (btnFunction == 9 || btnFunction == 7 || btnFunction == 10)
                    {
                        strB.Append(Lang.rm.GetString(Enum.GetName(typeof(Declarations.Inputfunctions), functionButton.btnFunction)));
                    }
                    else
                    {
                        switch (btnFunction)
                        {
                            case 4:
                                foreach (WashProgramItem wp in washInstall.WashPrograms)
                                {
                                    if (wp.ProgramID == btnIndex)
                                    {
                                        PS = " \r\n" + Lang.rm.GetString("Program") + ": " + wp.ProgramName;
                                    }
                                }
                                break;
                            case 8:
                            case 11:
                            case 12:
                                PS = " \r\n" + Lang.rm.GetString("Product") + ": " + washInstall.ProductName[btnIndex - 1];
                                break;
                            case 14:
                                strT.Append(" \r\n" + Lang.rm.GetString("Product") + ": " + washInstall.ProductName[btnIndex - 1]);
                                strT.Append("\r"+Lang.rm.GetString("TimeOut")+": ");
                                // Timeouts appear in minutes: a btnTimeOut of 600 shows as 10.
                                strT.Append(functionButton.btnTimeOut/60);
                                strT.Append(" "+Lang.rm.GetString("MinutesShort"));
                                PS = strT.ToString();
                                break;
                            case 15:
                                strT.Append("\r"+Lang.rm.GetString("TimeOut") + ": ");
                                strT.Append(functionButton.btnTimeOut / 60);
                                strT.Append(" " + Lang.rm.GetString("MinutesShort"));
                                PS = strT.ToString();
                                break;
                            case 1:
                                PS = " \r\n" + Lang.rm.GetString("Area") + ": " + washInstall.AreaName[btnIndex - 1];
                                break;
                            // All remaining input codes, including the program inputs 2, 3, 5 and
                            // 6, are read as program masks; code 6 also shows its timeout.
                            default:
                                strT.Append("\r\n" + Lang.rm.GetString("Program") + ": ");
                                for (int ind = 0; ind < washInstall.WashPrograms.Count(); ind++)
                                {
                                    if ((btnIndex & (1 << (washInstall.WashPrograms[ind].ProgramID - 1))) > 0)
                                    {
                                        strT.Append("\r\n");
                                        strT.Append(washInstall.WashPrograms[ind].ProgramName);
                                    }
                                }
                                if (btnFunction == 6)
                                {
                                    strT.Append("\r" + Lang.rm.GetString("TimeOut") + ": ");
                                    strT.Append(functionButton.btnTimeOut / 60);
                                    strT.Append(" " + Lang.rm.GetString("MinutesShort"));
                                }
                                PS = strT.ToString();
                            break;
                            
                        }
                        strB.Append(Lang.rm.GetString(Enum.GetName(typeof(Declarations.Inputfunctions), btnFunction)));
                        strB.Append(PS);

                    }
                    strB.Append(" \r\n" + Lang.rm.GetString("InputPort") + ": ");
                }
                // The port number comes last and is the 0-based index into OutputLst or InputLst.
                strB.Append(functionButton.btnPort);
            }
            catch (Exception)
            {
                strB.Clear();
            }
            return strB.ToString();
        }

        /// <summary>
        /// Lists one function button and commits it: the tooltip text is shared with the list item,
        /// the button is kept in Tag for editing and later disposal, the port entry in washInstall
        /// is replaced from the button, and the used counter goes up. UpdateIObtns calls it for
        /// existing ports too, so every rebuild rewrites those entries.
        /// </summary>
        private void AddItemToListView(IOcfgButton funcbutton)
        {
            toolTip1.SetToolTip(funcbutton, AddToolTipString(funcbutton));

            iconitm = new ListViewItem
            {
                ImageIndex = funcbutton.ImageIndex,
                ToolTipText = toolTip1.GetToolTip(funcbutton),
                Tag = funcbutton
            };
            if (funcbutton.btnOutput)
            {
                iconitm.Text = Lang.rm.GetString(Enum.GetName(typeof(Declarations.Outputfunctions), funcbutton.btnFunction));
                // Output entries always store 0 as the third value, while input entries store
                // btnTimeOut.
                washInstall.OutputLst[funcbutton.btnPort] = new IOPortItem(Convert.ToByte(funcbutton.btnFunction), funcbutton.btnIndex, 0);
                totalOutputPortSignals++;
                // The function code chooses the list: 1 to 3 inlet pipe, 8 to 16 output signals, 7
                // zone valves captioned with the area name, 4 and 6 product signals. A code
                // outside these is still stored and counted but gets no list item.
                switch (funcbutton.btnFunction)
                {
                    case 1:
                    case 2:
                    case 3:
                        InletPipeSignalListview.Items.Add(iconitm);
                        break;
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                        OutputSignalListView.Items.Add(iconitm);
                        break;
                    case 7:
                        iconitm.Text = washInstall.AreaName[funcbutton.btnIndex - 1].ToString();
                        ZoneValvesListView.Items.Add(iconitm);
                        break;
                    case 4:
                    case 6:
                        ProductSignalListView.Items.Add(iconitm);
                        break;
                }
            }
            else
            {
                iconitm.Text = Lang.rm.GetString(Enum.GetName(typeof(Declarations.Inputfunctions), funcbutton.btnFunction));
                washInstall.InputLst[funcbutton.btnPort] = new IOPortItem(Convert.ToByte(funcbutton.btnFunction), funcbutton.btnIndex, Convert.ToUInt16(funcbutton.btnTimeOut));
                totalInputPortSignals++;
                // Inputs 1 to 7 and 10 go to the input list, and 8, 9 and 11 to 15 to the product
                // list; other codes are stored and counted without an item.
                switch (funcbutton.btnFunction)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 10:
                        InputSignalListView.Items.Add(iconitm);
                        break;
                    case 8:
                    case 9:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                        ProductSignalListView.Items.Add(iconitm);
                        break;
                }
            }
        }
        /// <summary>
        /// Opens wash program setup from this setup flow. On Cancel the returned installation
        /// replaces washInstall and the lists are rebuilt before this form shows again; on OK this
        /// form stays hidden and closes with OK.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            WashProgramSetup washprgm = new WashProgramSetup(washInstall, (int)Declarations.FormFunction.Fromsetup, Navigation.FormCenterLocation(this));
            Hide();
            switch (washprgm.ShowDialog())
            {
                case DialogResult.Cancel:
                    washInstall = washprgm.WashInstallation;
                    Location = Navigation.CenterForm(this, washprgm);
                    UpdateIObtns();
                    Show();
                    break;
                case DialogResult.OK:
                    DialogResult = DialogResult.OK;
                    break;
            }
        }

        /// <summary>
        /// Edits the Declarations.AreaNo area names; on OK the names are replaced and the lists
        /// rebuilt so zone valve captions and tooltips show them.
        /// </summary>
        private void btnAreaName_Click(object sender, EventArgs e)
        {
            AreaProductName areaname = new AreaProductName("Area", washInstall.AreaName, Declarations.AreaNo);
            Hide();
            if (areaname.ShowDialog() == DialogResult.OK)
            {
                washInstall.AreaName = areaname.prodAreaString;

                UpdateIObtns();
            }
            Show();
        }

        /// <summary>
        /// Edits NoOfProducts product names and, on OK, rebuilds so product tooltips show the new
        /// names.
        /// </summary>
        private void btnProductName_Click(object sender, EventArgs e)
        {
            AreaProductName prodname = new AreaProductName("Product", washInstall.ProductName, washInstall.NoOfProducts);
            Hide();
            if (prodname.ShowDialog() == DialogResult.OK)
            {
                washInstall.ProductName = prodname.prodAreaString;
                UpdateIObtns();
            }
            Show();
        }

        /// <summary>
        /// Wired to Load by the designer; all setup happens in the constructor.
        /// </summary>
        private void IOsetup_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds one slave unit up to Declarations.MAXSLAVEUNITS, grows both port totals by one unit
        /// block and rebuilds so the new free ports appear in the counts. At the limit the click
        /// does nothing.
        /// </summary>
        private void btnAddSlave_Click(object sender, EventArgs e)
        {
            if (washInstall.SlaveUnits < Declarations.MAXSLAVEUNITS)
            {
                washInstall.SlaveUnits += 1;
                btnRemoveSlave.Enabled = true;
                txtNoOfSlaves.Text = Convert.ToString(washInstall.SlaveUnits);
                totalOutputs = Convert.ToByte((washInstall.SlaveUnits + 1) * Declarations.PLCOUTPUTNO);
                totalInputs = Convert.ToByte((washInstall.SlaveUnits + 1) * Declarations.PLCINPUTNO);

                UpdateIObtns();
                btnEnable();
            }
        }

        /// <summary>
        /// After confirmation, removes the last slave unit and clears every port that belonged to
        /// it. Going from 2 slaves to 1, for example, resets outputs 2 × PLCOUTPUTNO up to 3 ×
        /// PLCOUTPUTNO − 1 and the matching inputs, then rebuilds so their items disappear.
        /// </summary>
        private void btnRemoveSlave_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Lang.rm.GetString("AllFunctionsOfSlaveIORemoved"), Lang.rm.GetString("Warning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                if (washInstall.SlaveUnits > 0)
                {
                    washInstall.SlaveUnits -= 1;
                    btnAddSlaveOld.Enabled = true;
                    txtNoOfSlaves.Text = Convert.ToString(washInstall.SlaveUnits);
                    totalOutputs = Convert.ToByte((washInstall.SlaveUnits + 1) * Declarations.PLCOUTPUTNO);
                    totalInputs = Convert.ToByte((washInstall.SlaveUnits + 1) * Declarations.PLCINPUTNO);
                    
                    // Each loop covers the removed unit's block, which starts at the new port
                    // total; since btnAddSlave_Click does not clear ports, this keeps a re-added
                    // slave free of old functions.
                    for (int k = (washInstall.SlaveUnits + 1) * Declarations.PLCOUTPUTNO; k < (washInstall.SlaveUnits + 2) * Declarations.PLCOUTPUTNO; k++)
                    {
                        washInstall.OutputLst[k] = new IOPortItem();
                    }
                    for (int k = (washInstall.SlaveUnits + 1) * Declarations.PLCINPUTNO; k < (washInstall.SlaveUnits + 2) * Declarations.PLCINPUTNO; k++)
                    {
                        washInstall.InputLst[k] = new IOPortItem();
                    }
                    UpdateIObtns();
                    btnEnable();

                }
            }
        }
        /// <summary>
        /// Sets button states for 0, 1 or 2 slave units: minus needs at least one slave, plus is
        /// disabled at two, and each slave IO button needs its slave. Any other count leaves the
        /// states as they are.
        /// </summary>
        private void btnEnable()
        {
            switch (washInstall.SlaveUnits)
            {
                case 0:
                    btnRemoveSlave.Enabled = false;
                    btnAddSlaveOld.Enabled = true;
                    btnAddSlave.Enabled = true;
                    btnSlave1IO.Enabled = false;
                    btnSlave2IO.Enabled = false;
                    btnShowIOSlave1.Enabled = false;
                    btnShowIOSlave2.Enabled = false;
                    break;
                case 1:
                    btnRemoveSlave.Enabled = true;
                    btnAddSlaveOld.Enabled = true;
                    btnAddSlave.Enabled = true;
                    btnSlave1IO.Enabled = true;
                    btnSlave2IO.Enabled = false;
                    btnShowIOSlave1.Enabled = true;
                    btnShowIOSlave2.Enabled = false;
                    break;
                case 2:
                    btnRemoveSlave.Enabled = true;
                    btnAddSlaveOld.Enabled = false;
                    btnAddSlave.Enabled = false;
                    btnSlave1IO.Enabled = true;
                    btnSlave2IO.Enabled = true;
                    btnShowIOSlave1.Enabled = true;
                    btnShowIOSlave2.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Shows the connection view for the main unit, starting at port offset 0 for both outputs
        /// and inputs, centered on this form; the lists are not rebuilt afterward.
        /// </summary>
        private void btnConnections_Click(object sender, EventArgs e)
        {
            Connections conn = new Connections(washInstall, 0, 0, new Point(Location.X+Width/2,Location.Y+Height/2));
            Hide();
            conn.ShowDialog();
            Location = Navigation.CenterForm(this, conn);
            Show();
        }

        /// <summary>
        /// Slave 1 starts one unit block in: output offset PLCOUTPUTNO and input offset PLCINPUTNO.
        /// </summary>
        private void btnSlave1IO_Click(object sender, EventArgs e)
        {
            Connections conn = new Connections(washInstall, Declarations.PLCOUTPUTNO, Declarations.PLCINPUTNO, new Point(Location.X + Width / 2, Location.Y + Height / 2));
            Hide();
            conn.ShowDialog();
            Location = Navigation.CenterForm(this, conn);
            Show();
        }

        /// <summary>
        /// Slave 2 starts two unit blocks in.
        /// </summary>
        private void btnSlave2IO_Click(object sender, EventArgs e)
        {
            Connections conn = new Connections(washInstall, 2 * Declarations.PLCOUTPUTNO, 2 * Declarations.PLCINPUTNO, new Point(Location.X + Width / 2, Location.Y + Height / 2));
            Hide();
            conn.ShowDialog();
            Location = Navigation.CenterForm(this, conn);
            Show();
        }



        /// <summary>
        /// The name is stored in the installation only when the box loses focus.
        /// </summary>
        private void txtBoosterName_Leave(object sender, EventArgs e)
        {
            washInstall.Name = txtBoosterName.Text;
        }

        /// <summary>
        /// Allows ASCII letters, digits, space and backspace (character 8); every other key press
        /// is marked handled so it never reaches the box.
        /// </summary>
        private void txtBoosterName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == ' ' || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Wired to btnDoneOld by the designer; that button's DialogResult of OK closes the form
        /// without code here.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens ChangeData at the mouse for the function behind the first selected item and
        /// rebuilds on OK. The form's own Click is also wired here; a sender that is not a ListView
        /// fails the cast and nothing happens. The selection is cleared each time so the same item
        /// can be clicked again.
        /// </summary>
        private void FunctionListView_Click(object sender, EventArgs e)
        {
            ListView lst = sender as ListView;
            if (lst != null)
            {
                IOcfgButton btn;
                if (lst.SelectedItems.Count > 0)
                {
                    btn = lst.SelectedItems[0].Tag as IOcfgButton;
                    if (btn != null)
                    {
                        ChangeData cd = new ChangeData(btn, washInstall);
                        cd.Location = Control.MousePosition;
                        if (cd.ShowDialog() == DialogResult.OK)
                        {
                            UpdateIObtns();
                        }
                    }
                }
                lst.SelectedItems.Clear();
            }
        }

        /// <summary>
        /// Setting DialogResult to Cancel closes the modal form, as the Cancel button does.
        /// </summary>
        private void ExitLabel_MouseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void lblMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Wired to the hidden designer Cancel button, whose DialogResult already closes the form.
        /// </summary>
        private void btnCancelOld_Click(object sender, EventArgs e)
        {

        }

    }
}
