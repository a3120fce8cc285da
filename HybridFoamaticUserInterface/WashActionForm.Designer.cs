namespace HybridFoamaticUserInterface
{
    partial class WashActionForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WashActionForm));
            this.cboPortParam = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.lblSec = new System.Windows.Forms.Label();
            this.txtPortSubFunction = new System.Windows.Forms.TextBox();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.lblActionType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboPortParam
            // 
            this.cboPortParam.BackColor = System.Drawing.Color.White;
            this.cboPortParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortParam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboPortParam.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.cboPortParam.FormattingEnabled = true;
            this.cboPortParam.Location = new System.Drawing.Point(15, 44);
            this.cboPortParam.Name = "cboPortParam";
            this.cboPortParam.Size = new System.Drawing.Size(155, 24);
            this.cboPortParam.TabIndex = 4;
            this.cboPortParam.Visible = false;
            this.cboPortParam.SelectedIndexChanged += new System.EventHandler(this.cboPortParam_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(12, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(67, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Location = new System.Drawing.Point(85, 100);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(67, 23);
            this.Cancel_Button.TabIndex = 17;
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.Visible = false;
            // 
            // lblSec
            // 
            this.lblSec.AutoSize = true;
            this.lblSec.ForeColor = System.Drawing.Color.White;
            this.lblSec.Location = new System.Drawing.Point(97, 49);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(27, 13);
            this.lblSec.TabIndex = 20;
            this.lblSec.Text = "sec.";
            this.lblSec.Visible = false;
            // 
            // txtPortSubFunction
            // 
            this.txtPortSubFunction.Location = new System.Drawing.Point(51, 46);
            this.txtPortSubFunction.Name = "txtPortSubFunction";
            this.txtPortSubFunction.Size = new System.Drawing.Size(40, 20);
            this.txtPortSubFunction.TabIndex = 21;
            this.txtPortSubFunction.Visible = false;
            this.txtPortSubFunction.TextChanged += new System.EventHandler(this.txtPortSubFunction_TextChanged);
            this.txtPortSubFunction.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPortSubFunction_KeyPress);
            // 
            // ExitLabel
            // 
            this.ExitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(173, 9);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 78;
            this.ExitLabel.Text = "×";
            // 
            // lblActionType
            // 
            this.lblActionType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblActionType.ForeColor = System.Drawing.Color.White;
            this.lblActionType.Location = new System.Drawing.Point(12, 12);
            this.lblActionType.Name = "lblActionType";
            this.lblActionType.Size = new System.Drawing.Size(155, 16);
            this.lblActionType.TabIndex = 79;
            this.lblActionType.Text = "Hybrid Foamatic Type";
            this.lblActionType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WashActionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(207, 135);
            this.Controls.Add(this.lblActionType);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.txtPortSubFunction);
            this.Controls.Add(this.lblSec);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.cboPortParam);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WashActionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Action Parameter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.ComboBox cboPortParam;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button Cancel_Button;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.TextBox txtPortSubFunction;
        private System.Windows.Forms.Label ExitLabel;
        internal System.Windows.Forms.Label lblActionType;
    }
}
