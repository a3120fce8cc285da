/*
 * Builds warning text that lists port functions flagged for the selected PLC firmware. Each check
 * returns an empty string when nothing is flagged. Otherwise it returns one quoted, localized
 * function name per line, so callers can join results and test for emptiness. The first two checks
 * act only when the PlcFirmwareIdx setting is 0, and the list check acts only for version 11000.
 * All names come from Lang.rm, so a language must be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HybridFoamaticUserInterface
{
    class VersionControl
    {
        public string verifyInputs(IOPortItem inputport)
        {
            StringBuilder lblMsg = new StringBuilder();
            IOPortItem port = inputport;
            if (Properties.Settings.Default.PlcFirmwareIdx == 0)
            {
                switch (port.portFunction)
                {
                    case 14:
                    case 15:
                        lblMsg.Append('"');
                        // Input function codes are 1-based against the Inputfunctions name array,
                        // so code 14 reads names[13].
                        lblMsg.Append(Lang.rm.GetString(Enum.GetNames(typeof(Declarations.Inputfunctions))[port.portFunction - 1]));
                        lblMsg.Append('"');
                        lblMsg.Append(Environment.NewLine);
                        break;
                    default:
                        break;
                }
            }
            return lblMsg.ToString();
        }

        public string verifyOutputs(IOPortItem Outputport)
        {
            StringBuilder lblMsg = new StringBuilder();
            IOPortItem port = Outputport;
            if (Properties.Settings.Default.PlcFirmwareIdx == 0)
            {
                switch (port.portFunction)
                {
                    case 7:
                        // Function 7 is flagged only when its index exceeds Declarations.AreaNo;
                        // lower indices pass silently.
                        if (port.portIndex > Declarations.AreaNo)
                        {
                            lblMsg.Append('"');
                            // Output names are offset by 2, so code 7 reads names[5] and code 16
                            // reads names[14].
                            lblMsg.Append(Lang.rm.GetString(Enum.GetNames(typeof(Declarations.Outputfunctions))[port.portFunction - 2]) + " Index higher than 20");
                            lblMsg.Append('"');
                            lblMsg.Append(Environment.NewLine);
                        }
                        break;
                    case 15:
                    case 16:
                        lblMsg.Append('"');
                        lblMsg.Append(Lang.rm.GetString(Enum.GetNames(typeof(Declarations.Outputfunctions))[port.portFunction - 2]));
                        lblMsg.Append('"');
                        lblMsg.Append(Environment.NewLine);
                        break;
                    default:
                        break;
                }
            }
            return lblMsg.ToString();
        }
        /// <summary>
        /// Unlike verifyOutputs, this takes the version as a parameter instead of reading the
        /// stored setting.
        /// </summary>
        public string verifyOutputs_11(int plcver, List<IOPortItem> outputs)
        {
            StringBuilder lblMsg = new StringBuilder();
            if (plcver == 11000)
            {
                // Every output in the list is checked, so two ports with the same flagged function
                // give two lines.
                for (ushort a = 0; a < outputs.Count; a++)
                {
                    switch (outputs[a].portFunction)
                    {
                        case 15:
                        case 16:
                            lblMsg.Append('"');
                            lblMsg.Append(Lang.rm.GetString(Enum.GetNames(typeof(Declarations.Outputfunctions))[outputs[a].portFunction - 2]));
                            lblMsg.Append('"');
                            lblMsg.Append(Environment.NewLine);
                            break;
                        default:
                            break;
                    }
                }
            }
            return lblMsg.ToString();
        }
    }
}
