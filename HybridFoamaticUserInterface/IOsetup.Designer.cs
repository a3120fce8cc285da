namespace HybridFoamaticUserInterface
{
    partial class IOsetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOsetup));
            this.btnCancelOld = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnConnections = new System.Windows.Forms.Button();
            this.btnAreaName = new System.Windows.Forms.Button();
            this.btnProductName = new System.Windows.Forms.Button();
            this.AddOutputSignalsButton = new System.Windows.Forms.Button();
            this.AddInletPipeSignalsButton = new System.Windows.Forms.Button();
            this.AddProductSignalsButton = new System.Windows.Forms.Button();
            this.AddInputSignalsButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnEditWashProgramOld = new System.Windows.Forms.Button();
            this.btnNextOld = new System.Windows.Forms.Button();
            this.btnDoneOld = new System.Windows.Forms.Button();
            this.grbAvailablePorts = new System.Windows.Forms.GroupBox();
            this.lblSlaveUnit = new System.Windows.Forms.Label();
            this.txtNoOfSlaves = new System.Windows.Forms.TextBox();
            this.btnRemoveSlaveOld = new System.Windows.Forms.Button();
            this.btnAddSlaveOld = new System.Windows.Forms.Button();
            this.txtInputs = new System.Windows.Forms.TextBox();
            this.txtOutputs = new System.Windows.Forms.TextBox();
            this.lblInput = new System.Windows.Forms.Label();
            this.lblOutput = new System.Windows.Forms.Label();
            this.btnSlave2IO = new System.Windows.Forms.Button();
            this.btnSlave1IO = new System.Windows.Forms.Button();
            this.AddOutPipeSignalsButton = new System.Windows.Forms.Button();
            this.OutputSignalListView = new System.Windows.Forms.ListView();
            this.ProgramNameLabel = new System.Windows.Forms.Label();
            this.grbOutputSignals = new System.Windows.Forms.GroupBox();
            this.grbAreaValves = new System.Windows.Forms.GroupBox();
            this.ZoneValvesListView = new System.Windows.Forms.ListView();
            this.grbInletPipe = new System.Windows.Forms.GroupBox();
            this.InletPipeSignalListview = new System.Windows.Forms.ListView();
            this.grbInputSignal = new System.Windows.Forms.GroupBox();
            this.InputSignalListView = new System.Windows.Forms.ListView();
            this.grbProductSignals = new System.Windows.Forms.GroupBox();
            this.ProductSignalListView = new System.Windows.Forms.ListView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblFoamaticType = new System.Windows.Forms.Label();
            this.lblFoamaticName = new System.Windows.Forms.Label();
            this.txtBoosterName = new System.Windows.Forms.TextBox();
            this.pnlBooster = new System.Windows.Forms.Panel();
            this.lblBoosterType = new System.Windows.Forms.Label();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.lblMinimize = new System.Windows.Forms.Label();
            this.grbAvailablePorts.SuspendLayout();
            this.grbOutputSignals.SuspendLayout();
            this.grbAreaValves.SuspendLayout();
            this.grbInletPipe.SuspendLayout();
            this.grbInputSignal.SuspendLayout();
            this.grbProductSignals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlBooster.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancelOld
            // 
            this.btnCancelOld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelOld.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelOld.Location = new System.Drawing.Point(949, 488);
            this.btnCancelOld.Name = "btnCancelOld";
            this.btnCancelOld.Size = new System.Drawing.Size(70, 22);
            this.btnCancelOld.TabIndex = 8;
            this.btnCancelOld.Text = "Cancel";
            this.btnCancelOld.UseVisualStyleBackColor = true;
            this.btnCancelOld.Visible = false;
            this.btnCancelOld.Click += new System.EventHandler(this.btnCancelOld_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(864, 488);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 22);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnConnections
            // 
            this.btnConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnections.Location = new System.Drawing.Point(863, 403);
            this.btnConnections.Name = "btnConnections";
            this.btnConnections.Size = new System.Drawing.Size(155, 22);
            this.btnConnections.TabIndex = 6;
            this.btnConnections.Text = "Show IO master";
            this.btnConnections.UseVisualStyleBackColor = true;
            this.btnConnections.Visible = false;
            this.btnConnections.Click += new System.EventHandler(this.btnConnections_Click);
            // 
            // btnAreaName
            // 
            this.btnAreaName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAreaName.Location = new System.Drawing.Point(862, 372);
            this.btnAreaName.Name = "btnAreaName";
            this.btnAreaName.Size = new System.Drawing.Size(155, 22);
            this.btnAreaName.TabIndex = 14;
            this.btnAreaName.Text = "Area Names";
            this.btnAreaName.UseVisualStyleBackColor = true;
            this.btnAreaName.Visible = false;
            this.btnAreaName.Click += new System.EventHandler(this.btnAreaName_Click);
            // 
            // btnProductName
            // 
            this.btnProductName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProductName.Location = new System.Drawing.Point(862, 344);
            this.btnProductName.Name = "btnProductName";
            this.btnProductName.Size = new System.Drawing.Size(155, 22);
            this.btnProductName.TabIndex = 15;
            this.btnProductName.Text = "Product Names";
            this.btnProductName.UseVisualStyleBackColor = true;
            this.btnProductName.Visible = false;
            this.btnProductName.Click += new System.EventHandler(this.btnProductName_Click);
            // 
            // AddOutputSignalsButton
            // 
            this.AddOutputSignalsButton.Location = new System.Drawing.Point(6, 27);
            this.AddOutputSignalsButton.Name = "AddOutputSignalsButton";
            this.AddOutputSignalsButton.Size = new System.Drawing.Size(153, 38);
            this.AddOutputSignalsButton.TabIndex = 26;
            this.AddOutputSignalsButton.Text = "Add Output signal";
            this.AddOutputSignalsButton.UseVisualStyleBackColor = true;
            this.AddOutputSignalsButton.Visible = false;
            this.AddOutputSignalsButton.Click += new System.EventHandler(this.AddCategoryButtons_Click);
            // 
            // AddInletPipeSignalsButton
            // 
            this.AddInletPipeSignalsButton.Location = new System.Drawing.Point(6, 27);
            this.AddInletPipeSignalsButton.Name = "AddInletPipeSignalsButton";
            this.AddInletPipeSignalsButton.Size = new System.Drawing.Size(153, 38);
            this.AddInletPipeSignalsButton.TabIndex = 27;
            this.AddInletPipeSignalsButton.Text = "Add Inlet signal";
            this.AddInletPipeSignalsButton.UseVisualStyleBackColor = true;
            this.AddInletPipeSignalsButton.Visible = false;
            this.AddInletPipeSignalsButton.Click += new System.EventHandler(this.AddCategoryButtons_Click);
            // 
            // AddProductSignalsButton
            // 
            this.AddProductSignalsButton.Location = new System.Drawing.Point(6, 27);
            this.AddProductSignalsButton.Name = "AddProductSignalsButton";
            this.AddProductSignalsButton.Size = new System.Drawing.Size(153, 38);
            this.AddProductSignalsButton.TabIndex = 28;
            this.AddProductSignalsButton.Text = "Add Product signal";
            this.AddProductSignalsButton.UseVisualStyleBackColor = true;
            this.AddProductSignalsButton.Visible = false;
            this.AddProductSignalsButton.Click += new System.EventHandler(this.AddCategoryButtons_Click);
            // 
            // AddInputSignalsButton
            // 
            this.AddInputSignalsButton.Location = new System.Drawing.Point(6, 27);
            this.AddInputSignalsButton.Name = "AddInputSignalsButton";
            this.AddInputSignalsButton.Size = new System.Drawing.Size(153, 38);
            this.AddInputSignalsButton.TabIndex = 29;
            this.AddInputSignalsButton.Text = "Add Input signal";
            this.AddInputSignalsButton.UseVisualStyleBackColor = true;
            this.AddInputSignalsButton.Visible = false;
            this.AddInputSignalsButton.Click += new System.EventHandler(this.AddCategoryButtons_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 10;
            this.toolTip1.ReshowDelay = 100;
            // 
            // btnEditWashProgramOld
            // 
            this.btnEditWashProgramOld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditWashProgramOld.Location = new System.Drawing.Point(862, 315);
            this.btnEditWashProgramOld.Name = "btnEditWashProgramOld";
            this.btnEditWashProgramOld.Size = new System.Drawing.Size(155, 22);
            this.btnEditWashProgramOld.TabIndex = 31;
            this.btnEditWashProgramOld.Text = "Edit Washprograms";
            this.btnEditWashProgramOld.UseVisualStyleBackColor = true;
            this.btnEditWashProgramOld.Visible = false;
            this.btnEditWashProgramOld.Click += new System.EventHandler(this.btnEditWashProgram_Click);
            // 
            // btnNextOld
            // 
            this.btnNextOld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextOld.Location = new System.Drawing.Point(944, 287);
            this.btnNextOld.Name = "btnNextOld";
            this.btnNextOld.Size = new System.Drawing.Size(80, 22);
            this.btnNextOld.TabIndex = 33;
            this.btnNextOld.Text = "Next";
            this.btnNextOld.UseVisualStyleBackColor = true;
            this.btnNextOld.Visible = false;
            this.btnNextOld.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnDoneOld
            // 
            this.btnDoneOld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDoneOld.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDoneOld.Location = new System.Drawing.Point(862, 287);
            this.btnDoneOld.Name = "btnDoneOld";
            this.btnDoneOld.Size = new System.Drawing.Size(80, 22);
            this.btnDoneOld.TabIndex = 34;
            this.btnDoneOld.Text = "Done";
            this.btnDoneOld.UseVisualStyleBackColor = true;
            this.btnDoneOld.Visible = false;
            this.btnDoneOld.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // grbAvailablePorts
            // 
            this.grbAvailablePorts.Controls.Add(this.lblSlaveUnit);
            this.grbAvailablePorts.Controls.Add(this.txtNoOfSlaves);
            this.grbAvailablePorts.Controls.Add(this.btnRemoveSlaveOld);
            this.grbAvailablePorts.Controls.Add(this.btnAddSlaveOld);
            this.grbAvailablePorts.Controls.Add(this.txtInputs);
            this.grbAvailablePorts.Controls.Add(this.txtOutputs);
            this.grbAvailablePorts.Controls.Add(this.lblInput);
            this.grbAvailablePorts.Controls.Add(this.lblOutput);
            this.grbAvailablePorts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbAvailablePorts.ForeColor = System.Drawing.Color.White;
            this.grbAvailablePorts.Location = new System.Drawing.Point(867, 113);
            this.grbAvailablePorts.Name = "grbAvailablePorts";
            this.grbAvailablePorts.Size = new System.Drawing.Size(155, 154);
            this.grbAvailablePorts.TabIndex = 35;
            this.grbAvailablePorts.TabStop = false;
            this.grbAvailablePorts.Text = "Available Ports";
            // 
            // lblSlaveUnit
            // 
            this.lblSlaveUnit.Location = new System.Drawing.Point(22, 98);
            this.lblSlaveUnit.Name = "lblSlaveUnit";
            this.lblSlaveUnit.Size = new System.Drawing.Size(93, 17);
            this.lblSlaveUnit.TabIndex = 39;
            this.lblSlaveUnit.Text = "Slave Units";
            this.lblSlaveUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtNoOfSlaves
            // 
            this.txtNoOfSlaves.BackColor = System.Drawing.Color.White;
            this.txtNoOfSlaves.Location = new System.Drawing.Point(50, 118);
            this.txtNoOfSlaves.Name = "txtNoOfSlaves";
            this.txtNoOfSlaves.ReadOnly = true;
            this.txtNoOfSlaves.Size = new System.Drawing.Size(37, 21);
            this.txtNoOfSlaves.TabIndex = 38;
            this.txtNoOfSlaves.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnRemoveSlaveOld
            // 
            this.btnRemoveSlaveOld.Enabled = false;
            this.btnRemoveSlaveOld.Location = new System.Drawing.Point(22, 118);
            this.btnRemoveSlaveOld.Name = "btnRemoveSlaveOld";
            this.btnRemoveSlaveOld.Size = new System.Drawing.Size(22, 21);
            this.btnRemoveSlaveOld.TabIndex = 37;
            this.btnRemoveSlaveOld.Text = "-";
            this.btnRemoveSlaveOld.UseVisualStyleBackColor = true;
            this.btnRemoveSlaveOld.Visible = false;
            this.btnRemoveSlaveOld.Click += new System.EventHandler(this.btnRemoveSlave_Click);
            // 
            // btnAddSlaveOld
            // 
            this.btnAddSlaveOld.Enabled = false;
            this.btnAddSlaveOld.Location = new System.Drawing.Point(93, 118);
            this.btnAddSlaveOld.Name = "btnAddSlaveOld";
            this.btnAddSlaveOld.Size = new System.Drawing.Size(22, 21);
            this.btnAddSlaveOld.TabIndex = 36;
            this.btnAddSlaveOld.Text = "+";
            this.btnAddSlaveOld.UseVisualStyleBackColor = true;
            this.btnAddSlaveOld.Visible = false;
            this.btnAddSlaveOld.Click += new System.EventHandler(this.btnAddSlave_Click);
            // 
            // txtInputs
            // 
            this.txtInputs.BackColor = System.Drawing.Color.White;
            this.txtInputs.Location = new System.Drawing.Point(78, 53);
            this.txtInputs.Name = "txtInputs";
            this.txtInputs.ReadOnly = true;
            this.txtInputs.Size = new System.Drawing.Size(37, 21);
            this.txtInputs.TabIndex = 3;
            this.txtInputs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtOutputs
            // 
            this.txtOutputs.BackColor = System.Drawing.Color.White;
            this.txtOutputs.Location = new System.Drawing.Point(78, 26);
            this.txtOutputs.Name = "txtOutputs";
            this.txtOutputs.ReadOnly = true;
            this.txtOutputs.Size = new System.Drawing.Size(37, 21);
            this.txtOutputs.TabIndex = 2;
            this.txtOutputs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Location = new System.Drawing.Point(19, 56);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(46, 16);
            this.lblInput.TabIndex = 1;
            this.lblInput.Text = "Inputs:";
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Location = new System.Drawing.Point(19, 29);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(56, 16);
            this.lblOutput.TabIndex = 0;
            this.lblOutput.Text = "Outputs:";
            // 
            // btnSlave2IO
            // 
            this.btnSlave2IO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSlave2IO.Enabled = false;
            this.btnSlave2IO.Location = new System.Drawing.Point(864, 460);
            this.btnSlave2IO.Name = "btnSlave2IO";
            this.btnSlave2IO.Size = new System.Drawing.Size(155, 22);
            this.btnSlave2IO.TabIndex = 36;
            this.btnSlave2IO.Text = "Show IO slave 2";
            this.btnSlave2IO.UseVisualStyleBackColor = true;
            this.btnSlave2IO.Visible = false;
            this.btnSlave2IO.Click += new System.EventHandler(this.btnSlave2IO_Click);
            // 
            // btnSlave1IO
            // 
            this.btnSlave1IO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSlave1IO.Enabled = false;
            this.btnSlave1IO.Location = new System.Drawing.Point(864, 432);
            this.btnSlave1IO.Name = "btnSlave1IO";
            this.btnSlave1IO.Size = new System.Drawing.Size(155, 22);
            this.btnSlave1IO.TabIndex = 37;
            this.btnSlave1IO.Text = "Show IO slave 1";
            this.btnSlave1IO.UseVisualStyleBackColor = true;
            this.btnSlave1IO.Visible = false;
            this.btnSlave1IO.Click += new System.EventHandler(this.btnSlave1IO_Click);
            // 
            // AddOutPipeSignalsButton
            // 
            this.AddOutPipeSignalsButton.Location = new System.Drawing.Point(6, 27);
            this.AddOutPipeSignalsButton.Name = "AddOutPipeSignalsButton";
            this.AddOutPipeSignalsButton.Size = new System.Drawing.Size(153, 38);
            this.AddOutPipeSignalsButton.TabIndex = 39;
            this.AddOutPipeSignalsButton.Text = "Add Zone Valves";
            this.AddOutPipeSignalsButton.UseVisualStyleBackColor = true;
            this.AddOutPipeSignalsButton.Visible = false;
            this.AddOutPipeSignalsButton.Click += new System.EventHandler(this.AddCategoryButtons_Click);
            // 
            // OutputSignalListView
            // 
            this.OutputSignalListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.OutputSignalListView.BackColor = System.Drawing.Color.White;
            this.OutputSignalListView.Location = new System.Drawing.Point(6, 71);
            this.OutputSignalListView.Name = "OutputSignalListView";
            this.OutputSignalListView.Size = new System.Drawing.Size(153, 390);
            this.OutputSignalListView.TabIndex = 40;
            this.OutputSignalListView.UseCompatibleStateImageBehavior = false;
            // 
            // ProgramNameLabel
            // 
            this.ProgramNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProgramNameLabel.Location = new System.Drawing.Point(22, 26);
            this.ProgramNameLabel.Name = "ProgramNameLabel";
            this.ProgramNameLabel.Size = new System.Drawing.Size(445, 25);
            this.ProgramNameLabel.TabIndex = 42;
            this.ProgramNameLabel.Text = "Hybrid Foamatic Service Tool";
            this.ProgramNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ProgramNameLabel.Visible = false;
            // 
            // grbOutputSignals
            // 
            this.grbOutputSignals.Controls.Add(this.OutputSignalListView);
            this.grbOutputSignals.Controls.Add(this.AddOutputSignalsButton);
            this.grbOutputSignals.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbOutputSignals.Location = new System.Drawing.Point(525, 113);
            this.grbOutputSignals.Name = "grbOutputSignals";
            this.grbOutputSignals.Size = new System.Drawing.Size(165, 467);
            this.grbOutputSignals.TabIndex = 43;
            this.grbOutputSignals.TabStop = false;
            this.grbOutputSignals.Text = "Output Signals";
            // 
            // grbAreaValves
            // 
            this.grbAreaValves.Controls.Add(this.ZoneValvesListView);
            this.grbAreaValves.Controls.Add(this.AddOutPipeSignalsButton);
            this.grbAreaValves.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbAreaValves.ForeColor = System.Drawing.Color.White;
            this.grbAreaValves.Location = new System.Drawing.Point(696, 113);
            this.grbAreaValves.Name = "grbAreaValves";
            this.grbAreaValves.Size = new System.Drawing.Size(165, 467);
            this.grbAreaValves.TabIndex = 44;
            this.grbAreaValves.TabStop = false;
            this.grbAreaValves.Text = "Zone Valves";
            // 
            // ZoneValvesListView
            // 
            this.ZoneValvesListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.ZoneValvesListView.BackColor = System.Drawing.Color.White;
            this.ZoneValvesListView.FullRowSelect = true;
            this.ZoneValvesListView.Location = new System.Drawing.Point(6, 71);
            this.ZoneValvesListView.Name = "ZoneValvesListView";
            this.ZoneValvesListView.Size = new System.Drawing.Size(153, 390);
            this.ZoneValvesListView.TabIndex = 41;
            this.ZoneValvesListView.UseCompatibleStateImageBehavior = false;
            // 
            // grbInletPipe
            // 
            this.grbInletPipe.Controls.Add(this.InletPipeSignalListview);
            this.grbInletPipe.Controls.Add(this.AddInletPipeSignalsButton);
            this.grbInletPipe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbInletPipe.Location = new System.Drawing.Point(12, 113);
            this.grbInletPipe.Name = "grbInletPipe";
            this.grbInletPipe.Size = new System.Drawing.Size(165, 467);
            this.grbInletPipe.TabIndex = 45;
            this.grbInletPipe.TabStop = false;
            this.grbInletPipe.Text = "Inlet Pipe";
            // 
            // InletPipeSignalListview
            // 
            this.InletPipeSignalListview.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.InletPipeSignalListview.BackColor = System.Drawing.Color.White;
            this.InletPipeSignalListview.Location = new System.Drawing.Point(6, 71);
            this.InletPipeSignalListview.Name = "InletPipeSignalListview";
            this.InletPipeSignalListview.Size = new System.Drawing.Size(153, 390);
            this.InletPipeSignalListview.TabIndex = 41;
            this.InletPipeSignalListview.UseCompatibleStateImageBehavior = false;
            // 
            // grbInputSignal
            // 
            this.grbInputSignal.Controls.Add(this.InputSignalListView);
            this.grbInputSignal.Controls.Add(this.AddInputSignalsButton);
            this.grbInputSignal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbInputSignal.Location = new System.Drawing.Point(183, 113);
            this.grbInputSignal.Name = "grbInputSignal";
            this.grbInputSignal.Size = new System.Drawing.Size(165, 467);
            this.grbInputSignal.TabIndex = 46;
            this.grbInputSignal.TabStop = false;
            this.grbInputSignal.Text = "Input SIgnals";
            // 
            // InputSignalListView
            // 
            this.InputSignalListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.InputSignalListView.BackColor = System.Drawing.Color.White;
            this.InputSignalListView.Location = new System.Drawing.Point(6, 71);
            this.InputSignalListView.Name = "InputSignalListView";
            this.InputSignalListView.Size = new System.Drawing.Size(153, 390);
            this.InputSignalListView.TabIndex = 41;
            this.InputSignalListView.UseCompatibleStateImageBehavior = false;
            // 
            // grbProductSignals
            // 
            this.grbProductSignals.Controls.Add(this.ProductSignalListView);
            this.grbProductSignals.Controls.Add(this.AddProductSignalsButton);
            this.grbProductSignals.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbProductSignals.Location = new System.Drawing.Point(354, 327);
            this.grbProductSignals.Name = "grbProductSignals";
            this.grbProductSignals.Size = new System.Drawing.Size(165, 253);
            this.grbProductSignals.TabIndex = 44;
            this.grbProductSignals.TabStop = false;
            this.grbProductSignals.Text = "Product Signals";
            // 
            // ProductSignalListView
            // 
            this.ProductSignalListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.ProductSignalListView.BackColor = System.Drawing.Color.White;
            this.ProductSignalListView.Location = new System.Drawing.Point(6, 71);
            this.ProductSignalListView.Name = "ProductSignalListView";
            this.ProductSignalListView.Size = new System.Drawing.Size(153, 176);
            this.ProductSignalListView.TabIndex = 40;
            this.ProductSignalListView.UseCompatibleStateImageBehavior = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Image = global::HybridFoamaticUserInterface.Properties.Resources.Weltarix_FOOD;
            this.pictureBox1.Location = new System.Drawing.Point(203, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(445, 67);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 41;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // lblFoamaticType
            // 
            this.lblFoamaticType.AutoSize = true;
            this.lblFoamaticType.BackColor = System.Drawing.Color.Transparent;
            this.lblFoamaticType.Location = new System.Drawing.Point(43, 67);
            this.lblFoamaticType.Name = "lblFoamaticType";
            this.lblFoamaticType.Size = new System.Drawing.Size(77, 13);
            this.lblFoamaticType.TabIndex = 19;
            this.lblFoamaticType.Text = "Foamatic Type";
            // 
            // lblFoamaticName
            // 
            this.lblFoamaticName.AutoSize = true;
            this.lblFoamaticName.BackColor = System.Drawing.Color.Transparent;
            this.lblFoamaticName.Location = new System.Drawing.Point(42, 29);
            this.lblFoamaticName.Name = "lblFoamaticName";
            this.lblFoamaticName.Size = new System.Drawing.Size(81, 13);
            this.lblFoamaticName.TabIndex = 18;
            this.lblFoamaticName.Text = "Foamatic Name";
            // 
            // txtBoosterName
            // 
            this.txtBoosterName.BackColor = System.Drawing.Color.White;
            this.txtBoosterName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoosterName.Location = new System.Drawing.Point(43, 44);
            this.txtBoosterName.MaxLength = 20;
            this.txtBoosterName.Name = "txtBoosterName";
            this.txtBoosterName.Size = new System.Drawing.Size(80, 20);
            this.txtBoosterName.TabIndex = 17;
            this.txtBoosterName.Text = "Foamatic";
            this.txtBoosterName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoosterName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoosterName_KeyPress);
            this.txtBoosterName.Leave += new System.EventHandler(this.txtBoosterName_Leave);
            // 
            // pnlBooster
            // 
            this.pnlBooster.BackColor = System.Drawing.Color.Transparent;
            this.pnlBooster.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBooster.BackgroundImage")));
            this.pnlBooster.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlBooster.Controls.Add(this.lblBoosterType);
            this.pnlBooster.Controls.Add(this.lblFoamaticType);
            this.pnlBooster.Controls.Add(this.lblFoamaticName);
            this.pnlBooster.Controls.Add(this.txtBoosterName);
            this.pnlBooster.Location = new System.Drawing.Point(354, 113);
            this.pnlBooster.Name = "pnlBooster";
            this.pnlBooster.Size = new System.Drawing.Size(165, 208);
            this.pnlBooster.TabIndex = 0;
            // 
            // lblBoosterType
            // 
            this.lblBoosterType.Location = new System.Drawing.Point(49, 82);
            this.lblBoosterType.Name = "lblBoosterType";
            this.lblBoosterType.Size = new System.Drawing.Size(64, 20);
            this.lblBoosterType.TabIndex = 47;
            this.lblBoosterType.Text = "Type";
            this.lblBoosterType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ExitLabel
            // 
            this.ExitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(1000, 9);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 80;
            this.ExitLabel.Text = "×";
            // 
            // lblMinimize
            // 
            this.lblMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMinimize.AutoSize = true;
            this.lblMinimize.BackColor = System.Drawing.Color.Transparent;
            this.lblMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMinimize.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinimize.ForeColor = System.Drawing.Color.White;
            this.lblMinimize.Location = new System.Drawing.Point(985, 9);
            this.lblMinimize.Name = "lblMinimize";
            this.lblMinimize.Size = new System.Drawing.Size(19, 19);
            this.lblMinimize.TabIndex = 81;
            this.lblMinimize.Text = "_";
            // 
            // IOsetup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancelOld;
            this.ClientSize = new System.Drawing.Size(1034, 589);
            this.Controls.Add(this.lblMinimize);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.grbProductSignals);
            this.Controls.Add(this.grbInputSignal);
            this.Controls.Add(this.grbInletPipe);
            this.Controls.Add(this.grbAreaValves);
            this.Controls.Add(this.grbOutputSignals);
            this.Controls.Add(this.ProgramNameLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSlave1IO);
            this.Controls.Add(this.btnSlave2IO);
            this.Controls.Add(this.grbAvailablePorts);
            this.Controls.Add(this.btnDoneOld);
            this.Controls.Add(this.btnNextOld);
            this.Controls.Add(this.btnEditWashProgramOld);
            this.Controls.Add(this.btnProductName);
            this.Controls.Add(this.btnAreaName);
            this.Controls.Add(this.btnConnections);
            this.Controls.Add(this.btnCancelOld);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlBooster);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IOsetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.IOsetup_Load);
            this.Click += new System.EventHandler(this.FunctionListView_Click);
            this.grbAvailablePorts.ResumeLayout(false);
            this.grbAvailablePorts.PerformLayout();
            this.grbOutputSignals.ResumeLayout(false);
            this.grbAreaValves.ResumeLayout(false);
            this.grbInletPipe.ResumeLayout(false);
            this.grbInputSignal.ResumeLayout(false);
            this.grbProductSignals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlBooster.ResumeLayout(false);
            this.pnlBooster.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label lblFoamaticName;
        private System.Windows.Forms.Button btnCancelOld;
        internal System.Windows.Forms.Label lblFoamaticType;
        private System.Windows.Forms.Button btnConnections;
        private System.Windows.Forms.Button btnAreaName;
        private System.Windows.Forms.Button btnProductName;
        private System.Windows.Forms.Button AddOutputSignalsButton;
        private System.Windows.Forms.Button AddInletPipeSignalsButton;
        private System.Windows.Forms.Button AddProductSignalsButton;
        private System.Windows.Forms.Button AddInputSignalsButton;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.Button btnNextOld;
        public System.Windows.Forms.Button btnEditWashProgramOld;
        public System.Windows.Forms.Button btnDoneOld;
        private System.Windows.Forms.GroupBox grbAvailablePorts;
        private System.Windows.Forms.TextBox txtInputs;
        private System.Windows.Forms.TextBox txtOutputs;
        private System.Windows.Forms.Label lblInput;
        private System.Windows.Forms.Label lblOutput;
        private System.Windows.Forms.Label lblSlaveUnit;
        private System.Windows.Forms.TextBox txtNoOfSlaves;
        private System.Windows.Forms.Button btnRemoveSlaveOld;
        private System.Windows.Forms.Button btnAddSlaveOld;
        private System.Windows.Forms.Button btnSlave2IO;
        private System.Windows.Forms.Button btnSlave1IO;
        private System.Windows.Forms.Button AddOutPipeSignalsButton;
        private System.Windows.Forms.ListView OutputSignalListView;
        internal System.Windows.Forms.TextBox txtBoosterName;
        private System.Windows.Forms.Label ProgramNameLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox grbOutputSignals;
        private System.Windows.Forms.GroupBox grbAreaValves;
        private System.Windows.Forms.ListView ZoneValvesListView;
        private System.Windows.Forms.GroupBox grbInletPipe;
        private System.Windows.Forms.ListView InletPipeSignalListview;
        private System.Windows.Forms.GroupBox grbInputSignal;
        private System.Windows.Forms.ListView InputSignalListView;
        private System.Windows.Forms.GroupBox grbProductSignals;
        private System.Windows.Forms.ListView ProductSignalListView;
        private System.Windows.Forms.Panel pnlBooster;
        private System.Windows.Forms.Label lblBoosterType;
        private System.Windows.Forms.Label ExitLabel;
        private System.Windows.Forms.Label lblMinimize;
    }
}
