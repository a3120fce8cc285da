/*
 * Lets the user pick one of the IOcfgButton instances the caller supplies. The buttons are
 * resized, placed in a single row, given a tooltip with their function's resource name, and added
 * to this form's controls. A click hands back the clicked instance itself in btnIO and closes with
 * OK. The form's width follows the number of buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    /// <summary>
    /// Function picker of the IO setup: shows the offered function buttons in one row. A click on
    /// one closes with OK and leaves that button in btnIO; × closes with Cancel.
    /// </summary>
    public class In_OutputForm : Form
    {
        private int defXdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);
        private int defYdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);
        /// <summary>
        /// Each function button becomes a square of 30 scaled pixels.
        /// </summary>
        private ushort cstIObtnheight = Convert.ToUInt16(Declarations.dpiScale * 30);
        private ushort cstIObtnwidth = Convert.ToUInt16(Declarations.dpiScale * 30);

        /// <summary>
        /// btnIO stays null unless a function button was clicked.
        /// </summary>
        public IOcfgButton btnIO { get; private set; }

        public In_OutputForm(List<IOcfgButton> opt)
        {
            InitializeComponent();
            BackColor = WeltarixColors.WeltarixBlue;

            MouseDown += new MouseEventHandler(Navigation.frm_MouseDown);
            MouseMove += new MouseEventHandler(Navigation.frm_MouseMove);
            MouseUp += new MouseEventHandler(Navigation.frm_MouseUp);
            ExitLabel.Click += new EventHandler(ExitLabel_Click);
            ExitLabel.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            ExitLabel.MouseLeave += new EventHandler(Navigation.lblMouseLeave);

            lblFunction.Font = new Font(Declarations.StandardFont.FontFamily, 9f, FontStyle.Regular);
            lblFunction.Text = Lang.rm.GetString("Function");
            lblFunction.Location = new Point(defXdist * 2, defYdist);

            int x = defXdist * 2;
            int y = ExitLabel.Location.Y + ExitLabel.Height + defYdist;
            foreach (IOcfgButton btn in opt)
            {
                // The caller's own buttons are resized, moved and wired here, not copies of them.
                btn.Size = new Size(cstIObtnwidth, cstIObtnheight);
                btn.Location = new Point(x, y);
                btn.Click += new EventHandler(btnFunction_Click);
                // The function's name is shown when the mouse rests on its image.
                toolTip1.SetToolTip(btn, Lang.rm.GetString(Enum.GetName(btn.btnOutput ? typeof(Declarations.Outputfunctions) : typeof(Declarations.Inputfunctions), btn.btnFunction)));
                Controls.Add(btn);
                // After the loop, x is the right edge of the last button plus one spacing.
                x += btn.Width + defXdist;
            }
            // The width fits the wider of the button row and the label with the exit mark. Three
            // buttons at scale 1 give x = 12 + 3 × 36 = 120, so the row needs 126.
            ClientSize = new Size(Math.Max(x + defXdist, lblFunction.Location.X + lblFunction.Width + ExitLabel.Width + defXdist * 2), y + cstIObtnheight + defYdist * 2);
            // The exit mark is moved to the top-right corner once the width is known.
            ExitLabel.Location = new Point(ClientSize.Width - ExitLabel.Width - defXdist, ExitLabel.Location.Y);
        }

        private void btnFunction_Click(object sender, EventArgs e)
        {
            // The form's only click handlers are on the supplied buttons, so sender is one of
            // them.
            btnIO = sender as IOcfgButton;
            DialogResult = DialogResult.OK;
        }

        private void ExitLabel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region Designer

        /// <summary>
        /// Here components holds toolTip1, so disposing the form also disposes the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblFunction = new System.Windows.Forms.Label();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFunction
            // 
            this.lblFunction.AutoSize = true;
            this.lblFunction.BackColor = System.Drawing.Color.Transparent;
            this.lblFunction.ForeColor = System.Drawing.Color.White;
            this.lblFunction.Location = new System.Drawing.Point(12, 6);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.TabIndex = 1;
            // 
            // ExitLabel
            // 
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(200, 3);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 40;
            this.ExitLabel.Text = "×";
            // 
            // In_OutputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(230, 70);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.lblFunction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "In_OutputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblFunction;
        private System.Windows.Forms.Label ExitLabel;

        #endregion
    }
}
