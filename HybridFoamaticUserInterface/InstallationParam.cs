/*
 * Holds the installation settings that the user interface edits, and a label that draws rotated
 * text. InstallationParam starts with one block of empty IOPortItem entries for inputs and outputs
 * and with localized product and area names. It can add default wash activities, a demo program
 * and a demo output port, or copy another instance. Setting SlaveUnits grows or shrinks the port
 * lists in whole blocks, one block per unit. rotatedLabel works out its own size and drawing
 * origin from the rotation angle each time it paints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace HybridFoamaticUserInterface
{
    #region IOport
    /// <summary>
    /// An input/output port item.
    /// </summary>
    public class IOPortItem
    {
        public bool portActive { get; set; }
        public UInt16 portFunction { get; set; }
        public Int16 portIndex { get; set; }
        public UInt16 portTimeOut { get; set; }

        /// <summary>
        /// Creates an inactive port with every value at zero; the constructors of InstallationParam
        /// fill the port lists with these.
        /// </summary>
        public IOPortItem()
        {
            portActive = false;
            portFunction = 0;
            portIndex = 0;
            portTimeOut = 0; 
        }
        
        /// <summary>
        /// Non-default constructor
        /// </summary>
        /// <param name="portFunction">The port function</param>
        /// <param name="portIndex">The index for the chosen port function</param>
        /// <param name="portTimeOut">The delay time</param>
        public IOPortItem(byte portFunction, Int16 portIndex = 0, UInt16 portTimeOut = 0)
        {
            // Giving a function is what makes a port active, so this constructor always sets
            // portActive; the byte function is widened to UInt16.
            portActive = true;
            this.portFunction = portFunction;
            this.portIndex = portIndex;
            this.portTimeOut = portTimeOut;
        }
    }

#endregion

    public class InstallationParam
    {
        // Constructor
        public InstallationParam()
        {
            // porta 2, porter 0
            for (int a = 0; a < Declarations.INPUTNO; a++)
            {
                // The list starts with one block of INPUTNO inputs, which the SlaveUnits setter
                // later counts as the first, unremovable block.
                InputLst.Add(new IOPortItem());
            }
            // porta 3, porter 0
            for (int a = 0; a < Declarations.OUTPUTNO; a++)
            {
                OutputLst.Add(new IOPortItem());
            }

            // product Name
            for (int n = 0; n < ProductName.Length; n++)
            {
                strBuild.Clear();
                strBuild.Append(Lang.rm.GetString("Product"));
                strBuild.Append(" ");
                // Letters from 'A' upward, so the four products are named A to D.
                strBuild.Append(Convert.ToChar('A' + n));
                ProductName[n] = strBuild.ToString();
            };
            // area name
            for (int n = 0; n < AreaName.Count(); n++)
            {
                strBuild.Clear();
                strBuild.Append(Lang.rm.GetString("Area"));
                strBuild.Append(" ");
                // Area numbers count from 1, so index 0 gets the localized "Area" text plus " 1".
                strBuild.Append((n + 1).ToString());
                AreaName[n] = strBuild.ToString();
            }
        }

        // Constructor
        public InstallationParam(bool inclusiveDefaultWashsteps) : this()
        {
            // this() has already run, so the port lists and names are filled before the defaults
            // are added.
            if (inclusiveDefaultWashsteps)
            {
                // Washpro activitet (RINSE, FOAM, SANITIZE, PAUSE, EMPTY PIPE, FILL PIPE, FLUSH) [7]                
                WashActivities.Add(WashActivityDefault.activityRinse(Declarations.defaultRinseActivity));
                WashActivities.Add(WashActivityDefault.activityFoam(Declarations.defaultFoamActivity));
                WashActivities.Add(WashActivityDefault.activitySanitize(Declarations.defaultSanitizeActivity));
                WashActivities.Add(WashActivityDefault.activityPause(Declarations.defaultPauseActivity));
                WashActivities.Add(WashActivityDefault.activityEmptyPipe(Declarations.defaultEmptyPipeActivity));
                WashActivities.Add(WashActivityDefault.activityFillPipe(Declarations.defaultFillPipeActivity));
                WashActivities.Add(WashActivityDefault.activityFlush(Declarations.defaultFlushActivity));

                WashPrograms.Add(WashProgramDefault.programDemo(1));

                // Portinställning för Demo Mode                
                OutputLst[14] = IODefault.portDemo();                
            }
        }

        /// <summary>
        /// Does not chain to this(), so the lists start empty and receive exactly the source's
        /// entries with no duplicate default block.
        /// </summary>
        public InstallationParam(InstallationParam washProgramCopy)
        {
            Name = washProgramCopy.Name;
            MachineType = washProgramCopy.MachineType;            
            NoOfProducts = washProgramCopy.NoOfProducts;
            AreaNo = washProgramCopy.AreaNo;
            MaxSatPress = washProgramCopy.MaxSatPress;
            // Assigns the field rather than the property so that the setter does not resize lists
            // that are about to be copied at their full length.
            slaveUnits = washProgramCopy.SlaveUnits;
            for (int n = 0; n < washProgramCopy.InputLst.Count(); n++)
            {
                // Adds the same IOPortItem objects, so the copy and the source share these port
                // entries; wash programs and activities are instead passed to their item
                // constructors.
                InputLst.Add(washProgramCopy.InputLst[n]);
            }
            for (int n = 0; n < washProgramCopy.OutputLst.Count(); n++)
            {
                OutputLst.Add(washProgramCopy.OutputLst[n]);
            }
            ProductName = (string[])washProgramCopy.ProductName.Clone();
            AreaName = (string[])washProgramCopy.AreaName.Clone();
            for (int n = 0; n < washProgramCopy.WashPrograms.Count; n++)
            {
                WashPrograms.Add(new WashProgramItem(washProgramCopy.WashPrograms[n]));
            }
            for (int n = 0; n < washProgramCopy.WashActivities.Count; n++)
            {
                WashActivities.Add(new WashActivityItem(washProgramCopy.WashActivities[n]));
            }            
        }



        /// <summary>
        /// Scratch buffer used only by the constructor to build product and area names; it is
        /// cleared before each name.
        /// </summary>
        private StringBuilder strBuild = new StringBuilder();


        public int MaxSatPress { get; set; } = 15;

        // default name
        private string name = "Hybrid Foamatic";
        public string Name
        {
            get { return name; }
            set
            {
                // Only the empty string is rejected: a warning box is shown and the previous name
                // is kept.
                if (value != "")
                {
                    name = value;
                }
                else
                {
                    MessageBox.Show(Lang.rm.GetString("InvalidName"), Lang.rm.GetString("Name"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private UInt16 slaveUnits;
        public UInt16 SlaveUnits
        {
            get { return slaveUnits; }
            set
            {
                // öka antalet utportar (45i ST i MT)
                if (value > slaveUnits)
                {
                    // Appends (value - slaveUnits) blocks, e.g. going from 1 to 3 units adds 2 *
                    // OUTPUTNO outputs and 2 * INPUTNO inputs to the end.
                    for (int i = slaveUnits * Declarations.OUTPUTNO; i < value * Declarations.OUTPUTNO; i++)
                        OutputLst.Add(new IOPortItem());
                    for (int i = slaveUnits * Declarations.INPUTNO; i < value * Declarations.INPUTNO; i++)
                        InputLst.Add(new IOPortItem());
                }
                // minska antalet utportar (45i ST i MT)
                if (value < slaveUnits)
                {
                    // The lists hold (slaveUnits + 1) blocks, the first being the main unit, so
                    // removal starts after block value + 1; e.g. going from 3 to 1 removes 2
                    // blocks starting at index 2 * OUTPUTNO, leaving 2 blocks.
                    OutputLst.RemoveRange((value + 1) * Declarations.OUTPUTNO, (slaveUnits - value) * Declarations.OUTPUTNO);
                    InputLst.RemoveRange((value + 1) * Declarations.INPUTNO, (slaveUnits - value) * Declarations.INPUTNO);
                }
                // Stored last, because both branches above compute ranges from the old count.
                slaveUnits = value;
            }
        }

        public UInt16 MachineType { get; set; }

        /// <summary>
        /// Lista med alla inportar (0-59i ST i MT)
        /// </summary>
        public List<IOPortItem> InputLst { get; set; } = new List<IOPortItem>();

        /// <summary>
        /// Lista med alla utportar (0-44i ST i MT)
        /// </summary>
        public List<IOPortItem> OutputLst { get; set; } = new List<IOPortItem>();

        /// <summary>
        /// Produktlista
        /// </summary>
        public byte NoOfProducts { get; set; }
        /// <summary>
        /// Produktnamn lista.
        /// </summary>
        public string[] ProductName { get; set; } = new string[Declarations.PRODUCTNO];

        /// <summary>
        /// Antal lokalavdelningar i toppmenyn
        /// </summary>
        public byte AreaNo { get; set; }
        /// <summary>
        /// Lokalavdelningsnamn lista.
        /// </summary>
        public string[] AreaName { get; set; } = new string[Declarations.AREANO_32];

        /// <summary>
        /// Lista med alla tvättprogram
        /// </summary>
        public List<WashProgramItem> WashPrograms { get; set; } = new List<WashProgramItem>();

        public List<WashActivityItem> WashActivities { get; set; } = new List<WashActivityItem>();
    }



    /// <summary>
    /// Label that hides its own Text and paints NewText rotated by RotateAngle degrees, resizing
    /// itself to fit the rotated text.
    /// </summary>
    public class rotatedLabel : Label
    {

        private int m_RotateAngle;
        public int RotateAngle
        {
            get
            {
                return m_RotateAngle;
            }
            set
            {
                m_RotateAngle = value;
                // Repaints, since size and placement are only worked out in OnPaint.
                Invalidate();
            }
        }

        public string NewText
        {
            get
            {
                return m_NewText;
            }
            set
            {
                m_NewText = value;
                Invalidate();
            }
        }

        private string m_NewText = string.Empty;

        public rotatedLabel(string name, int rotate, int X, int Y)
        {
            // Text stays empty so the base Label paints no text of its own; AutoSize is off
            // because OnPaint sets Width and Height itself.
            Text = "";
            AutoSize = false;
            m_NewText = name;
            m_RotateAngle = rotate;
            Font = new Font("Arial", 7);
            Location = new Point(X, Y);            
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            Func<double, double> degToRad = (double angle) => Math.PI * angle / 180.0;

            Brush b = new SolidBrush(ForeColor);

            // Meassure string.
            SizeF sizef = e.Graphics.MeasureString(NewText, Font, Parent.Width);
            // figure out actual height and width required. Do trigonometry.
            int mRotateAngle = ((m_RotateAngle % 360 + 360) % 360); // normalize 0-360
            // The normalized angle maps negatives into 0-359, e.g. -90 gives ((-90 % 360) + 360) %
            // 360 = 270.
            double Rotate = degToRad(mRotateAngle);
            var MinusHVal = (int)Math.Ceiling(sizef.Height * Math.Sin(Rotate));
            var PlusWVal = (int)Math.Ceiling(sizef.Width * Math.Cos(Rotate));
            var PlusHVal = (int)Math.Ceiling(sizef.Width * Math.Sin(Rotate));
            var MinusWVal = (int)Math.Ceiling(sizef.Height * Math.Cos(Rotate));
            // Bounding box of the rotated text: width |h sin| + |w cos| and height |w sin| + |h
            // cos|; at 0 degrees a 40x10 text gives 40x10.
            var WVal = Math.Abs(MinusHVal) + Math.Abs(PlusWVal);
            var HVal = Math.Abs(PlusHVal) + Math.Abs(MinusWVal);

            // set the control width and height required.
            Width = WVal;
            // Resizing here means the control takes its size from the latest paint.
            Height = HVal;

            // figure out Quadrant
            var Quadrant = mRotateAngle >= 0 && mRotateAngle < 90 ? 1 : mRotateAngle >= 90 && mRotateAngle < 180 ? 2 : mRotateAngle >= 180 && mRotateAngle < 270 ? 3 : mRotateAngle >= 270 && mRotateAngle < 360 ? 4 : 0;

            // figgure out translation values based on quadrant.
            var TranslateX = 0;
            var TranslateY = 0;
            // Moves the origin so the rotated text falls inside the control; e.g. at 180 degrees
            // with 40x10 text, quadrant 3 translates to (40, 10), and drawing backwards from there
            // covers 0-40 by 0-10.
            if (Quadrant == 1)
            {
                TranslateX = Math.Abs(MinusHVal);
            }
            else if (Quadrant == 2)
            {
                TranslateX = WVal;
                TranslateY = Math.Abs(MinusWVal);
            }
            else if (Quadrant == 3)
            {
                TranslateX = Math.Abs(PlusWVal);
                TranslateY = HVal;
            }
            else if (Quadrant == 4)
            {
                TranslateY = Math.Abs(PlusHVal);
            }

            e.Graphics.TranslateTransform(TranslateX, TranslateY);
            // Uses the raw angle; it rotates the same as the normalized one used for the quadrant.
            e.Graphics.RotateTransform(RotateAngle);

            e.Graphics.DrawString(NewText, Font, b, 0, 0);
            // The brush is created on every paint, so it is disposed here after drawing.
            b.Dispose();


            base.OnPaint(e);
        }

    }
}
