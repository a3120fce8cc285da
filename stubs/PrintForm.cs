// Small replacement for Microsoft.VisualBasic.PowerPacks.Printing.PrintForm, which these
// machines lack. It copies the form's client area (or the whole window) as it is on screen to a
// bitmap and prints that bitmap through a PrintDocument with the given printer settings, scaled to
// fit the page.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks.Printing
{
    public class PrintForm
    {
        public enum PrintOption { FullWindow = 1, ClientAreaOnly = 2, CompatibleModeClientAreaOnly = 3, CompatibleModeFullWindow = 4, Scrollable = 5 }

        public PrinterSettings PrinterSettings { get; set; } = new PrinterSettings();

        public void Print(Form form, PrintOption printOption)
        {
            bool clientArea = printOption == PrintOption.ClientAreaOnly;
            Size size = clientArea ? form.ClientSize : form.Size;
            Point origin = clientArea ? form.PointToScreen(Point.Empty) : form.Location;
            using (Bitmap image = new Bitmap(size.Width, size.Height))
            using (PrintDocument document = new PrintDocument())
            {
                // From the screen: under Mono, DrawToBitmap paints the form alone and none of its controls.
                // The print dialog that has just closed must be gone from the screen first.
                Application.DoEvents();
                form.Refresh();
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.CopyFromScreen(origin, Point.Empty, size);
                }
                document.PrinterSettings = PrinterSettings;
                document.DefaultPageSettings.Landscape = PrinterSettings.DefaultPageSettings.Landscape;
                document.PrintPage += (sender, e) =>
                {
                    Rectangle bounds = e.MarginBounds;
                    float scale = Math.Min(1f, Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height));
                    e.Graphics.DrawImage(image, bounds.X, bounds.Y, image.Width * scale, image.Height * scale);
                };
                document.Print();
            }
        }
    }
}
