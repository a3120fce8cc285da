/*
 * Offers the actions that suit one configured IO port and writes the chosen change straight into
 * the installation's InputLst or OutputLst at the port number. The constructor maps the port's
 * direction and function number to indexType. That value decides which buttons AddButton stacks
 * and which list btnIndex_Click offers. Each action asks through an AreaSelect dialog where
 * needed. It then builds a fresh IOPortItem (or an empty one for delete) and closes with OK, so
 * every write is followed by the dialog closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    /// <summary>
    /// Port editor of the IO setup. It changes the port's index (area, product, program or
    /// program bit mask) and the timeout of input functions 6, 14 and 15 the same way the add
    /// buttons set them up, or deletes the port. Each change is written into the installation's
    /// port list and closes with OK; Cancel changes nothing.
    /// </summary>
    public class ChangeData : Form
    {
        private int defXdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);
        private int defYdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);
        /// <summary>
        /// All action buttons share this width, and it sets the form width unless the function text
        /// is wider.
        /// </summary>
        private int btnWidth = Convert.ToInt32(Declarations.dpiScale * 180.0f);

        /// <summary>
        /// The port supplies the direction, function, port number, current index and current
        /// timeout. When only one field changes, the others are written back from it.
        /// </summary>
        private IOcfgButton port;
        /// <summary>
        /// This is the caller's instance, and its port lists are changed in place.
        /// </summary>
        private InstallationParam installation;
        /// <summary>
        /// indexType stays null for functions that take no index. Its values double as resource
        /// keys and as the cases of btnIndex_Click.
        /// </summary>
        private string indexType;

        public ChangeData(IOcfgButton btn, InstallationParam installation)
        {
            InitializeComponent();
            port = btn;
            this.installation = installation;
            BackColor = WeltarixColors.WeltarixBlue;

            MouseDown += new MouseEventHandler(Navigation.frm_MouseDown);
            MouseMove += new MouseEventHandler(Navigation.frm_MouseMove);
            MouseUp += new MouseEventHandler(Navigation.frm_MouseUp);
            ExitLabel.Click += new EventHandler(ExitLabel_Click);
            ExitLabel.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            ExitLabel.MouseLeave += new EventHandler(Navigation.lblMouseLeave);

            lblFunction.Font = new Font(Declarations.StandardFont.FontFamily, 9f, FontStyle.Regular);
            lblFunction.Location = new Point(defXdist * 2, ExitLabel.Location.Y + ExitLabel.Height);
            if (port.btnOutput)
            {
                // The function name comes from the enum name of the function number, looked up in
                // the resources, with the port number on a second line.
                lblFunction.Text = Lang.rm.GetString(Enum.GetName(typeof(Declarations.Outputfunctions), port.btnFunction)) + "\r\n" + Lang.rm.GetString("OutputPort") + ": " + port.btnPort;
            }
            else
            {
                lblFunction.Text = Lang.rm.GetString(Enum.GetName(typeof(Declarations.Inputfunctions), port.btnFunction)) + "\r\n" + Lang.rm.GetString("InputPort") + ": " + port.btnPort;
            }

            // The same functions that ask for an index or a program bit mask when added.
            if (port.btnOutput)
            {
                // Output functions not listed leave indexType null, so no change-index button
                // appears for them.
                switch (port.btnFunction)
                {
                    case 7: indexType = "Area"; break;
                    case 6: indexType = "Product"; break;
                    case 12: indexType = "Program"; break;
                    case 8:
                    case 13: indexType = "Programs"; break;
                }
            }
            else
            {
                // Input function 6 is both a Programs function and a timeout function, and 14 is
                // both Product and timeout. Those ports get two change buttons.
                switch (port.btnFunction)
                {
                    case 1: indexType = "Area"; break;
                    case 8:
                    case 11:
                    case 12:
                    case 14: indexType = "Product"; break;
                    case 4: indexType = "Program"; break;
                    case 2:
                    case 3:
                    case 5:
                    case 6: indexType = "Programs"; break;
                }
            }

            // y is the running top of the next stacked button, and AddButton advances it.
            int y = lblFunction.Location.Y + lblFunction.Height + defYdist * 2;
            if (indexType != null)
            {
                AddButton(Lang.rm.GetString("Change") + " " + Lang.rm.GetString(indexType), btnIndex_Click, ref y);
            }
            if (!port.btnOutput && (port.btnFunction == 6 || port.btnFunction == 14 || port.btnFunction == 15))
            {
                AddButton(Lang.rm.GetString("Change") + " " + Lang.rm.GetString("TimeOut"), btnTimeOut_Click, ref y);
            }
            // Delete is offered for every port.
            AddButton(Lang.rm.GetString("Delete"), btnDelete_Click, ref y);

            FlatStyleButton btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            // Cancel is right-aligned with the column of action buttons.
            btnCancel.Location = new Point(defXdist * 2 + btnWidth - btnCancel.Width, y + defYdist);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnCancel);

            ClientSize = new Size(Math.Max(btnWidth, lblFunction.Width) + defXdist * 4, btnCancel.Location.Y + btnCancel.Height + defYdist * 2);
            ExitLabel.Location = new Point(ClientSize.Width - ExitLabel.Width - defXdist, ExitLabel.Location.Y);
        }

        /// <summary>
        /// Places a confirm-style button at y, widened to btnWidth. It then moves y below the
        /// button by its height plus one spacing.
        /// </summary>
        private void AddButton(string txt, EventHandler click, ref int y)
        {
            FlatStyleButton btn = new FlatStyleButton(txt);
            btn.ConfirmButton();
            btn.Size = new Size(btnWidth, btn.Height);
            btn.Location = new Point(defXdist * 2, y);
            btn.Click += click;
            Controls.Add(btn);
            y += btn.Height + defYdist;
        }

        private void btnIndex_Click(object sender, EventArgs e)
        {
            // -1 marks that nothing was chosen, and only then is nothing written.
            short index = -1;
            if (indexType == "Programs")
            {
                // Program bit masks are chosen in the AreaSelect built from the installation and
                // the port. Its ProgActIndex becomes the index.
                AreaSelect asIndex = new AreaSelect(installation, port.btnPort, port.btnOutput);
                asIndex.Location = Control.MousePosition;
                if (asIndex.ShowDialog() == DialogResult.OK)
                {
                    index = asIndex.ProgActIndex;
                }
            }
            else
            {
                List<string> txt = new List<string>();
                switch (indexType)
                {
                    case "Product":
                        // Only the unit's first NoOfProducts names are offered, so the chosen
                        // number never exceeds the products in use.
                        for (int i = 0; i < installation.NoOfProducts; i++)
                        {
                            txt.Add(installation.ProductName[i]);
                        }
                        break;
                    case "Area":
                        txt.AddRange(installation.AreaName);
                        break;
                    case "Program":
                        foreach (WashProgramItem wp in installation.WashPrograms)
                        {
                            txt.Add(wp.ProgramName);
                        }
                        break;
                }
                // An empty list shows a warning and writes nothing.
                if (txt.Count > 0)
                {
                    AreaSelect asIndex = new AreaSelect(txt, Lang.rm.GetString(indexType), Lang.rm.GetString(indexType));
                    // The index counts from 1, so the current entry is shown chosen.
                    if (port.btnIndex > 0 && port.btnIndex <= asIndex.cboIndex.Items.Count)
                    {
                        asIndex.cboIndex.SelectedIndex = port.btnIndex - 1;
                    }
                    asIndex.Location = Control.MousePosition;
                    if (asIndex.ShowDialog() == DialogResult.OK)
                    {
                        // The list position is turned back into a 1-based index, so the third
                        // entry (SelectedIndex 2) is written as 3.
                        index = Convert.ToInt16(asIndex.cboIndex.SelectedIndex + 1);
                    }
                }
                else
                {
                    MessageBox.Show(Lang.rm.GetString(indexType) + " " + Lang.rm.GetString("NotFound"), Lang.rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            if (index != -1)
            {
                // Only the index changes, and the port's current timeout is written back
                // unchanged.
                WritePort(index, port.btnTimeOut);
            }
        }

        private void btnTimeOut_Click(object sender, EventArgs e)
        {
            // The timeout is kept in seconds and chosen in minutes.
            AreaSelect asTimeOut = new AreaSelect(port.btnTimeOut);
            asTimeOut.Location = Control.MousePosition;
            if (asTimeOut.ShowDialog() == DialogResult.OK)
            {
                // The minutes are multiplied by 60, so 5 minutes is stored as 300. WritePort
                // converts the value with Convert.ToUInt16, which throws for more than 65535
                // seconds (1093 minutes or more).
                WritePort(port.btnIndex, Convert.ToInt32(asTimeOut.numTimeOut.Value) * 60);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (port.btnOutput)
            {
                // Delete puts a default IOPortItem in the port's slot.
                installation.OutputLst[port.btnPort] = new IOPortItem();
            }
            else
            {
                installation.InputLst[port.btnPort] = new IOPortItem();
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Replaces the whole port entry, keeping the port's function and closing the dialog with
        /// OK.
        /// </summary>
        private void WritePort(short index, int timeOut)
        {
            // Only inputs store a timeout; outputs are written with 0.
            if (port.btnOutput)
            {
                installation.OutputLst[port.btnPort] = new IOPortItem(Convert.ToByte(port.btnFunction), index, 0);
            }
            else
            {
                installation.InputLst[port.btnPort] = new IOPortItem(Convert.ToByte(port.btnFunction), index, Convert.ToUInt16(timeOut));
            }
            DialogResult = DialogResult.OK;
        }

        private void ExitLabel_Click(object sender, EventArgs e)
        {
            // Nothing has been written at this point, because every write closes the dialog with
            // OK straight away.
            DialogResult = DialogResult.Cancel;
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// StartPosition is Manual, so the caller must set Location before showing the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFunction = new System.Windows.Forms.Label();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFunction
            // 
            this.lblFunction.AutoSize = true;
            this.lblFunction.BackColor = System.Drawing.Color.Transparent;
            this.lblFunction.ForeColor = System.Drawing.Color.White;
            this.lblFunction.Location = new System.Drawing.Point(12, 22);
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
            this.ExitLabel.Location = new System.Drawing.Point(180, 3);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 40;
            this.ExitLabel.Text = "×";
            // 
            // ChangeData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(210, 160);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.lblFunction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblFunction;
        private System.Windows.Forms.Label ExitLabel;

        #endregion
    }
}
