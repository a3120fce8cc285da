/*
 * A Windows Forms button for one input/output port setting: it holds direction, function, port,
 * index and timeout values and carries a fixed list of 15 icons sized by Declarations.dpiScale.
 * Both overloaded constructors chain to the parameterless one, which builds the icon list and the
 * flat white look before any field is filled. One overload takes its function and background icon
 * from a row of a two-column table, the other copies its values from an IOPortItem and sets its
 * size and icon index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace HybridFoamaticUserInterface
{
    public class IOcfgButton: Button
    {
        public bool btnOutput { get; set;}
        public short btnFunction { get; set;}
        public short btnPort { get; set; }
        public short btnIndex { get; set; }
        public int btnTimeOut { get; set; }

        public ImageList ImageLst { get;}

        /// <summary>
        /// Scaled once per instance, so at a dpiScale of 1.5 the button is 45 by 45 pixels; only
        /// the IOPortItem constructor applies this size.
        /// </summary>
        ushort cstIObtnheight = Convert.ToUInt16(Declarations.dpiScale * 30);
        ushort cstIObtnwidth = Convert.ToUInt16(Declarations.dpiScale * 30);

        public IOcfgButton()
        {
            this.BackgroundImageLayout = ImageLayout.Center;

            // At a dpiScale of 1.25 the icons are 31.25 pixels, which Convert.ToInt32 rounds to
            // 31; every added resource is drawn at this size.
            ImageLst = new ImageList
            {
                ImageSize = new Size(Convert.ToInt32(Declarations.dpiScale * 25), Convert.ToInt32(Declarations.dpiScale * 25))
            };

            // The add order fixes each icon's index, and both ImageIndex and the table's second
            // column refer to these positions, so inserting an icon shifts all later indices.
            ImageLst.Images.Add(Properties.Resources.valve);       // 0
            ImageLst.Images.Add(Properties.Resources.Activated);   // 1
            ImageLst.Images.Add(Properties.Resources.Info);        // 2
            ImageLst.Images.Add(Properties.Resources.checkmark);   // 3
            ImageLst.Images.Add(Properties.Resources.Active);      // 4
            ImageLst.Images.Add(Properties.Resources.start);       // 5
            ImageLst.Images.Add(Properties.Resources.stop);        // 6
            ImageLst.Images.Add(Properties.Resources.Pause);       // 7
            ImageLst.Images.Add(Properties.Resources.Warning);     // 8
            ImageLst.Images.Add(Properties.Resources.release);     // 9
            ImageLst.Images.Add(Properties.Resources.ready);       // 10
            ImageLst.Images.Add(Properties.Resources.release_in);  // 11
            ImageLst.Images.Add(Properties.Resources.safety);      // 12
            ImageLst.Images.Add(Properties.Resources.LowLevel);    // 13
            ImageLst.Images.Add(Properties.Resources.EmptyCan);    // 14
            // The button's own icons, so that an ImageIndex set on it stands for one of them.
            ImageList = ImageLst;

            // FlatAppearance.MouseOverBackColor only takes effect while FlatStyle is Flat.
            this.FlatStyle = FlatStyle.Flat;
            this.BackColor = Color.White;
            this.FlatAppearance.MouseOverBackColor = WeltarixColors.ButtonHighlight;
        }

        /// <summary>
        /// Column 0 of the chosen row gives the function and column 1 the icon; port, index and
        /// timeout stay 0 and the size stays the Button default.
        /// </summary>
        public IOcfgButton(ushort[,] buttonType, bool direction, ushort index): this()
        {
            btnOutput = direction;
            btnFunction = (short) buttonType[index, 0];
            BackgroundImage = ImageLst.Images[buttonType[index, 1]];

        }

        public IOcfgButton(bool direction, IOPortItem port, short portno, ushort imgindex) : this()
        {
            btnOutput = direction;
            btnFunction = (short) port.portFunction;
            btnIndex = port.portIndex;
            btnTimeOut = port.portTimeOut;
            btnPort = (byte) portno;
            Size = new Size(cstIObtnwidth, cstIObtnheight);
            // Draws the icon from the list assigned in the base constructor as the button's image,
            // leaving BackgroundImage unset.
            ImageIndex = imgindex;
            
        }

    }

}
