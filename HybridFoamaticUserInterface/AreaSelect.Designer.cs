using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    public class AreaSelect : System.Windows.Forms.Form
    {
        #region Constructor and Properties

        private int defXdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);
        private int defYdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);

        private FlatStyleButton btnConfirm;
        private FlatStyleButton btnCancel;

        public short ProgActIndex { get; set; }
        private AreaSelect()
        {
            InitializeComponent();
            BackColor = WeltarixColors.WeltarixBlue;

            grbPrograms.Font = new Font(Declarations.StandardFont.FontFamily, 9f, FontStyle.Regular);
            grbPrograms.Text = Lang.rm.GetString("Programs");
            cboIndex.BackColor = WeltarixColors.WeltarixBlue;
            cboIndex.Location = new Point(defXdist * 2, cboIndex.Location.Y);
            cboIndex.Font = grbPrograms.Font;
            grbTimeOut.Font = grbPrograms.Font;
            lblIndex.Font = new Font(Declarations.StandardFont.FontFamily, 12f, FontStyle.Regular);

            ExitLabel.Click += new EventHandler(ExitLabel_Click);
            ExitLabel.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            ExitLabel.MouseLeave += new EventHandler(Navigation.lblMouseLeave);

            btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            btnConfirm.ConfirmButton();
            btnConfirm.Location = new System.Drawing.Point(cboIndex.Location.X, Height - btnConfirm.Height - 2 * defYdist);
            btnConfirm.Click += new EventHandler(btnOK_Click);
            btnConfirm.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnConfirm.Enabled = false;

            Controls.Add(btnConfirm);

            btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            btnCancel.Location = new System.Drawing.Point(cboIndex.Location.X + cboIndex.Width - btnCancel.Width, btnConfirm.Location.Y);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            Controls.Add(btnCancel);
        }

        public AreaSelect(int timeOut)
            : this()
        {
            this.Size = new System.Drawing.Size(cboIndex.Width + 4 * defXdist, Convert.ToInt32(Declarations.dpiScale * 115f));
            lblIndex.Visible = false;
            cboIndex.Visible = false;
            grbTimeOut.Location = new Point(Convert.ToInt32(Declarations.dpiScale * 12.0f), Convert.ToInt32(Declarations.dpiScale * 12.0f));
            grbTimeOut.Size = new System.Drawing.Size(btnCancel.Location.X + btnCancel.Width - btnConfirm.Location.X, grbTimeOut.Height);
            numTimeOut.Value = timeOut / 60;
            grbTimeOut.Visible = true;
        }

        public AreaSelect(List<string> lststr, string type)
            : this()
        {
            int count = 0;
            this.Size = new System.Drawing.Size(cboIndex.Width + 4 * defXdist, Convert.ToInt32(Declarations.dpiScale * 110f));
            cboIndex.Items.Clear();
            cboIndex.Location = new Point(lblIndex.Location.X, lblIndex.Location.Y + lblIndex.Height + Convert.ToInt32(Declarations.dpiScale * 6.0f));
            if ((Properties.Settings.Default.PlcFirmwareIdx == 0) && (type == Lang.rm.GetString("Area")))
            {
                count = 20;
            }
            else
            {
                count = lststr.Count();
            }
            for (int i = 0; i < count; i++)
            {
                cboIndex.Items.Add(lststr[i]);
            }
            lblIndex.Text = type;
            lblIndex.Visible = true;
            cboIndex.Visible = true;
        }

        public AreaSelect(List<string> lststr, string type, string name) : this(lststr, type)
        {
            lblIndex.Text = name;
        }

        public AreaSelect(InstallationParam _wshprg, int port, bool Output)
            : this()
        {
            grbPrograms.Location = new System.Drawing.Point(Convert.ToInt32(Declarations.dpiScale * 12.0f), Convert.ToInt32(Declarations.dpiScale * 12.0f));
            this.Size = new System.Drawing.Size(Convert.ToInt32(Declarations.dpiScale * 365.0f) + 4 * defXdist, grbPrograms.Location.Y + grbPrograms.Height + defYdist * 4 + btnConfirm.Height);
            grbPrograms.Size = new System.Drawing.Size(Width - 4 * defXdist, grbPrograms.Size.Height);
            btnCancel.Location = new System.Drawing.Point(grbPrograms.Location.X + grbPrograms.Width - btnCancel.Width, btnConfirm.Location.Y);

            for (int i = 0; i < _wshprg.WashPrograms.Count(); i++)
            {
                CheckBox chkTemp = new CheckBox
                {
                    Name = Convert.ToString(_wshprg.WashPrograms[i].ProgramID),
                    Text = _wshprg.WashPrograms[i].ProgramName
                };
                chkTemp.Size = new System.Drawing.Size(Convert.ToInt32(Declarations.dpiScale * 180.0f), chkTemp.Height);
                chkTemp.Location = new Point(Convert.ToInt32(Declarations.dpiScale * 6.0f) + i / 8 * chkTemp.Width, Convert.ToInt32(Declarations.dpiScale * (19 + 23 * (i % 8))));
                if (Output)
                {
                    if ((_wshprg.OutputLst[port].portIndex & (1 << (_wshprg.WashPrograms[i].ProgramID - 1))) > 0)
                    {
                        chkTemp.CheckState = CheckState.Checked;
                        ProgActIndex |= (short)(1 << (_wshprg.WashPrograms[i].ProgramID -1));
                    }
                    else
                    {
                        chkTemp.CheckState = CheckState.Unchecked;
                    }
                    chkTemp.CheckedChanged += new System.EventHandler(chkPrg_CheckedChanged);
                    grbPrograms.Controls.Add(chkTemp);
                }
                else
                {
                    if ((_wshprg.InputLst[port].portIndex & (1 << (_wshprg.WashPrograms[i].ProgramID - 1))) > 0)
                    {
                        chkTemp.CheckState = CheckState.Checked;
                        ProgActIndex |= (short)(1 << (_wshprg.WashPrograms[i].ProgramID - 1));
                    }
                    else
                    {
                        chkTemp.CheckState = CheckState.Unchecked;
                    }
                    chkTemp.CheckedChanged += new System.EventHandler(chkPrg_CheckedChanged);
                    grbPrograms.Controls.Add(chkTemp);
                }
            }
            grbPrograms.Visible = true;
        }

        #endregion

        #region MethodEvent

        private void cboIndex_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboIndex.SelectedIndex > -1)
            {
                btnOK.Enabled = true;
                btnConfirm.Enabled = true;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void chkPrg_CheckedChanged(object sender, System.EventArgs e)
        {
            short index = 0;
            if (sender is CheckBox)
            {
                CheckBox chkTemp = (CheckBox)sender;
                short prgIndex = Convert.ToInt16(chkTemp.Name);
                
                if (chkTemp.Checked == false)
                {
                    index = (short)(1 << (prgIndex - 1));
                    ProgActIndex &= (short)~index;

                }
                else
                {
                    index = (short)(1 << (prgIndex - 1));
                    ProgActIndex |= index;
                }

            }
            if (ProgActIndex != 0)
            {
                btnConfirm.Enabled = true;
            }else
                btnConfirm.Enabled = false;
        }

        private void numTimeOut_ValueChanged(object sender, System.EventArgs e)
        {
            if(numTimeOut.Value > 0)
            {
                btnOK.Enabled = true;
                btnConfirm.Enabled = true;
            }
        }

        private void ExitLabel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion


        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaSelect));
            this.lblIndex = new System.Windows.Forms.Label();
            this.cboIndex = new System.Windows.Forms.ComboBox();
            this.btnCancelOld = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grbPrograms = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.grbTimeOut = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numTimeOut = new System.Windows.Forms.NumericUpDown();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.grbTimeOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).BeginInit();
            this.SuspendLayout();
            // 
            // lblIndex
            // 
            this.lblIndex.AutoSize = true;
            this.lblIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblIndex.ForeColor = System.Drawing.Color.White;
            this.lblIndex.Location = new System.Drawing.Point(12, 12);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(48, 20);
            this.lblIndex.TabIndex = 12;
            this.lblIndex.Text = "Index";
            this.lblIndex.Visible = false;
            // 
            // cboIndex
            // 
            this.cboIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cboIndex.BackColor = System.Drawing.Color.DimGray;
            this.cboIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIndex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboIndex.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.cboIndex.ForeColor = System.Drawing.Color.White;
            this.cboIndex.FormattingEnabled = true;
            this.cboIndex.Location = new System.Drawing.Point(15, 31);
            this.cboIndex.Name = "cboIndex";
            this.cboIndex.Size = new System.Drawing.Size(240, 24);
            this.cboIndex.TabIndex = 11;
            this.cboIndex.Visible = false;
            this.cboIndex.SelectedIndexChanged += new System.EventHandler(this.cboIndex_SelectedIndexChanged);
            // 
            // btnCancelOld
            // 
            this.btnCancelOld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelOld.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelOld.Location = new System.Drawing.Point(81, 243);
            this.btnCancelOld.Name = "btnCancelOld";
            this.btnCancelOld.Size = new System.Drawing.Size(62, 22);
            this.btnCancelOld.TabIndex = 14;
            this.btnCancelOld.Text = "Cancel";
            this.btnCancelOld.UseVisualStyleBackColor = true;
            this.btnCancelOld.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(13, 243);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            // 
            // grbPrograms
            // 
            this.grbPrograms.BackColor = System.Drawing.Color.Transparent;
            this.grbPrograms.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.grbPrograms.ForeColor = System.Drawing.Color.White;
            this.grbPrograms.Location = new System.Drawing.Point(257, 67);
            this.grbPrograms.Name = "grbPrograms";
            this.grbPrograms.Size = new System.Drawing.Size(318, 220);
            this.grbPrograms.TabIndex = 15;
            this.grbPrograms.TabStop = false;
            this.grbPrograms.Text = "Programs";
            this.grbPrograms.Visible = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(158, 354);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 17);
            this.checkBox1.TabIndex = 16;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // grbTimeOut
            // 
            this.grbTimeOut.BackColor = System.Drawing.Color.Transparent;
            this.grbTimeOut.Controls.Add(this.label1);
            this.grbTimeOut.Controls.Add(this.numTimeOut);
            this.grbTimeOut.ForeColor = System.Drawing.Color.White;
            this.grbTimeOut.Location = new System.Drawing.Point(361, 377);
            this.grbTimeOut.Name = "grbTimeOut";
            this.grbTimeOut.Size = new System.Drawing.Size(155, 56);
            this.grbTimeOut.TabIndex = 17;
            this.grbTimeOut.TabStop = false;
            this.grbTimeOut.Text = "Pause time out";
            this.grbTimeOut.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(58, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "min";
            // 
            // numTimeOut
            // 
            this.numTimeOut.Location = new System.Drawing.Point(6, 22);
            this.numTimeOut.Name = "numTimeOut";
            this.numTimeOut.Size = new System.Drawing.Size(46, 20);
            this.numTimeOut.TabIndex = 0;
            this.numTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numTimeOut.ValueChanged += new System.EventHandler(this.numTimeOut_ValueChanged);
            // 
            // ExitLabel
            // 
            this.ExitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(618, 9);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 40;
            this.ExitLabel.Text = "×";
            this.ExitLabel.Visible = false;
            // 
            // AreaSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(652, 470);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.grbTimeOut);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.grbPrograms);
            this.Controls.Add(this.btnCancelOld);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblIndex);
            this.Controls.Add(this.cboIndex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.grbTimeOut.ResumeLayout(false);
            this.grbTimeOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblIndex;
        private System.Windows.Forms.Button btnCancelOld;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grbPrograms;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox grbTimeOut;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown numTimeOut;
        internal System.Windows.Forms.ComboBox cboIndex;
        private System.Windows.Forms.Label ExitLabel;
        #endregion
        #endregion
    }
}
