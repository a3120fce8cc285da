using System;
using System.Drawing;

namespace HybridFoamaticUserInterface
{
    /// <summary>
    /// The drag state is static, so only one form can be dragged at a time across the whole
    /// program.
    /// </summary>
    class Navigation
    {
        // Indicates that the mouse is currently down and pressed.
        private static bool          mouseDown = false;

        // This is the last captured position of the mouse.
        private static Point         lastLocation;

        // This function is used for selecting buttons in the menu.
        public static void lblMouseEnter(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Label).BackColor = WeltarixColors.ButtonHighlight;
        }

        public static void lblMouseLeave(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Label).BackColor = Color.Transparent;
        }

        // The following three functions are used for dragging a window on the screen.
        public static void frm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mouseDown = true;
            // Stores the press point in form-relative coordinates, the same frame that later move
            // events report.
            lastLocation = e.Location;
        }

        public static void frm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.Form frm = sender as System.Windows.Forms.Form;

            // Only drags between a press and a release; plain mouse movement over the form leaves
            // it where it is.
            if (mouseDown)
            {
                // Moves the form by how far the cursor has shifted since the press, so the grabbed
                // point stays under the cursor. Press at (10,10) then move to (15,12) shifts the
                // form by (5,2).
                frm.Location = new Point((frm.Location.X - lastLocation.X) + e.X, (frm.Location.Y - lastLocation.Y) + e.Y);
                // Repaints right away so the form keeps up with the cursor while dragging.
                frm.Update();
            }
        }

        public static void frm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mouseDown = false;
        }

        public static Point FormCenterLocation(System.Windows.Forms.Form frm) //for new forms with Start Position = Manual
        {
            // Gives the centre point of the form in screen coordinates, or (0,0) when no form is
            // passed.
            return frm != null ? new Point(frm.Location.X + frm.Width / 2, frm.Location.Y + frm.Height / 2): new Point(0,0);
        }

        public static Point CenterForm(System.Windows.Forms.Form ToForm, System.Windows.Forms.Form FromForm) //centered according to the frm1
        {
            Point center = FormCenterLocation(FromForm);
            // Puts the top-left corner so the new form's centre lands on the other form's centre.
            return new Point(  center.X - ToForm.Width / 2, center.Y - ToForm.Height / 2);
            
        }

    }
    class WeltarixColors
    {
        static public Color WeltarixBlue    { get { return Color.MidnightBlue; } }
        static public Color ButtonHighlight { get { return Color.FromArgb(115, 135, 220); } }

    }
}
