/*
 * Holds a named wash activity with two flags, an ID and the ordered list of actions it runs.
 */
using System.Collections.Generic;
using System.Linq;

namespace HybridFoamaticUserInterface
{
    public class WashActivityItem
    {
        public string Name { get; set; } = "";
        public bool PressControl { get; set; }
        public bool MixProduct { get; set; }
        public List<WashActionItem> Actions { get; set; } = new List<WashActionItem>();
        public ushort ActivityID { get; set; }

        public WashActivityItem()
        {}

        /// <summary>
        /// Actions becomes a new list that still holds the same action objects, so changing an
        /// action through either item changes it in both.
        /// </summary>
        public WashActivityItem(WashActivityItem washStepTemp)
        {
            this.Name = (string)washStepTemp.Name.Clone();
            this.PressControl = washStepTemp.PressControl;
            this.MixProduct = washStepTemp.MixProduct;
            Actions = washStepTemp.Actions.ToList();
            this.ActivityID = washStepTemp.ActivityID;
        }
    }
}
