/*
 * Holds a named wash program with its ID and the ordered wash steps it runs.
 */
using System.Collections.Generic;
using System.Linq;

namespace HybridFoamaticUserInterface
{
    public class WashProgramItem
    {
        public string ProgramName { get; set; } = "";
        public ushort ProgramID { get; set; }
        public List<WashStepItem> stepItems { get; set; } = new List<WashStepItem>();

        public WashProgramItem()
        { }

        public WashProgramItem(WashProgramItem washProgramTemp)
        {
            ProgramName = (string)washProgramTemp.ProgramName.Clone();
            ProgramID = washProgramTemp.ProgramID;
            // New list, same step objects: editing a step through either program changes both.
            stepItems = washProgramTemp.stepItems.ToList();
        }
    }
}
