/*
 * Styles a CheckBox as a flat, fixed-size toggle button in blue and white. The owner must call
 * StateColor after the checked state changes, because nothing in the control calls it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
class ChkBoxButton : CheckBox
    {
        public ChkBoxButton(string txt)
        {
            Appearance = Appearance.Button;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FlatAppearance.MouseOverBackColor = WeltarixColors.ButtonHighlight;
            this.BackColor = WeltarixColors.WeltarixBlue;
            this.ForeColor = System.Drawing.Color.White;
            this.Text = txt;
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.AutoSize = false;
            // Size is 155 by 24 scaled by Declarations.dpiScale; at 1.25 that is 193.75 by 30,
            // rounded to 194 by 30.
            this.Size = new Size(System.Convert.ToInt32(Declarations.dpiScale * 155), System.Convert.ToInt32(Declarations.dpiScale * 24));
        }
        public void StateColor()
        {
            // When checked, the colours swap to a white background with blue text; when unchecked,
            // the constructor's colours return.
            if (this.Checked)
            {
                this.BackColor = System.Drawing.Color.White;
                this.ForeColor = WeltarixColors.WeltarixBlue;
            }
            else
            {
                this.BackColor = WeltarixColors.WeltarixBlue;
                this.ForeColor = System.Drawing.Color.White;
            }
        }
    }
}
