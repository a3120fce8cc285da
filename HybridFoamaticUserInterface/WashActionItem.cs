/*
 * Holds one wash action as a type code and an integer parameter, and turns it into a three-column
 * list row: the given row number, the localized action name and a parameter text. The same integer
 * can be shown as an output, an input or a plain number, depending on the action type.
 */
using System;
using System.Windows.Forms;

namespace HybridFoamaticUserInterface
{
    public class WashActionItem
    {
        public ushort ActionType { get; set; }
        public int ActionParameter { get; set; }

        public WashActionItem()
        {}

        public ListViewItem ToListViewItem(int itmNo)
        {
            string[] cmdString = new string[3];
            cmdString[0] = itmNo.ToString();
            // Row text comes from resource keys named after the enum members; a value with no
            // member shows an empty text.
            cmdString[1] = Lang.rm.GetString(Enum.GetName(typeof(Declarations.WashActions), ActionType) ?? "");
            // Default reads the parameter as an output function, waiting for input reads it as an
            // input function, a pause shows the number itself, and a timed step wait shows "-".
            switch (ActionType)
            {
                default:
                    cmdString[2] = Lang.rm.GetString(Enum.GetName(typeof(Declarations.Outputfunctions), ActionParameter) ?? "");
                    break;
                case (ushort)Declarations.WashActions._WaitForInput:
                    cmdString[2] = Lang.rm.GetString(Enum.GetName(typeof(Declarations.Inputfunctions), ActionParameter) ?? "");
                    break;
                case (ushort)Declarations.WashActions._ActionPause:
                    cmdString[2] = Convert.ToString(ActionParameter);
                    break;
                case (ushort)Declarations.WashActions._WaitStepTime:
                    cmdString[2] = "-";
                    break;
            }
            return new ListViewItem(cmdString);
        }
    }
}
