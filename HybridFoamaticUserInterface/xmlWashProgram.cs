/*
 * Converts an InstallationParam to and from an XML document and a file. The writer builds a
 * Foamatic root holding a PLC header (name, type, counts, I/O ports), area and product name lists,
 * activity definitions under Steps, and wash programs whose steps refer back to those activities
 * by ID. The loader walks the same layout, fills a new InstallationParam, and drops port functions
 * that VersionControl rejects, showing them in one warning. The class keeps the last built or
 * loaded document in one shared field, and both directions rely on the element names in XMLtext.
 */
namespace HybridFoamaticUserInterface
{
    using System;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// Holds the element names used by both the writer and the reader, so changing any value makes
    /// files written earlier unreadable by the loader.
    /// </summary>
    public class XMLtext
    {
        public const string _Foamatic = "Foamatic";
        public const string _PLC = "PLC";
        public const string _Name = "Name";
        public const string _MachineType = "Type";
        public const string _ProductNo = "ProductNo";
        public const string _AreaNo = "AreaNo";
        public const string _MainStation = "MainStation";
        public const string _Inputs = "Inputs";
        public const string _Input = "Input";
        public const string _Outputs = "Outputs";
        public const string _Output = "Output";
        public const string _Function = "Function";
        public const string _Index = "Index";
        public const string _Areas = "Areas";
        public const string _Area = "Area";
        public const string _Products = "Products";
        public const string _Product = "Product";
        public const string _Programs = "Programs";
        public const string _Program = "Program";
        public const string _Pressure = "Pressure";
        public const string _Time = "Time";
        public const string _Steps = "Steps";
        public const string _Step = "Step";
        public const string _Stepcnt = "StepCount";
        public const string _PressCtrlEnable = "PrsCtlEn";
        public const string _MixProdEnable = "MixProd";

        public const string _Activities = "Activities";
        public const string _Activity = "Activity";
        public const string _Act = "Act";
        public const string _Func = "Func";
        public const string _ExtPLC = "ExtraPLC";
        public const string _TimeOut = "TimeOut";
        public const string _ProgID = "ProgramID";
        public const string _StepID = "StepID";
        public const string _MaxPres = "MaxPressure";
    }

    /// <summary>
    /// Inherits XMLtext only so the element-name constants can be used without qualification.
    /// </summary>
    internal class xmlWashProgram : XMLtext
    {
        /// <summary>
        /// Shared by every method: each save rebuilds it and each load replaces it, so an instance
        /// works with one document at a time.
        /// </summary>
        XDocument doc;

