/*
 * Runs the setup workflow on one InstallationParam in a form built entirely in code. The controls
 * of every state are created once, and SetState only switches their visibility and the Cancel
 * text. A setup comes from the new-unit fields, a file or the PLC. It is edited through IOsetup or
 * WashProgramSetup on a copy, and saved to a file or the PLC. The caller reads washProgramParam
 * after OK. PLC transfers run through a fresh RALNOVOModbusMap whose events are marshalled to the
 * UI thread. The plc field marks the current transfer, and plcFailed stops a transfer that has
 * reported an error from also reporting success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SybeRex;

namespace HybridFoamaticUserInterface
{
    /// <summary>
    /// The setup wizard. The state (a Declarations.MachineState) decides what it shows:
    /// 0 the new unit's name, type and number of products; 1 where to get an existing setup from
    /// (a file or the PLC); 2 what to change (IO setup or wash programs); 3 where to put the setup
    /// (a file or the PLC). washProgramParam is the setup the wizard works on.
    /// </summary>
    public class NewFoamatic : Form
    {
        /// <summary>
        /// This is null when the form is built without a setup. Each step that produces a setup
        /// replaces it instead of changing it.
        /// </summary>
        public InstallationParam washProgramParam;

        private int defXdist = Convert.ToInt32(Declarations.dpiScale * 6);
        private int defYdist = Convert.ToInt32(Declarations.dpiScale * 6);

        private Label ExitLabel;
        private Label lblMinimize;
        private Label lblStatus;

        // State 0
        private Label lblName;
        private Label lblType;
        private Label lblProducts;
        private TextBox txtName;
        private ComboBox cboType;
        private ComboBox cboProducts;

        // State 1
        private FlatStyleButton btnGetFile;
        private FlatStyleButton btnGetPLC;
        // State 2
        private FlatStyleButton btnChangeIO;
        private FlatStyleButton btnChangeWashProgram;
        // State 3
        private FlatStyleButton btnSaveFile;
        private FlatStyleButton btnSavePLC;

        private FlatStyleButton btnConfirm;
        private FlatStyleButton btnCancel;

        /// <summary>
        /// plc_onDone reads the state to tell a finished send (state 3) from a finished get.
        /// </summary>
        private Declarations.MachineState state;

        // The PLC link of the transfer running now; events of any other link are dropped.
        private RALNOVOModbusMap plc;
        /// <summary>
        /// Set by the first error of a transfer and cleared when the next transfer starts.
        /// </summary>
        private bool plcFailed;

        /// <summary>
        /// Used when the wizard starts without a setup, as in state 0 or when fetching one.
        /// </summary>
        public NewFoamatic(int machineState, Point ParentCenterLocation)
            : this(machineState, null, ParentCenterLocation)
        {
        }

        public NewFoamatic(int machineState, InstallationParam installation, Point ParentCenterLocation)
        {
            washProgramParam = installation;

            Text = "";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = WeltarixColors.WeltarixBlue;
            Size = Declarations.StandardFormSize;
            // Size is set first because the centring uses Width and Height.
            Location = new Point(ParentCenterLocation.X - Width / 2, ParentCenterLocation.Y - Height / 2);

            MouseDown += new MouseEventHandler(Navigation.frm_MouseDown);
            MouseMove += new MouseEventHandler(Navigation.frm_MouseMove);
            MouseUp += new MouseEventHandler(Navigation.frm_MouseUp);
            // Clearing plc on close makes any late event from a running transfer fail the link
            // check in OnUiThread.
            FormClosed += (sender, e) => plc = null;

            // The exit and minimize marks sit 34 and 49 scaled pixels left of the right edge.
            ExitLabel = TitleLabel("×", Width - Convert.ToInt32(34 * Declarations.dpiScale));
            ExitLabel.MouseClick += new MouseEventHandler(ExitLabel_MouseClick);
            lblMinimize = TitleLabel("_", Width - Convert.ToInt32(49 * Declarations.dpiScale));
            lblMinimize.MouseClick += new MouseEventHandler(lblMinimize_MouseClick);

            Controls.Add(new ProgramNameLabel());

            LogoPictureBox pbox = new LogoPictureBox();
            Controls.Add(pbox);

            btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            btnCancel.DialogResult = DialogResult.Cancel;
            // Cancel sits at the bottom left, and OK sits one spacing above it.
            btnCancel.Location = new Point(Convert.ToInt32(10 * Declarations.dpiScale), Height - btnCancel.Height - Convert.ToInt32(10 * Declarations.dpiScale));
            Controls.Add(btnCancel);

            btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            btnConfirm.ConfirmButton();
            btnConfirm.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y - btnConfirm.Height - defYdist);
            Controls.Add(btnConfirm);

            // State 0: name, type and number of products of the new unit.
            int fieldX = Convert.ToInt32(200 * Declarations.dpiScale);
            int fieldWidth = Convert.ToInt32(180 * Declarations.dpiScale);
            int rowY = Convert.ToInt32(85 * Declarations.dpiScale);
            int rowHeight = Convert.ToInt32(35 * Declarations.dpiScale);

            lblName = FieldLabel(Lang.rm.GetString("MachineName"), rowY);
            txtName = new TextBox
            {
                Location = new Point(fieldX, rowY),
                Width = fieldWidth,
                MaxLength = 20,
                ForeColor = WeltarixColors.WeltarixBlue,
                Text = new InstallationParam().Name
            };
            Controls.Add(txtName);

            lblType = FieldLabel(Lang.rm.GetString("TypeText"), rowY + rowHeight);
            cboType = new ComboBox
            {
                Location = new Point(fieldX, rowY + rowHeight),
                Width = fieldWidth,
                DropDownStyle = ComboBoxStyle.DropDownList,
                ForeColor = WeltarixColors.WeltarixBlue
            };
            // The type list holds the enum names, which btnOK_Click parses back to numbers.
            cboType.Items.AddRange(Enum.GetNames(typeof(Declarations.MachineType)));
            Controls.Add(cboType);

            lblProducts = FieldLabel(Lang.rm.GetString("TypeNoOfProducts"), rowY + 2 * rowHeight);
            cboProducts = new ComboBox
            {
                Location = new Point(fieldX, rowY + 2 * rowHeight),
                Width = fieldWidth,
                DropDownStyle = ComboBoxStyle.DropDownList,
                ForeColor = WeltarixColors.WeltarixBlue
            };
            // The items are boxed ints from 1 to PRODUCTNO, and btnOK_Click converts the selected
            // one to a byte.
            for (int n = 1; n <= Declarations.PRODUCTNO; n++)
            {
                cboProducts.Items.Add(n);
            }
            Controls.Add(cboProducts);

            // States 1 to 3: two choices each, placed as the main screen places its buttons.
            btnGetFile = ChoiceButton("COMGetSettingFile", false, btnGetFile_Click);
            btnGetPLC = ChoiceButton("COMGetSettingPLC", true, btnGetPLC_Click);
            btnChangeIO = ChoiceButton("ChangeIOSetup", false, btnChangeIO_Click);
            btnChangeWashProgram = ChoiceButton("ChangeWashProgram", true, btnChangeWashProgram_Click);
            btnSaveFile = ChoiceButton("SaveSetupToFile", false, btnSaveFile_Click);
            btnSavePLC = ChoiceButton("SaveSetupToPLC", true, btnSavePLC_Click);

            // Shows the PLC address and, while the PLC is talked to, what the link is doing.
            lblStatus = new Label
            {
                AutoSize = false,
                AutoEllipsis = true,
                BackColor = Color.Transparent,
                ForeColor = Color.White,
                Font = new Font(Declarations.StandardFont.FontFamily, 8, FontStyle.Regular),
                TextAlign = ContentAlignment.MiddleCenter,
                Location = new Point(btnGetPLC.Location.X, btnGetPLC.Location.Y + btnGetPLC.Height + defYdist),
                Size = new Size(btnGetPLC.Width, Convert.ToInt32(30 * Declarations.dpiScale))
            };
            Controls.Add(lblStatus);

            // The state must be set before OK is wired, because the wiring depends on it.
            SetState((Declarations.MachineState)machineState);
            // OK has a handler of its own in state 0 only; in state 3 it just closes with OK.
            if (state == Declarations.MachineState.SelectNewMachine)
            {
                btnConfirm.Click += new EventHandler(btnOK_Click);
            }
            else
            {
                btnConfirm.DialogResult = DialogResult.OK;
            }
        }

        private Label TitleLabel(string text, int x)
        {
            Label lbl = new Label
            {
                AutoSize = true,
                BackColor = Color.Transparent,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Tahoma", 12F, FontStyle.Bold),
                ForeColor = Color.White,
                Location = new Point(x, Convert.ToInt32(9 * Declarations.dpiScale)),
                Text = text
            };
            lbl.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            lbl.MouseLeave += new EventHandler(Navigation.lblMouseLeave);
            Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// The label sits 2 scaled pixels lower than its field so the texts line up.
        /// </summary>
        private Label FieldLabel(string text, int y)
        {
            Label lbl = new Label
            {
                AutoSize = true,
                BackColor = Color.Transparent,
                ForeColor = Color.White,
                Font = Declarations.StandardFont,
                Location = new Point(Convert.ToInt32(40 * Declarations.dpiScale), y + Convert.ToInt32(2 * Declarations.dpiScale)),
                Text = text
            };
            Controls.Add(lbl);
            return lbl;
        }

        private FlatStyleButton ChoiceButton(string textKey, bool second, EventHandler click)
        {
            FlatStyleButton btn = new FlatStyleButton(Lang.rm.GetString(textKey));
            if (second)
            {
                btn.Position2();
            }
            btn.Click += click;
            Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// Shows the controls of the given state. State 3 offers Back instead of Cancel.
        /// </summary>
        private void SetState(Declarations.MachineState newState)
        {
            state = newState;
            // Only state 0 shows the entry fields, and each later state shows exactly one pair of
            // choice buttons.
            bool select = state == Declarations.MachineState.SelectNewMachine;
            lblName.Visible = txtName.Visible = select;
            lblType.Visible = cboType.Visible = select;
            lblProducts.Visible = cboProducts.Visible = select;
            btnGetFile.Visible = btnGetPLC.Visible = state == Declarations.MachineState.EditExistingSetup;
            btnChangeIO.Visible = btnChangeWashProgram.Visible = state == Declarations.MachineState.EditExistingWashProgramOrIO;
            btnSaveFile.Visible = btnSavePLC.Visible = state == Declarations.MachineState.SaveDownload;

            // States 1 and 2 hide OK, so they end only through a choice or Cancel.
            btnConfirm.Visible = select || state == Declarations.MachineState.SaveDownload;
            btnCancel.Text = Lang.rm.GetString(state == Declarations.MachineState.SaveDownload ? "Back" : "Cancel");

            lblStatus.Visible = (state == Declarations.MachineState.EditExistingSetup) || (state == Declarations.MachineState.SaveDownload);
            lblStatus.Text = StatusText();
        }

        /// <summary>The PLC address (when the options show it), with the link's message under it.</summary>
        private string StatusText(string message = "")
        {
            // With the option off, the address part is empty. Trim then removes the leading
            // newline, so only the message remains, and with no message the status is blank.
            string address = Properties.Settings.Default.ShowIPaddress ? Lang.rm.GetString("OptionIPadr") + " " + Properties.Settings.Default.LastUsedIPAddress : "";
            return (address + Environment.NewLine + message).Trim();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both lists must have a selection. The name is checked separately by the setup's own
            // Name.
            if ((cboType.SelectedIndex < 0) || (cboProducts.SelectedIndex < 0))
            {
                MessageBox.Show(Lang.rm.GetString("NotAllItemsCompleted"), Lang.rm.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            InstallationParam setup = new InstallationParam(true);
            setup.Name = txtName.Text;
            // The name refuses an empty text with a warning of its own; the wizard stays on this page.
            if (setup.Name != txtName.Text)
            {
                return;
            }
            // The selected enum name is parsed back to its number, which becomes the machine type
            // and picks the maximum pressure.
            int type = Convert.ToInt32(Enum.Parse(typeof(Declarations.MachineType), (string)cboType.SelectedItem));
            setup.MachineType = (ushort)type;
            setup.NoOfProducts = Convert.ToByte(cboProducts.SelectedItem);
            setup.AreaNo = (byte)Declarations.AreaNo;
            setup.MaxSatPress = Declarations.MaxPress(type);
            // The new setup replaces washProgramParam only after every field has been accepted.
            washProgramParam = setup;
            DialogResult = DialogResult.OK;
        }

        private string FileFilter()
        {
            return "wp2 (*.wp2)|*.wp2|" + Lang.rm.GetString("AllFiles") + " (*.*)|*.*";
        }

        private void btnGetFile_Click(object sender, EventArgs e)
        {
            // Opening a file does not change DefaultFileLocation; only saving does.
            OpenFileDialog dlg = new OpenFileDialog
            {
                InitialDirectory = Properties.Settings.Default.DefaultFileLocation,
                Filter = FileFilter(),
                Title = Lang.rm.GetString("COMGetSettingFile")
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // LoadProgram has told the user why a file it gives null for could not be used.
                InstallationParam loaded = new xmlWashProgram().LoadProgram(dlg.FileName);
                if (loaded != null)
                {
                    washProgramParam = loaded;
                    // A loaded setup moves the wizard straight to the choice of what to change.
                    SetState(Declarations.MachineState.EditExistingWashProgramOrIO);
                }
            }
        }

        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog
            {
                InitialDirectory = Properties.Settings.Default.DefaultFileLocation,
                Filter = FileFilter(),
                DefaultExt = "wp2",
                Title = Lang.rm.GetString("SaveSetupToFile")
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                new xmlWashProgram().SaveProgram(washProgramParam, dlg.FileName);
                // The folder of the saved file becomes the start folder for the next file dialogs.
                Properties.Settings.Default.DefaultFileLocation = Path.GetDirectoryName(dlg.FileName);
                Properties.Settings.Default.Save();
            }
        }

        private void btnChangeIO_Click(object sender, EventArgs e)
        {
            // The IO setup works on a copy; its OK has been through state 3 and ends the edit.
            InstallationParam copy = new InstallationParam(washProgramParam);
            IOsetup iosetup = new IOsetup(copy, Navigation.FormCenterLocation(this));
            // The IO setup's OK button is made visible here so the edit can be confirmed from it.
            iosetup.btnConfirm.Visible = true;
            // The wizard hides while the child dialog is open, then shows again centred on the
            // child's last position.
            Hide();
            if (iosetup.ShowDialog() == DialogResult.OK)
            {
                washProgramParam = copy;
                // Setting DialogResult closes the wizard with OK once this handler returns,
                // handing the edited copy to the caller.
                DialogResult = DialogResult.OK;
            }
            Location = Navigation.CenterForm(this, iosetup);
            Show();
        }

        private void btnChangeWashProgram_Click(object sender, EventArgs e)
        {
            // The wash program setup works on a copy, taken back on OK only.
            WashProgramSetup washprgm = new WashProgramSetup(new InstallationParam(washProgramParam), Navigation.FormCenterLocation(this));
            Hide();
            if (washprgm.ShowDialog() == DialogResult.OK)
            {
                // Its IO setup button may have put a new instance in place of the one it was given.
                washProgramParam = washprgm.WashInstallation;
                DialogResult = DialogResult.OK;
            }
            Location = Navigation.CenterForm(this, washprgm);
            Show();
        }

        private void btnGetPLC_Click(object sender, EventArgs e)
        {
            RALNOVOModbusMap map = StartPlcLink();
            // FromPlc later takes collections 1, 2 and 10 with Single, so the get must leave
            // exactly one of each in the list given here.
            map.SetConfig4 = true;
            map.fileMAPCollection = new List<FileMAPCollection>();
            map.GetData();
        }

        private void btnSavePLC_Click(object sender, EventArgs e)
        {
            RALNOVOModbusMap map = StartPlcLink();
            // The map must be filled before SendData starts the transfer.
            ToPlc(washProgramParam, map);
            map.SendData();
        }

        #region PLC link

        /// <summary>
        /// A new link to the PLC at the address of the options. The choices stay disabled until the
        /// transfer ends.
        /// </summary>
        private RALNOVOModbusMap StartPlcLink()
        {
            // Each transfer gets a new map. Replacing plc with it turns the events of any earlier
            // map into no-ops.
            RALNOVOModbusMap map = new RALNOVOModbusMap();
            map.IPAddress = Properties.Settings.Default.LastUsedIPAddress;
            // Cmd2File32 also decides, in FromPlc, whether the maximum pressure comes from the PLC
            // or from the machine type.
            map.Cmd2File32 = Properties.Settings.Default.PlcFirmwareIdx > 0;
            map.onProcess += plc_onProcess;
            // Get and send end in the same handler, and plc_onDone uses the state to tell them
            // apart.
            map.onGet += plc_onDone;
            map.onSend += plc_onDone;
            map.onError += plc_onError;
            plc = map;
            plcFailed = false;
            EnableChoices(false);
            return map;
        }

        /// <summary>
        /// OK is disabled with the choices so the wizard cannot close with OK during a transfer.
        /// Cancel stays enabled.
        /// </summary>
        private void EnableChoices(bool enable)
        {
            btnGetFile.Enabled = btnGetPLC.Enabled = enable;
            btnSaveFile.Enabled = btnSavePLC.Enabled = enable;
            btnConfirm.Enabled = enable;
        }

        /// <summary>
        /// The link raises its events on its own threads: the action runs on the UI thread, and
        /// only while the link is still the wizard's current one.
        /// </summary>
        private void OnUiThread(object link, Action action)
        {
            // BeginInvoke throws InvalidOperationException when the form has no window handle,
            // such as after it has closed.
            try
            {
                BeginInvoke((Action)(() =>
                {
                    // The check runs on the UI thread when the action executes, so a link that was
                    // replaced or cleared in the meantime is ignored.
                    if (link == plc)
                    {
                        action();
                    }
                }));
            }
            catch (InvalidOperationException)
            {
                // The wizard is gone; nobody waits for the result.
            }
        }

        private void plc_onProcess(object sender, EventArgs e)
        {
            // The message is read on the link's thread when the event is raised, not when the UI
            // thread runs the update.
            string message = ((RALNOVOModbusMap)sender).Messages;
            OnUiThread(sender, () => lblStatus.Text = StatusText(message));
        }

        private void plc_onError(object sender, EventArgs e)
        {
            RALNOVOModbusMap map = (RALNOVOModbusMap)sender;
            string message = map.Messages;
            int code = map.MessageCode;
            OnUiThread(sender, () =>
            {
                // The link may go on after an error: only the first one is shown, and the end of
                // that transfer no longer counts.
                if (plcFailed)
                {
                    return;
                }
                plcFailed = true;
                lblStatus.Text = StatusText(message);
                // After an error the choices are enabled again, so the user can retry or choose
                // another source.
                EnableChoices(true);
                MessageBox.Show(Lang.rm.GetString("CommunicationError") + Environment.NewLine + Lang.rm.GetString("ErrorCode") + ": " + code +
                                Environment.NewLine + message, Lang.rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        private void plc_onDone(object sender, EventArgs e)
        {
            RALNOVOModbusMap map = (RALNOVOModbusMap)sender;
            OnUiThread(sender, () =>
            {
                if (plcFailed)
                {
                    return;
                }
                EnableChoices(true);
                lblStatus.Text = StatusText();
                if (state == Declarations.MachineState.SaveDownload)
                {
                    MessageBox.Show(Lang.rm.GetString("AllDataSend"), Lang.rm.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // FromPlc returns null for an unknown machine type. The wizard then stays in its
                // state with the choices enabled.
                InstallationParam got = FromPlc(map);
                if (got != null)
                {
                    washProgramParam = got;
                    MessageBox.Show(Lang.rm.GetString("AllDataReceived"), Lang.rm.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SetState(Declarations.MachineState.EditExistingWashProgramOrIO);
                }
            });
        }

        /// <summary>
        /// Puts the setup into the link: activities as blocks 1..10 and programs as files 1..16
        /// (empty ones clear what the PLC held under an ID no longer used), the product names (empty
        /// above the unit's products, for the same reason), the area names, the unit itself, and the
        /// IO configuration.
        /// </summary>
        private void ToPlc(InstallationParam inst, RALNOVOModbusMap map)
        {
            // Every ID from 1 to MAXACTIVITIES gets a block. An ID with no activity is sent as a
            // block carrying only its ID.
            for (ushort id = 1; id <= Declarations.MAXACTIVITIES; id++)
            {
                ArrayBlockMAP block = new ArrayBlockMAP { BlockID = id, SetBlocks3 = true };
                WashActivityItem activity = inst.WashActivities.Find(x => x.ActivityID == id);
                if (activity != null)
                {
                    block.BlockName = activity.Name;
                    // The options word combines the two flags, so an activity with both set sends
                    // EnableAdjPressMask | EnableMixChemMask.
                    block.BlockOptions = (ushort)((activity.PressControl ? Declarations.EnableAdjPressMask : 0) |
                                                  (activity.MixProduct ? Declarations.EnableMixChemMask : 0));
                    for (int k = 0; k < activity.Actions.Count; k++)
                    {
                        // Action k goes to step k of the block's arrays.
                        block.BlockStepArray[k] = activity.Actions[k].ActionType;
                        block.BlockParameterArray[k] = (ushort)activity.Actions[k].ActionParameter;
                    }
                }
                map.PLCBlockData.Add(block);
            }

            for (ushort id = 1; id <= Declarations.PROGRAMNO; id++)
            {
                ArrayFileMAP file = new ArrayFileMAP(id, true);
                WashProgramItem program = inst.WashPrograms.Find(x => x.ProgramID == id);
                if (program != null)
                {
                    file.FileName = program.ProgramName;
                    for (int j = 0; j < program.stepItems.Count; j++)
                    {
                        WashStepItem step = program.stepItems[j];
                        // Step j of the program fills position j of each per-step array: the
                        // activity, pressure, seconds, two products and five areas.
                        file.BlockArray[j] = (ushort)step.ActivityID;
                        file.BlockDynParPressureArray[j] = (ushort)step.Pressure;
                        file.BlockDynParSecondsArray[j] = (ushort)step.Time;
                        file.BlockDynParProduct1Array[j] = (ushort)step.Product[0];
                        file.BlockDynParProduct2Array[j] = (ushort)step.Product[1];
                        file.BlockDynParArea1[j] = (ushort)step.Area[0];
                        file.BlockDynParArea2[j] = (ushort)step.Area[1];
                        file.BlockDynParArea3[j] = (ushort)step.Area[2];
                        file.BlockDynParArea4[j] = (ushort)step.Area[3];
                        file.BlockDynParArea5[j] = (ushort)step.Area[4];
                    }
                }
                map.PLCFileData.Add(file);
            }

            // The collection numbers are 1 for products, 2 for areas and 10 for the unit. FromPlc
            // reads them back by the same numbers.
            FileMAPCollection products = new FileMAPCollection(1);
            for (ushort n = 1; n <= Declarations.PRODUCTNO; n++)
            {
                // With three products, files 1 to 3 carry names and every file above them carries
                // an empty name.
                products.FileMAPs.Add(new ArrayFileMAP(n, n <= inst.NoOfProducts ? inst.ProductName[n - 1] : ""));
            }
            FileMAPCollection areas = new FileMAPCollection(2);
            for (ushort n = 1; n <= Declarations.AreaNo; n++)
            {
                areas.FileMAPs.Add(new ArrayFileMAP(n, inst.AreaName[n - 1]));
            }
            FileMAPCollection machine = new FileMAPCollection(10);
            // The unit's record carries the name, the machine type and MaxSatPress as
            // PanelPresScalType.
            machine.FileMAPs.Add(new ArrayFileMAP(1, inst.Name) { MachineType = inst.MachineType, PanelPresScalType = (ushort)inst.MaxSatPress });
            map.fileMAPCollection = new List<FileMAPCollection> { products, areas, machine };

            map.SetConfig4 = true;
            // The loop bounds come from the map's arrays, so the setup's port lists must be at
            // least that long.
            for (int i = 0; i < map.OutputConfig.Length; i++)
            {
                map.OutputConfig[i] = inst.OutputLst[i].portFunction;
                map.OutputIndexConfig[i] = (ushort)inst.OutputLst[i].portIndex;
            }
            for (int i = 0; i < map.InputConfig.Length; i++)
            {
                map.InputConfig[i] = inst.InputLst[i].portFunction;
                map.InputIndexConfig[i] = (ushort)inst.InputLst[i].portIndex;
                map.InputIndexPauseTimeout[i] = inst.InputLst[i].portTimeOut;
            }
            map.NumberOfSlaveUnits = inst.SlaveUnits;
        }

        /// <summary>
        /// Builds the setup the link got from the PLC, or null (after saying so) when the PLC holds
        /// a machine type that is not known.
        /// </summary>
        private InstallationParam FromPlc(RALNOVOModbusMap map)
        {
            // Single throws unless exactly one collection has command 10.
            ArrayFileMAP machine = map.fileMAPCollection.Single(x => x.command == 10).FileMAPs[0];
            if (!Enum.IsDefined(typeof(Declarations.MachineType), machine.MachineType))
            {
                MessageBox.Show(String.Format("{0}, {1} = {2}", Lang.rm.GetString("MachineTypeNotFound"), Lang.rm.GetString("Value"), machine.MachineType),
                                Lang.rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            InstallationParam inst = new InstallationParam();
            inst.Name = machine.FileName;
            inst.MachineType = machine.MachineType;
            // Without Cmd2File32, the maximum pressure is derived from the machine type, as for a
            // new unit.
            inst.MaxSatPress = map.Cmd2File32 ? machine.PanelPresScalType : Declarations.MaxPress(machine.MachineType);
            inst.AreaNo = (byte)Declarations.AreaNo;

            // Products above the unit's are sent with no name, so the names that come back give their number.
            foreach (ArrayFileMAP file in map.fileMAPCollection.Single(x => x.command == 1).FileMAPs.Where(x => x.FileName != ""))
            {
                // FileID is 1-based. Each named product adds one to NoOfProducts.
                inst.ProductName[file.FileID - 1] = file.FileName;
                inst.NoOfProducts++;
            }
            // Areas sent back without a name keep the names of the new InstallationParam.
            foreach (ArrayFileMAP file in map.fileMAPCollection.Single(x => x.command == 2).FileMAPs.Where(x => x.FileName != ""))
            {
                inst.AreaName[file.FileID - 1] = file.FileName;
            }

            inst.SlaveUnits = map.NumberOfSlaveUnits;
            for (int i = 0; i < map.OutputConfig.Length; i++)
            {
                inst.OutputLst[i] = new IOPortItem
                {
                    portActive = map.OutputConfig[i] > 0,
                    portFunction = map.OutputConfig[i],
                    portIndex = (short)map.OutputIndexConfig[i]
                };
            }
            for (int i = 0; i < map.InputConfig.Length; i++)
            {
                inst.InputLst[i] = new IOPortItem
                {
                    portActive = map.InputConfig[i] > 0,
                    portFunction = map.InputConfig[i],
                    portIndex = (short)map.InputIndexConfig[i],
                    portTimeOut = map.InputIndexPauseTimeout[i]
                };
            }

            // A block or file with no name and no steps holds no activity or program.
            foreach (ArrayBlockMAP block in map.PLCBlockData.Where(x => x.BlockName != "" || x.BlockStepArray.Any(s => s != 0)))
            {
                WashActivityItem activity = new WashActivityItem
                {
                    ActivityID = block.BlockID,
                    Name = block.BlockName,
                    PressControl = (block.BlockOptions & Declarations.EnableAdjPressMask) != 0,
                    MixProduct = (block.BlockOptions & Declarations.EnableMixChemMask) != 0
                };
                // Steps are read until the first 0 or the end of the array. A block holding 3, 5,
                // 0, 7 gives two actions.
                for (int k = 0; (k < block.BlockStepArray.Length) && (block.BlockStepArray[k] != 0); k++)
                {
                    activity.Actions.Add(new WashActionItem { ActionType = block.BlockStepArray[k], ActionParameter = block.BlockParameterArray[k] });
                }
                inst.WashActivities.Add(activity);
            }
            foreach (ArrayFileMAP file in map.PLCFileData.Where(x => x.FileName != "" || x.BlockArray.Any(s => s != 0)))
            {
                WashProgramItem program = new WashProgramItem { ProgramID = file.FileID, ProgramName = file.FileName };
                // As with blocks, a 0 activity ID ends the program's steps, and later positions
                // are ignored.
                for (int j = 0; (j < file.BlockArray.Length) && (file.BlockArray[j] != 0); j++)
                {
                    WashStepItem step = new WashStepItem
                    {
                        ActivityID = file.BlockArray[j],
                        Pressure = file.BlockDynParPressureArray[j],
                        Time = file.BlockDynParSecondsArray[j]
                    };
                    step.Product[0] = file.BlockDynParProduct1Array[j];
                    step.Product[1] = file.BlockDynParProduct2Array[j];
                    step.Area[0] = file.BlockDynParArea1[j];
                    step.Area[1] = file.BlockDynParArea2[j];
                    step.Area[2] = file.BlockDynParArea3[j];
                    step.Area[3] = file.BlockDynParArea4[j];
                    step.Area[4] = file.BlockDynParArea5[j];
                    program.stepItems.Add(step);
                }
                inst.WashPrograms.Add(program);
            }
            return inst;
        }

        #endregion

        private void ExitLabel_MouseClick(object sender, MouseEventArgs e)
        {
            // × closes with Cancel, which FormClosed also uses to drop the PLC link.
            DialogResult = DialogResult.Cancel;
        }

        private void lblMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
    }
}
