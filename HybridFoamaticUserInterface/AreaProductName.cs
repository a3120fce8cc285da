/*
 * Edits the first count entries of a names array in a borderless dialog whose size and layout are
 * worked out from DPI-scaled spacings. Edits go into a clone of the caller's array. btnOK_Click
 * checks every box before it copies any text back, so prodAreaString is either left as cloned or
 * updated for all count entries at once. The key filter keeps each box to plain letters, digits
 * and spaces, and the form is dragged through the shared Navigation mouse handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    /// <summary>
    /// Name editor of the IO setup for the area or the product names. It shows one text box for
    /// each of the first count names; on OK prodAreaString holds all the names with those edited.
    /// An empty name is refused.
    /// </summary>
    public class AreaProductName : Form
    {
        /// <summary>
        /// Spacings are scaled by Declarations.dpiScale and rounded by Convert.ToInt32. With a
        /// scale of 1.5 this gives 9 for both distances, 225 for txtWidth and 36 for lblWidth.
        /// </summary>
        private int defXdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);
        private int defYdist = Convert.ToInt32(Declarations.dpiScale * 6.0f);
        private int txtWidth = Convert.ToInt32(Declarations.dpiScale * 150.0f);
        private int lblWidth = Convert.ToInt32(Declarations.dpiScale * 24.0f);
        /// <summary>
        /// Name i goes in column i / maxRows and row i % maxRows.
        /// </summary>
        private const int maxRows = 8;

        /// <summary>
        /// Holds one box per edited name, in the same order as the names. btnOK_Click reads them
        /// back by index.
        /// </summary>
        private TextBox[] txtNames;

        public string[] prodAreaString { get; private set; }

        public AreaProductName(string type, string[] names, int count)
        {
            InitializeComponent();
            BackColor = WeltarixColors.WeltarixBlue;
            // Cloning the array means cancelling leaves the caller's array untouched. names must
            // hold at least count entries, or names[i] in the loop throws.
            prodAreaString = (string[])names.Clone();

            MouseDown += new MouseEventHandler(Navigation.frm_MouseDown);
            MouseMove += new MouseEventHandler(Navigation.frm_MouseMove);
            MouseUp += new MouseEventHandler(Navigation.frm_MouseUp);
            ExitLabel.Click += new EventHandler(ExitLabel_Click);
            ExitLabel.MouseEnter += new EventHandler(Navigation.lblMouseEnter);
            ExitLabel.MouseLeave += new EventHandler(Navigation.lblMouseLeave);

            lblTitle.Font = new Font(Declarations.StandardFont.FontFamily, 12f, FontStyle.Regular);
            // The resource key is built from the type, so "Area" looks up "AreaNames".
            lblTitle.Text = Lang.rm.GetString(type + "Names");
            lblTitle.Location = new Point(defXdist * 2, defYdist * 2);

            // The names are laid out in columns of up to eight, each with its number from 1.
            int top = lblTitle.Location.Y + lblTitle.Height + defYdist * 2;
            // bottom and right track the lowest and rightmost box edges for sizing the form. With
            // count 0 they stay at top and 0.
            int bottom = top;
            int right = 0;
            txtNames = new TextBox[count];
            for (int i = 0; i < count; i++)
            {
                // Each column is lblWidth + txtWidth + 4 spacings wide. At scale 1 that is 24 +
                // 150 + 24 = 198, so name 9 (i = 8) starts a second column at x = 12 + 198 = 210,
                // in row 0.
                int x = defXdist * 2 + (i / maxRows) * (lblWidth + txtWidth + defXdist * 4);
                TextBox txt = new TextBox
                {
                    MaxLength = 20,
                    Text = names[i],
                    ForeColor = WeltarixColors.WeltarixBlue,
                    Width = txtWidth
                };
                // The box sits half a spacing right of its number label. Its row offset uses the
                // box's own height, so rows follow the font.
                txt.Location = new Point(x + lblWidth + defXdist / 2, top + (i % maxRows) * (txt.Height + defYdist));
                txt.KeyPress += new KeyPressEventHandler(txtName_KeyPress);
                Label lbl = new Label
                {
                    AutoSize = false,
                    Text = Convert.ToString(i + 1),
                    ForeColor = Color.White,
                    TextAlign = ContentAlignment.MiddleRight,
                    Size = new Size(lblWidth, txt.Height),
                    Location = new Point(x, txt.Location.Y)
                };
                Controls.Add(lbl);
                Controls.Add(txt);
                txtNames[i] = txt;
                // These maxima are taken after the box is placed, so they include its final
                // location and size.
                bottom = Math.Max(bottom, txt.Location.Y + txt.Height);
                right = Math.Max(right, txt.Location.X + txt.Width);
            }

            FlatStyleButton btnConfirm = new FlatStyleButton(Lang.rm.GetString("OK"));
            btnConfirm.ConfirmButton();
            // OK sits three spacings below the lowest box, or below the title area when count is
            // 0.
            btnConfirm.Location = new Point(defXdist * 2, bottom + defYdist * 3);
            btnConfirm.Click += new EventHandler(btnOK_Click);
            Controls.Add(btnConfirm);

            FlatStyleButton btnCancel = new FlatStyleButton(Lang.rm.GetString("Cancel"));
            btnCancel.DeclineButton();
            // The width must fit the title plus the exit mark, and OK plus a second button of OK's
            // width. Cancel is then right-aligned to this edge, so it does not overlap OK.
            right = Math.Max(right, Math.Max(lblTitle.Location.X + lblTitle.Width + ExitLabel.Width, btnConfirm.Location.X + btnConfirm.Width * 2 + defXdist));
            btnCancel.Location = new Point(right - btnCancel.Width, btnConfirm.Location.Y);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnCancel);

            // The client size is set only after every control is placed, because both sizes come
            // from the computed right edge and the button row.
            ClientSize = new Size(right + defXdist * 2, btnConfirm.Location.Y + btnConfirm.Height + defYdist * 2);
            // The exit mark is moved to the top-right corner of the final width.
            ExitLabel.Location = new Point(ClientSize.Width - ExitLabel.Width - defXdist, ExitLabel.Location.Y);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // All boxes are checked before any is copied. The first empty or whitespace-only name
            // gets the focus, and prodAreaString stays as cloned.
            foreach (TextBox txt in txtNames)
            {
                if (String.IsNullOrWhiteSpace(txt.Text))
                {
                    MessageBox.Show(Lang.rm.GetString("InvalidName"), Lang.rm.GetString("Name"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt.Focus();
                    return;
                }
            }
            for (int i = 0; i < txtNames.Length; i++)
            {
                // Entries at count and above keep their cloned values.
                prodAreaString[i] = txtNames[i].Text;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Setting Handled to true drops the character before the box sees it. Accented letters,
        /// punctuation and Enter are therefore refused.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows letters A to Z, digits, space and backspace (8), as the other name fields.
            if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == ' ' || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void ExitLabel_Click(object sender, EventArgs e)
        {
            // Closing through × leaves prodAreaString as the unedited clone.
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
        /// The locations and client size set here are placeholders. The constructor replaces them
        /// after it has laid out the names.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 1;
            // 
            // ExitLabel
            // 
            this.ExitLabel.AutoSize = true;
            this.ExitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ExitLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitLabel.ForeColor = System.Drawing.Color.White;
            this.ExitLabel.Location = new System.Drawing.Point(200, 9);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(22, 19);
            this.ExitLabel.TabIndex = 40;
            this.ExitLabel.Text = "×";
            // 
            // AreaProductName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(230, 200);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaProductName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label ExitLabel;

        #endregion
    }
}