        // Skriver parameter til xmlfile
        void CreateIOXMLFile(InstallationParam programObject)
        {
            /*
             * At use LINQ to xml where using System.Xml.Linq, 
             * System.IO, Syste, System.Linq and System.Text have to be included
             */
            //create new document,objects program then program name is set
            doc =
                new XDocument(
                    new XElement(_Foamatic,
                        new XElement(_PLC,
                            new XElement(_Name),
                            new XElement(_MachineType),
                            new XElement(_ProductNo),
                            new XElement(_AreaNo),
                            new XElement(_MaxPres),
                            new XElement(_MainStation),
                            new XElement(_ExtPLC),
                            new XElement(_Inputs),
                            new XElement(_Outputs)),
                        new XElement(_Areas),
                        new XElement(_Products),
                        new XElement(_Programs),
                        new XElement(_Steps)));

            // A missing name is written as "noname" so that the Name element, which the loader
            // reads without a null check, is never empty.
            if (programObject.Name != null)
            {
                doc.Root.Element(_PLC).SetElementValue(_Name, programObject.Name);
            }
            else
            {
                doc.Root.Element(_PLC).SetElementValue(_Name, "noname");
            }

            // SetElementValue turns each value into element text, and the loader parses it back
            // with Convert, so the numeric fields must fit the types used there (bytes for the
            // type and the counts).
            doc.Root.Element(_PLC).SetElementValue(_MachineType, programObject.MachineType);
            doc.Root.Element(_PLC).SetElementValue(_ProductNo, programObject.NoOfProducts);
            doc.Root.Element(_PLC).SetElementValue(_AreaNo, programObject.AreaNo);
            doc.Root.Element(_PLC).SetElementValue(_MaxPres, programObject.MaxSatPress);
            doc.Root.Element(_PLC).SetElementValue(_ExtPLC, programObject.SlaveUnits);

            XElement element;
            // The running position is written as the port's Name, and the loader uses it as the
            // list index, so each port returns to the same slot it came from.
            int i = 0;
            foreach (IOPortItem item in programObject.InputLst)
            {
                element = new XElement(_Input);
                element.Add(new XElement(_Name, i));
                element.Add(new XElement(_Function, item.portFunction));
                element.Add(new XElement(_Index, item.portIndex));
                element.Add(new XElement(_TimeOut, item.portTimeOut));
                i++;
                doc.Root.Element(_PLC).Element(_Inputs).Add(element);
            }
            int j = 0;
            foreach (IOPortItem item in programObject.OutputLst)
            {
                element = new XElement(_Output);
                element.Add(new XElement(_Name, j));
                element.Add(new XElement(_Function, item.portFunction));
                element.Add(new XElement(_Index, item.portIndex));
                element.Add(new XElement(_TimeOut, item.portTimeOut));
                j++;
                doc.Root.Element(_PLC).Element(_Outputs).Add(element);
            }

            foreach (string str in programObject.AreaName)
            {
                element = new XElement(_Area);
                element.Add(new XElement(_Name, str));
                doc.Root.Element(_Areas).Add(element);
            }
            foreach (string str in programObject.ProductName)
            {
                element = new XElement(_Product);
                element.Add(new XElement(_Name, str));
                doc.Root.Element(_Products).Add(element);
            }

            // the waship activities
            foreach (WashActivityItem step in programObject.WashActivities)
            {
                // Each activity definition is stored under Steps with its ActivityID in StepID;
                // the steps of each program refer to it through their Index element.
                element = new XElement(_Step);
                element.Add(new XElement(_Name, step.Name));
                element.Add(new XElement(_StepID, step.ActivityID));
                element.Add(new XElement(_PressCtrlEnable, step.PressControl));
                element.Add(new XElement(_MixProdEnable, step.MixProduct));

                // The empty Activities container is added before the loop so that
                // Element(_Activities) inside the loop finds it.
                element.Add(new XElement(_Activities));
                foreach (WashActionItem action in step.Actions)
                {
                    // The action type and parameter are stored as text; on load they are parsed
                    // back as UInt16 and Int32.
                    element.Element(_Activities).
                        Add(new XElement(_Activity,
                            new XElement(_Act, System.Convert.ToString(action.ActionType)),
                            new XElement(_Func, System.Convert.ToString(action.ActionParameter))));
                }
                doc.Root.Element(_Steps).Add(element);
            }

            // wash programs
            for (int i2 = 0; i2 < programObject.WashPrograms.Count; i2++)
            {
                // The steps of a program become Step children of the Program element itself, with
                // no wrapper, and the loader reads them back with program_.Elements(_Step).
                element = new XElement(_Program);
                element.Add(new XElement(_Name, programObject.WashPrograms[i2].ProgramName));
                element.Add(new XElement(_ProgID, programObject.WashPrograms[i2].ProgramID));

                foreach (WashStepItem wStep in programObject.WashPrograms[i2].stepItems)
                {
                    XElement step = new XElement(_Step);
                    // Index holds the ActivityID of the activity definition that this step runs.
                    step.Add(new XElement(_Index, wStep.ActivityID));
                    step.Add(new XElement(_Pressure, wStep.Pressure));
                    step.Add(new XElement(_Time, wStep.Time));

                    // The Products and Areas containers are created first so the two loops below
                    // can look them up and fill them.
                    step.Add(new XElement(_Products));
                    step.Add(new XElement(_Areas));

                    foreach (int prod in wStep.Product)
                    {
                        step.Element(_Products).Add(new XElement(_Product, prod));
                    }
                    foreach (int area in wStep.Area)
                    {
                        step.Element(_Areas).Add(new XElement(_Area, area));
                    }
                    element.Add(step);
                }
                doc.Root.Element(_Programs).Add(element);
            }
        }

        /// <summary>
        /// Bruges til at skrive som det valgte program, bruges af bruggeren.
        /// </summary>
        public void SaveAsProgram(InstallationParam program, string fileName)
        {
            // Writes straight to the target file, replacing whatever is already there.
            CreateIOXMLFile(program);
            doc.Save(fileName);
        }

        public void SaveProgram(InstallationParam program, string fileName)
        {
            CreateIOXMLFile(program);

            // Writes a new file beside the old one first, so the old file is removed only once
            // the save has succeeded.
            doc.Save(fileName + ".tmp");
            // File.Move throws when the destination already exists, so the old file is deleted
            // just before the temporary file takes its name.
            if (File.Exists(fileName))
                File.Delete(fileName);
            File.Move(fileName + ".tmp", fileName);
        }

