/*
 * Holds one wash step of a program, which refers to a wash activity by ID and to products and
 * areas by 1-based index, and turns it into a ten-column list row using the installation's names.
 */
using System;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    public class WashStepItem
    {
        /// <summary>
        /// ToListViewItem finds the activity by matching ActivityID, while addWashActivityCnt uses
        /// ActivityID - 1 as a list index.
        /// </summary>
        public int ActivityID { get; set; }
        public int[] Product { get; set; } = new int[2]; //0-primary, 1-secondary(can be empty)
        /// <summary>
        /// Five area slots, each a 1-based index into the installation's AreaName, with 0 for an
        /// empty slot.
        /// </summary>
        public int[] Area { get; set; } = new int[5];
        public int Time { get; set; }
        public int Pressure { get; set; }

        public WashStepItem()
        {}

        /// <summary>
        /// The arrays are cloned, so the copy's products and areas can change without touching the
        /// source.
        /// </summary>
        public WashStepItem(WashStepItem programItemCopy )
        {
            this.ActivityID = programItemCopy.ActivityID;
            this.Product = (int[])programItemCopy.Product.Clone();
            this.Area = (int[])programItemCopy.Area.Clone();
            this.Time = programItemCopy.Time;
            this.Pressure = programItemCopy.Pressure;
        }

        /// <summary>
        /// Columns are step number (stpNo + 1), activity name, product, time, pressure and the five
        /// areas, with "-" for each empty value. A time over 60 seconds is split, so 125 gives 2
        /// minutes and 5 seconds, while exactly 60 stays 60 seconds. A second product replaces the
        /// product column with the mix text and both names.
        /// </summary>
        public ListViewItem ToListViewItem(int stpNo, InstallationParam wi)
        {
            ListViewItem retrow = new ListViewItem();
            string[] actrow = new string[10];
            //Index of the wash activity
            int index = wi.WashActivities.FindIndex(x => x.ActivityID == this.ActivityID);
            // Any failed lookup in the block, such as an activity ID with no match (index -1) or a
            // product or area number beyond the name lists, makes the method return null instead
            // of throwing, so callers must check for null.
            try
            {
                actrow[0] = Convert.ToString(stpNo + 1);
                actrow[1] = wi.WashActivities[index].Name;
                //- in step If no product is selected in activity
                if (this.Product[0] > 0)
                    actrow[2] = wi.ProductName[this.Product[0] - 1];
                else
                    actrow[2] = "-";
                //check if second product selected
                if (this.Product[1] > 0)
                    actrow[2] = Lang.rm.GetString("Mix") + " " + wi.ProductName[this.Product[0] - 1] + " ," + wi.ProductName[this.Product[1] - 1];
                //Time selection
                if (this.Time > 0)
                    if (this.Time > 60)
                        actrow[3] = string.Format("{0} {2} {1} {3}", this.Time / 60, this.Time % 60, Lang.rm.GetString("MinutesShort"), Lang.rm.GetString("SecondsShort"));
                    else
                        actrow[3] = string.Format("{0} {1}", this.Time, Lang.rm.GetString("SecondsShort"));
                else
                    actrow[3] = "-";

                //- in step if no pressure control
                if (this.Pressure > 0)
                    actrow[4] = Convert.ToString(this.Pressure) + " " + Lang.rm.GetString("Bar");
                else
                    actrow[4] = "-";

                //Area 1 selection
                if (this.Area[0] > 0)
                    actrow[5] = wi.AreaName[this.Area[0] - 1];
                else
                    actrow[5] = "-";
                //Area 2 selection
                if (this.Area[1] > 0)
                    actrow[6] = wi.AreaName[this.Area[1] - 1];
                else
                    actrow[6] = "-";
                //Area 3 selection
                if (this.Area[2] > 0)
                    actrow[7] = wi.AreaName[this.Area[2] - 1];
                else
                    actrow[7] = "-";
                //Area 4 selection
                if (this.Area[3] > 0)
                    actrow[8] = wi.AreaName[this.Area[3] - 1];
                else
                    actrow[8] = "-";
                //Area 5 selection
                if (this.Area[4] > 0)
                    actrow[9] = wi.AreaName[this.Area[4] - 1];
                else
                    actrow[9] = "-";
                retrow = new ListViewItem(actrow);
            }
            catch
            { 
                retrow = null; 
            }
            return retrow;
        }
    }
}
