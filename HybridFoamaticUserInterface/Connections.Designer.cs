namespace HybridFoamaticUserInterface
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using Microsoft.VisualBasic.PowerPacks.Printing;
    using System.Drawing.Printing;
    using System.Xml.Linq;

    public class Connections : Form
    {
        int rectWidth = Convert.ToInt32(Declarations.dpiScale * 60F);
        int rectHeight = Convert.ToInt32(Declarations.dpiScale * 45F);
        int ButtonOversize_Y = Convert.ToInt32(Declarations.dpiScale * 15F);
        int ButtonOversize_X = Convert.ToInt32(Declarations.dpiScale * 5F);
        int Button_X_Offset = Convert.ToInt32(Declarations.dpiScale * 15F);
        int Button_Y_Offset = Convert.ToInt32(Declarations.dpiScale * 15F);
        int LabelHeight = Convert.ToInt32(Declarations.dpiScale * 15F);
        int defXdist = Convert.ToInt32(Declarations.dpiScale * 6F);
        int defYdist = Convert.ToInt32(Declarations.dpiScale * 6F);
        string functionText;
        ImageList imglist = new ImageList();
        Image ButImage = Properties.Resources.Connector;
        InstallationParam washInstall;
        int inpOffset;
        int outOffset;
        private FlatStyleButton btnPrint;
        private FlatStyleButton btnClose;
 

        enum extra
        {
            VO_0 = 15,

            S_Reset,
            S_IN1,
            S_IN2,
            _24V
        }
        public Connections(InstallationParam wshinst, int outputoffset, int inputoffset, Point ParentCenterLocation)
        {
            InitializeComponent();

            this.inpOffset = inputoffset;
            this.outOffset = outputoffset;

            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(ParentCenterLocation.X - this.Width / 2, ParentCenterLocation.Y - this.Height / 2);

            
            washInstall = wshinst;
            int cntr = 0;
            BackColor = WeltarixColors.WeltarixBlue;
            this.MouseDown += new MouseEventHandler(Navigation.frm_MouseDown);
            this.MouseMove += new MouseEventHandler(Navigation.frm_MouseMove);
            this.MouseUp += new MouseEventHandler(Navigation.frm_MouseUp);

            # region Draw frame controls

            ExitLabel.MouseEnter += new System.EventHandler(Navigation.lblMouseEnter);
            ExitLabel.MouseLeave += new System.EventHandler(Navigation.lblMouseLeave);
            ExitLabel.MouseClick += new MouseEventHandler(ExitLabel_MouseClick);

            lblMinimize.MouseEnter += new System.EventHandler(Navigation.lblMouseEnter);
            lblMinimize.MouseLeave += new System.EventHandler(Navigation.lblMouseLeave);
            lblMinimize.MouseClick += new MouseEventHandler(lblMinimize_MouseClick);

            ProgramNameLabel ProgramsLabel = new ProgramNameLabel();
            ProgramsLabel.Location = new Point(this.Width / 2 - ProgramsLabel.Width / 2, defYdist *3);
            this.Controls.Add(ProgramsLabel);

            #endregion

            #region Body
            ConnectorBoard.Location = new Point(defXdist *2, ProgramsLabel.Location.Y + ProgramsLabel.Height + defYdist *2);

            lblOutputs.Location = new Point(ConnectorBoard.Location.X + ConnectorBoard.Width + OutputListView.Width / 2 - lblOutputs.Width /2 + defXdist, ConnectorBoard.Location.Y);
            lblOutputs.Text = Lang.rm.GetString("Outputs");
            OutputListView.Location = new Point(ConnectorBoard.Location.X + ConnectorBoard.Width + defXdist, lblOutputs.Location.Y + lblOutputs.Height + defYdist);
            OutputListView.ForeColor = WeltarixColors.WeltarixBlue;

            lblInputs.Location = new Point(OutputListView.Location.X + OutputListView.Width + InputListView.Width / 2 - lblInputs.Width/2 +defXdist, lblOutputs.Location.Y);
            lblInputs.Text = Lang.rm.GetString("Inputs");
            InputListView.Location = new Point(OutputListView.Location.X + OutputListView.Width +defXdist , OutputListView.Location.Y);
            InputListView.ForeColor = WeltarixColors.WeltarixBlue;

            LogoPictureBox picbox = new LogoPictureBox();
            picbox.Location = new Point(OutputListView.Location.X + OutputListView.Width / 2 - picbox.Width /2, ConnectorBoard.Location.Y + ConnectorBoard.Height - picbox.Height);
            this.Controls.Add(picbox);
            
            this.Size = new Size(InputListView.Location.X + InputListView.Width + defXdist*2, ConnectorBoard.Location.Y + ConnectorBoard.Height + defYdist * 2);

            //Print button
            btnPrint = new FlatStyleButton(Lang.rm.GetString("Print"));
            btnPrint.ConfirmButton();
            btnPrint.Location = new Point(InputListView.Location.X + InputListView.Width - btnPrint.Width, picbox.Location.Y + picbox.Height - btnPrint.Height);
            btnPrint.Click += new System.EventHandler(btnPrint_Click);
            this.Controls.Add(btnPrint);

            //Close button
            btnClose = new FlatStyleButton(Lang.rm.GetString("Close"));
            btnClose.ConfirmButton();
            btnClose.Location = new Point(btnPrint.Location.X - btnPrint.Width - defXdist, picbox.Location.Y + picbox.Height - btnPrint.Height);
            btnClose.Click += new System.EventHandler(ExitLabel_MouseClick);
            this.Controls.Add(btnClose);
            #endregion

            imglist.Images.Add(ButImage);
            imglist.ImageSize = new Size(rectWidth - 10, rectHeight - 10);

            OutputListView.View = View.Details;
            OutputListView.FullRowSelect = true;
            OutputListView.Click += new EventHandler(ListView_Click);
            OutputListView.Columns.Add(Lang.rm.GetString("PortNo"));
            OutputListView.Columns.Add(Lang.rm.GetString("Function"));
            OutputListView.Columns[1].Width = Convert.ToInt32(Declarations.dpiScale * 175F);

            InputListView.View = View.Details;
            InputListView.FullRowSelect = true;
            InputListView.Click += new EventHandler(ListView_Click);
            InputListView.Columns.Add(Lang.rm.GetString("PortNo"));
            InputListView.Columns.Add(Lang.rm.GetString("Function"));
            InputListView.Columns[1].Width = Convert.ToInt32(Declarations.dpiScale * 175F);

            for (int i2 = 0; i2 < 4; i2++) // vertical
            {
                for (int i = 0; i < 10; i++) // horizontal 
                {
                    IOcfgButton rec = new IOcfgButton();
                    rec.Size = new Size(rectWidth, rectHeight);
                    rec.BackColor = Color.Transparent;
                    rec.btnPort = (short)(i + i2 * 10);
                    rec.Location = new Point(ConnectorBoard.Width - ((rectWidth + LabelHeight) * (i2 + 1)),
                        ConnectorBoard.Height - rectHeight * (i + 1) - 10);
                    rec.FlatStyle = FlatStyle.Flat;
                    rec.Click += new EventHandler(ButtonClick);
                    rec.BackgroundImageLayout = ImageLayout.Center;
                    rec.BackgroundImage = imglist.Images[0];
                    ListViewItem lviewitem = new ListViewItem();
                    lviewitem.ImageIndex = 0;
                    lviewitem.Tag = rec;

                    ListView lstview;
                    UInt16 function;
                    if (OutputListView.Items.Count < Declarations.PLCOUTPUTNO)
                    {
                        cntr = rec.btnPort + outputoffset;
                        rec.btnPort = (short)cntr;
                        if (wshinst.OutputLst[cntr].portFunction != 0) {
                            functionText = Lang.rm.GetString(
                                Enum.GetName(typeof(Declarations.Outputfunctions), wshinst.OutputLst[cntr].portFunction));
                        }
                        else {
                            functionText = "";
                        }

                        function = wshinst.OutputLst[cntr].portFunction;
                        if (function == (UInt16)Declarations.Outputfunctions._ProductValve)
                        {
                            functionText = functionText + " " + wshinst.ProductName[wshinst.OutputLst[cntr].portIndex - 1];
                        }
                        else if (function == (UInt16)Declarations.Outputfunctions._AreaValve)
                        {
                             functionText = functionText + " " + wshinst.AreaName[wshinst.OutputLst[cntr].portIndex -1];
                        }
                        else if ((function == (UInt16)Declarations.Outputfunctions._ProgramFinished) || (function == (UInt16)Declarations.Outputfunctions._ProgramActive))
                        {
                            functionText = functionText + " " + findProgramString((byte)cntr, true);
                        }

                        else if (function == (UInt16)Declarations.Outputfunctions._ExternalRelease) {

                            for (UInt16 p = 0; p < washInstall.WashPrograms.Count; p++) {

                                if (washInstall.WashPrograms[p].ProgramID == washInstall.OutputLst[cntr].portIndex) {
                                    functionText = functionText + " " +
                                        washInstall.WashPrograms[p].ProgramName;
                                }
                            }
                        }

                        lviewitem.SubItems.Add(functionText);
                        rec.btnOutput = true;
                        lviewitem.Text = String.Format("O-{0:00}", OutputListView.Items.Count);

                        lstview = OutputListView;
                    }
                    else if ((InputListView.Items.Count < Declarations.PLCINPUTNO) && (rec.btnPort >= 20))
                    {
                        cntr = rec.btnPort + inputoffset;
                        cntr -= 20;
                        rec.btnPort = (short)cntr;
                        if (wshinst.InputLst[cntr].portFunction != 0) {
                            functionText = Lang.rm.GetString(Enum.GetName(typeof(Declarations.Inputfunctions), wshinst.InputLst[cntr].portFunction));
                        }
                        else {
                            functionText = "";
                        }

                        if (washInstall.InputLst[cntr].portActive) {
                            function = washInstall.InputLst[cntr].portFunction;
                            if (function == (UInt16)Declarations.Inputfunctions._ExternalActivation) {
                                functionText = functionText + " " + washInstall.AreaName[washInstall.InputLst[cntr].portIndex - 1];
                            }

                            else if ((function == (UInt16)Declarations.Inputfunctions._ReleaseProgram)
                              || (function == (UInt16)Declarations.Inputfunctions._ReleaseHold)
                              || (function == (UInt16)Declarations.Inputfunctions._StopProgram)
                              || (function == (UInt16)Declarations.Inputfunctions._Pause)
                              ) {
                                functionText = functionText + " " + findProgramString((byte)cntr, false);
                            }

                            else if (function == (UInt16)Declarations.Inputfunctions._StartProgram) {
                                for (UInt16 p = 0; p < washInstall.WashPrograms.Count; p++) {
                                    
                                    if ( washInstall.WashPrograms[p].ProgramID == washInstall.InputLst[cntr].portIndex) {
                                        functionText = functionText + " " +
                                            washInstall.WashPrograms[p].ProgramName;
                                        break;
                                    }
                                }
                            }
                            else if ((function == (UInt16)Declarations.Inputfunctions._LowLevelProduct)
                                    || (function == (UInt16)Declarations.Inputfunctions._ProductRecognition)
                                      || (function == (UInt16)Declarations.Inputfunctions._EmptyCan)){
                                functionText = functionText + " " +
                                    washInstall.ProductName[washInstall.InputLst[cntr].portIndex - 1];
                            }
                        }

                        
                        lviewitem.SubItems.Add(functionText);
                        lviewitem.Text = String.Format("I-{0:00}", InputListView.Items.Count);
                        lstview = InputListView;

                    }
                    else
                    {
                        rec.btnOutput = true;
                        lviewitem.Text = ((extra)rec.btnPort).ToString();
                        lstview = null;
                    }

                    rotatedLabel1 lbl = new rotatedLabel1(lviewitem.Text, 270, rec.Location.X + rec.Size.Width,
                        rec.Location.Y);
                    if (lstview != null) lstview.Items.Add(lviewitem);
                    ConnectorBoard.Controls.Add(rec);
                    ConnectorBoard.Controls.Add(lbl);

                }

            }
        }
        private void ListView_Click(object sender, EventArgs e) {
            foreach (Control ctrl in ConnectorBoard.Controls) {
                if (ctrl is IOcfgButton)//if it is a button... 
                    ctrl.BackColor = Color.Transparent;//change its color 
            }



            ListView lv = sender as ListView;

            if (lv != null && lv.SelectedItems.Count > 0) {

                IOcfgButton btn = lv.SelectedItems[0].Tag as IOcfgButton;
                if (btn != null) {
                    btn.BackColor = Color.Red;
                }
            }

        }

        private void ButtonClick(object sender, EventArgs e) {
            foreach (Control ctrl in ConnectorBoard.Controls) {
                if (ctrl is IOcfgButton)//if it is a button... 
                    ctrl.BackColor = Color.Transparent;//change its color 
            }
            OutputListView.SelectedItems.Clear();
            InputListView.SelectedItems.Clear();

            IOcfgButton btn = sender as IOcfgButton;

            if (btn != null) {
                if (btn.btnOutput) {
                    if (btn.btnPort - this.outOffset < Declarations.PLCOUTPUTNO) {
                        int outIndex = btn.btnPort - this.outOffset;
                        if (outIndex < Declarations.PLCOUTPUTNO) {
                            OutputListView.Items[outIndex].Selected = true;
                            OutputListView.Select();
                        }
                    }
                }
                else {
                    InputListView.Items[btn.btnPort - this.inpOffset].Selected = true;
                    InputListView.Select();
                }

                btn.BackColor = Color.Red;



            }
        }

        private string findProgramString(byte index, bool direction) {

            StringBuilder strb = new StringBuilder();
            if (direction) {
                for (int i = 0; i < Declarations.PROGRAMNO; i++) {
                    if ((washInstall.OutputLst[index].portIndex & (1 << i)) > 0) {
                        strb.Append(i + 1);
                        strb.Append(", ");
                    }
                }
            }
            else {
                for (int i = 0; i < Declarations.PROGRAMNO; i++) {
                    if ((washInstall.InputLst[index].portIndex & (1 << i)) > 0) {
                        strb.Append(i + 1);
                        strb.Append(", ");
                    }
                }
            }
            if (strb.Length >= 3) strb.Remove(strb.Length - 2, 2);

            return strb.ToString();
        }

        private void Connections_Load(object sender, EventArgs e)
        {

        }

        private void btnPrint_Click(object sender, EventArgs e) {
            PrintForm pf = new PrintForm();

            try {
                if (printDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {

                    
                    btnPrint.Visible = false;
                    btnClose.Visible = false;
                    pf.PrinterSettings = printDialog1.PrinterSettings;
                    pf.PrinterSettings.DefaultPageSettings.Landscape = true;
                    pf.Print(this, PrintForm.PrintOption.ClientAreaOnly);
                    

                    btnPrint.Visible = true;
                    btnClose.Visible = true;
                }

            }
            catch (Exception) 
            {
                btnPrint.Visible = true;
                btnClose.Visible = true;
                MessageBox.Show(Lang.rm.GetString("PrinterError"), Lang.rm.GetString("Print"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Form Controls

        private void ExitLabel_MouseClick(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void lblMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        #endregion

        #region Generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connections));
            this.lblInputs = new System.Windows.Forms.Label();
            this.lblOutputs = new System.Windows.Forms.Label();
            this.InputListView = new System.Windows.Forms.ListView();
            this.OutputListView = new System.Windows.Forms.ListView();
            this.ConnectorBoard = new System.Windows.Forms.Panel();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.lblMinimize = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInputs
            // 
            this.lblInputs.AutoSize = true;
            this.lblInputs.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInputs.ForeColor = System.Drawing.Color.White;
            this.lblInputs.Location = new System.Drawing.Point(746, 39);
            this.lblInputs.Name = "lblInputs";
            this.lblInputs.Size = new System.Drawing.Size(54, 20);
            this.lblInputs.TabIndex = 10;
            this.lblInputs.Text = "Inputs";
            // 
            // lblOutputs
            // 
            this.lblOutputs.AutoSize = true;
            this.lblOutputs.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutputs.ForeColor = System.Drawing.Color.White;
            this.lblOutputs.Location = new System.Drawing.Point(474, 39);
            this.lblOutputs.Name = "lblOutputs";
            this.lblOutputs.Size = new System.Drawing.Size(66, 20);
            this.lblOutputs.TabIndex = 9;
            this.lblOutputs.Text = "Outputs";
            // 
            // InputListView
            // 
            this.InputListView.Location = new System.Drawing.Point(654, 62);
            this.InputListView.Name = "InputListView";
            this.InputListView.Size = new System.Drawing.Size(256, 374);
            this.InputListView.TabIndex = 8;
            this.InputListView.UseCompatibleStateImageBehavior = false;
            // 
            // OutputListView
            // 
            this.OutputListView.Location = new System.Drawing.Point(391, 62);
            this.OutputListView.Name = "OutputListView";
            this.OutputListView.Size = new System.Drawing.Size(256, 374);
            this.OutputListView.TabIndex = 6;
            this.OutputListView.UseCompatibleStateImageBehavior = false;
            // 
            // ConnectorBoard
            // 
            this.ConnectorBoard.BackColor = System.Drawing.Color.Green;
            this.ConnectorBoard.Location = new System.Drawing.Point(9, 12);
            this.ConnectorBoard.Name = "ConnectorBoard";
            this.ConnectorBoard.Size = new System.Drawing.Size(377, 466);
            this.ConnectorBoard.TabIndex = 7;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // ExitLabel
            // 
            this.ExitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(890, 9);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 81;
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
            this.lblMinimize.Location = new System.Drawing.Point(875, 9);
            this.lblMinimize.Name = "lblMinimize";
            this.lblMinimize.Size = new System.Drawing.Size(19, 19);
            this.lblMinimize.TabIndex = 82;
            this.lblMinimize.Text = "_";
            // 
            // Connections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(924, 490);
            this.Controls.Add(this.lblMinimize);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.lblInputs);
            this.Controls.Add(this.lblOutputs);
            this.Controls.Add(this.InputListView);
            this.Controls.Add(this.OutputListView);
            this.Controls.Add(this.ConnectorBoard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Connections";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connections";
            this.Load += new System.EventHandler(this.Connections_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInputs;
        private System.Windows.Forms.Label lblOutputs;
        private System.Windows.Forms.ListView InputListView;
        private System.Windows.Forms.ListView OutputListView;
        private System.Windows.Forms.Panel ConnectorBoard;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Label ExitLabel;
        private System.Windows.Forms.Label lblMinimize;

        #endregion
    }
    
    public class FlatStyleButton : Button
    {
        public FlatStyleButton(string txt)
        {
            FlatStyle = FlatStyle.Flat;
            BackColor = WeltarixColors.WeltarixBlue;
            ForeColor = Color.White;
            Font = Declarations.StandardFont;
            FlatAppearance.MouseOverBackColor = WeltarixColors.ButtonHighlight;
            this.Size = new Size(Convert.ToInt32(Declarations.dpiScale * 289), Convert.ToInt32(Declarations.dpiScale * 46));
            this.Location = new Point(Convert.ToInt32(Declarations.dpiScale * 79), Convert.ToInt32(Declarations.dpiScale * 92));
            BackgroundImageLayout = ImageLayout.Zoom;
            TextAlign = ContentAlignment.MiddleCenter;
            Text = txt;
        }

        public FlatStyleButton(string txt, int sizeX, int sizeY)
            : this( txt)
        {
            Size = new Size(sizeX, sizeY);
        }

        public Point Position2()
        {
            Location = new Point(Location.X, Location.Y + Height + Convert.ToInt32(Declarations.dpiScale * 6));
            return Location;
        }

        public void InvertColors()
        {
            Color switchColor = ForeColor;
            ForeColor = BackColor;
            BackColor = switchColor;
        }

        public void DeclineButton()
        {
            Size = new Size(Convert.ToInt32(Declarations.dpiScale * 73), Convert.ToInt32(Declarations.dpiScale * 25));
            Font = new Font(Font.FontFamily, 9, FontStyle.Regular);
        }

        public void ConfirmButton()
        {
            DeclineButton();
            InvertColors();
        }
    }


    class LogoPictureBox : PictureBox
    {
        public LogoPictureBox()
        {
            Image = Declarations.LogoImage;
            Size = new Size(Convert.ToInt32(Declarations.dpiScale * 222), Convert.ToInt32(Declarations.dpiScale * 38));
            Location = new Point(Convert.ToInt32(Declarations.dpiScale * 112), Convert.ToInt32(Declarations.dpiScale * 248));
            BackColor = Color.Transparent;
            SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        }
    }

    class ProgramNameLabel : Label
    {
        public ProgramNameLabel()
        {
            Text = "Hybrid Foamatic Tool";
            Font = new Font(Declarations.StandardFont.Name, 16, Declarations.StandardFont.Style);
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ForeColor = Color.White;
            Size = new Size(Convert.ToInt32(Declarations.dpiScale * 279), Convert.ToInt32(Declarations.dpiScale * 28));
            Location = new Point(Declarations.StandardFormSize.Width / 2 - Size.Width / 2, Convert.ToInt32(Declarations.dpiScale * 39));

        }
    }

    public class rotatedLabel1 : Label
    {
        public int RotateAngle { get; set; }
        public string NewText { get; set; }
        public rotatedLabel1(string name, int rotate, int X, int Y)
        {
            Text = "";
            ForeColor = Color.White; 
            BackColor = Color.Transparent;
            m_NewText = name;
            m_RotateAngle = rotate;
          
            Font = new Font("Tahoma", 8f);
            AutoSize = false;

            Size = new Size(Convert.ToInt32(Declarations.dpiScale * 15), Convert.ToInt32(Declarations.dpiScale * 35));
            Location = new Point(X,Y);
        }


        private int m_RotateAngle = 0;
        private string m_NewText = string.Empty;

        protected override void OnPaint(PaintEventArgs e)
        {
            Brush fontBrush = new SolidBrush(Color.White);
            e.Graphics.TranslateTransform(Width / 2, Height);
            e.Graphics.RotateTransform(m_RotateAngle);
            e.Graphics.DrawString(m_NewText, Font, fontBrush, Declarations.dpiScale * -2, Declarations.dpiScale * -7);
            fontBrush.Dispose();
            base.OnPaint(e);
        }
    }
}