        /// <summary>
        /// Returns a filled InstallationParam, or null after showing an error box when any part of
        /// the file cannot be read, so callers must check for null.
        /// </summary>
        public InstallationParam LoadProgram(string fileName)
        {
            InstallationParam program = new InstallationParam();
            try
            {
                // DTDs are ignored and no resolver is set, so the reader fetches no external
                // resources while parsing.
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
                {
                    doc = XDocument.Load(reader);
                }
                // A missing Name element throws a NullReferenceException here, which lands in the
                // general catch and shows the generic load error.
                program.Name = doc.Root.Element(_PLC).Element(_Name).Value;

                // The stored type is accepted only if it equals a member of
                // Declarations.MachineType; the cast to short[] requires that enum to have short
                // as its underlying type.
                foreach (short type in (short[])Enum.GetValues(typeof(Declarations.MachineType)))
                {
                    if (type == Convert.ToInt16(doc.Root.Element(_PLC).Element(_MachineType).Value))
                    {
                        program.MachineType = (ushort)type;
                        break;
                    }
                }
                // Zero is treated as no match, so a stored type of 0 is rejected as well.
                if (program.MachineType == 0)
                {
                    // The format puts the arguments in the order {1}, {2} = {0}, giving
                    // "<not-valid text>, <value text> = 7" for a stored 7; the catch below shows
                    // this message.
                    throw new IndexOutOfRangeException(String.Format("{1}, {2} = {0}",
                                                          Convert.ToInt16(doc.Root.Element(_PLC).Element(_MachineType).Value).ToString(),
                                                          Lang.rm.GetString("MachineTypeNotValid"),
                                                          Lang.rm.GetString("Value")));
                }

                // The value is read again as a byte, so a type above 255 throws an
                // OverflowException and falls into the general catch.
                program.MachineType = Convert.ToByte(doc.Root.Element(_PLC).Element(_MachineType).Value);
                program.NoOfProducts = Convert.ToByte(doc.Root.Element(_PLC).Element(_ProductNo).Value);
                program.AreaNo = Convert.ToByte(doc.Root.Element(_PLC).Element(_AreaNo).Value);

                // MaxPressure may be absent from files written without it; in that case
                // MaxSatPress keeps the value set by new InstallationParam.
                if (doc.Root.Element(_PLC).Element(_MaxPres) != null)
                {
                    program.MaxSatPress = Convert.ToInt32(doc.Root.Element(_PLC).Element(_MaxPres).Value);
                }
                program.SlaveUnits = Convert.ToByte(doc.Root.Element(_PLC).Element(_ExtPLC).Value);

                //A legacy PLC can not have functions like viaWater (number 2) on Output and feel Output on Input 
                //so functions are removed when not supported by water tool. 
                VersionControl version = new VersionControl();
                String functionNotSupported = "";
                StringBuilder unSupportedFunctionName = new StringBuilder();

                // Name gives the slot in OutputLst; a slot beyond the list throws, and one of the
                // catches below turns that into a null result.
                foreach (XElement output in doc.Root.Element(_PLC).Element(_Outputs).Elements(_Output))
                {
                    int temp = Convert.ToInt32(output.Element(_Name).Value);
                    IOPortItem tPort = new IOPortItem();
                    tPort.portFunction = Convert.ToByte(output.Element(_Function).Value);
                    tPort.portIndex = Convert.ToInt16(output.Element(_Index).Value);
                    tPort.portTimeOut = Convert.ToUInt16(output.Element(_TimeOut).Value);

                    // An empty string means the firmware supports the port's function; otherwise
                    // the returned text is collected and the slot gets a fresh IOPortItem, which
                    // discards what the file held for it.
                    functionNotSupported = version.verifyOutputs(tPort);
                    if (functionNotSupported == String.Empty)
                    {
                        // A port counts as active only when it has a function, and function 0
                        // leaves it inactive.
                        if (tPort.portFunction > 0)
                        {
                            tPort.portActive = true;
                        }
                        else
                        {
                            tPort.portActive = false;
                        }
                    }
                    else
                    {
                        unSupportedFunctionName.Append(functionNotSupported);
                        tPort = new IOPortItem();
                    }
                    program.OutputLst[temp] = tPort;
                }
                foreach (XElement input in doc.Root.Element(_PLC).Element(_Inputs).Elements(_Input))
                {
                    int temp = Convert.ToInt32(input.Element(_Name).Value);
                    IOPortItem tPort = new IOPortItem();
                    tPort.portFunction = Convert.ToByte(input.Element(_Function).Value);
                    tPort.portIndex = Convert.ToInt16(input.Element(_Index).Value);
                    tPort.portTimeOut = Convert.ToUInt16(input.Element(_TimeOut).Value);

                    // Inputs get the same treatment as outputs, but they are checked by
                    // verifyInputs.
                    functionNotSupported = version.verifyInputs(tPort);
                    if (functionNotSupported == String.Empty)
                    {
                        if (tPort.portFunction > 0)
                        {
                            tPort.portActive = true;
                        }
                        else
                        {
                            tPort.portActive = false;
                        }
                    }
                    else
                    {
                        unSupportedFunctionName.Append(functionNotSupported);
                        tPort = new IOPortItem();
                    }
                    program.InputLst[temp] = tPort;
                }

                // All rejected functions from both port lists are shown in a single warning after
                // both lists have been read.
                if (unSupportedFunctionName.Length > 0)
                {
                    MessageBox.Show("Function:" + Environment.NewLine + Environment.NewLine + unSupportedFunctionName.ToString() +
                                    Environment.NewLine + "Not supported by PLC Firmware 10xxx, functions will be discarded."
                                    + Environment.NewLine + "To use functions please change PLC software version in PC tool option",
                                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                int i = 0;
                // Names are stored by position; with PlcFirmwareIdx 0 and Declarations.AreaNo 4,
                // for example, only the first four areas are read and the rest are ignored.
                foreach (XElement element in doc.Root.Element(_Areas).Elements(_Area))
                {
                    program.AreaName[i] = element.Element(_Name).Value;
                    i++;
                    if ((Properties.Settings.Default.PlcFirmwareIdx == 0) && (i == Declarations.AreaNo)) break; // Kun aktive hvis PLC arkitektur 10x
                }
                i = 0;
                // No limit is applied here, so more Product entries than ProductName can hold make
                // the load fail through the catches below.
                foreach (XElement element in doc.Root.Element(_Products).Elements(_Product))
                {
                    program.ProductName[i] = element.Element(_Name).Value;
                    i++;
                }

                foreach (XElement step in doc.Root.Element(_Steps).Elements(_Step))
                {
                    WashActivityItem tAct = new WashActivityItem();
                    tAct.Name = step.Element(_Name).Value;
                    tAct.ActivityID = Convert.ToUInt16(step.Element(_StepID).Value);
                    tAct.PressControl = Convert.ToBoolean(step.Element(_PressCtrlEnable).Value);
                    tAct.MixProduct = Convert.ToBoolean(step.Element(_MixProdEnable).Value);

                    // A separate document is used so that its root element can be found with
                    // doc2.Element.
                    XDocument doc2 = new XDocument();

                    // The Activities element is deep-copied as the root of the new document; if a
                    // step has no Activities element, the copy throws and the load fails through
                    // the general catch.
                    doc2.Add(new XElement(step.Element(_Activities)));
                    foreach (XElement action in doc2.Element(_Activities).Elements(_Activity))
                    {
                        WashActionItem tWac = new WashActionItem();
                        tWac.ActionType = Convert.ToUInt16(action.Element(_Act).Value);
                        tWac.ActionParameter = Convert.ToInt32(action.Element(_Func).Value);
                        tAct.Actions.Add(tWac);
                    }
                    program.WashActivities.Add(tAct);
                }

                i = 0;
                foreach (XElement program_ in doc.Root.Element(_Programs).Elements(_Program))//to get the no of programs
                {
                    WashProgramItem wpi = new WashProgramItem();

                    wpi.ProgramName = program_.Element(_Name).Value;
                    wpi.ProgramID = Convert.ToUInt16(program_.Element(_ProgID).Value);
                    // Steps are read in file order and appended, so the order of the steps in a
                    // program is kept.
                    foreach (XElement step in program_.Elements(_Step))
                    {
                        WashStepItem wSt = new WashStepItem();

                        wSt.ActivityID = Convert.ToInt32(step.Element(_Index).Value);
                        wSt.Pressure = Convert.ToInt32(step.Element(_Pressure).Value);
                        wSt.Time = Convert.ToInt32(step.Element(_Time).Value);

                        XDocument doc2 = new XDocument();
                        // The step already has a parent, so LINQ to XML adds a copy to doc2 and
                        // the loaded document is left unchanged.
                        doc2.Add(step);
                        int j = 0;

                        // Entries fill Product by position from 0; more entries than the array
                        // holds make the load fail.
                        foreach (XElement element in doc2.Element(_Step).Element(_Products).Elements(_Product)) //products for each step
                        {
                            wSt.Product[j] = Convert.ToInt32(element.Value);
                            j++;
                        }
                        j = 0;
                        foreach (XElement element in doc2.Element(_Step).Element(_Areas).Elements(_Area)) //areas for each step
                        {
                            wSt.Area[j] = Convert.ToInt32(element.Value);
                            j++;
                        }

                        wpi.stepItems.Add(wSt);
                    }
                    program.WashPrograms.Add(wpi);
                    i++;
                }
            }
            catch (ArgumentOutOfRangeException ee)
            {
                // Range errors, including the invalid machine type thrown above, show their own
                // message; every other failure shows the generic text, and all three paths return
                // null.
                MessageBox.Show(ee.Message, Lang.rm.GetString("File"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                program = null;
            }
            catch (IndexOutOfRangeException ee)
            {
                MessageBox.Show(ee.Message, Lang.rm.GetString("File"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                program = null;
            }
            catch (Exception)
            {
                MessageBox.Show(Lang.rm.GetString("ErrorLoadingFile"), Lang.rm.GetString("File"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                program = null;
            }
            return program;
        }
    }
}
