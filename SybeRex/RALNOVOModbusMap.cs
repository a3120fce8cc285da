/*
 * Moves recipe and configuration records between this program and a PLC over Modbus TCP. Every
 * exchange is a handshake: the PC writes a flow step into the Flow_status holding register, then
 * polls the first ten registers until ACK_status echoes that step, or reports warning 100 or error
 * 101. GetData runs prepareStartRead on worker threads, which fills PLCBlockData, PLCFileData,
 * fileMAPCollection and the config arrays from the PLC. SendData runs _prepareStartWrite, which
 * sends the same records back in a fixed command order. Outcomes reach the caller through onGet,
 * onSend, onError and onProcess, with the text in Messages and the kind in MessageCode, rather
 * than through return values. Both directions share the volatile alive flag, and clearing it stops
 * the polling.
 */
namespace SybeRex
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Diagnostics;

    using Modbus.Device;

    /// <summary>
    /// One worker thread at a time is tracked, in tCommPLC; each new read or write replaces it, and
    /// Messages and MessageCode are overwritten by whichever thread reports last.
    /// </summary>
    public class RALNOVOModbusMap
    {

        /// <summary>
        /// Text of the latest status, progress or error report. It is set just before an event is
        /// raised, so handlers read it from the sender; the EventArgs passed are always empty.
        /// </summary>
        public string Messages = string.Empty;
        /// <summary>
        /// Kind of the latest report, as a messageCode value cast to int. PopUpNoWait changes
        /// Messages but leaves this value as it was.
        /// </summary>
        public int MessageCode = (int)messageCode.none;
        /// <summary>
        /// Raised after the PLC acknowledges the end of a write, unless SuspendDoneEvent is set.
        /// </summary>
        public event EventHandler onSend;
        /// <summary>
        /// Raised after a read has finished and its connection has been closed.
        /// </summary>
        public event EventHandler onGet;
        /// <summary>
        /// When a handler is attached, PLC warnings, errors, timeouts and version mismatches are
        /// reported here and the transfer goes on. Without a handler, the same cases throw inside
        /// the worker.
        /// </summary>
        public event EventHandler onError;
        /// <summary>
        /// Progress handler, invoked on a pool thread by PopUpNoWait. A handler slower than
        /// EventTimeoutMS is left running while the worker continues.
        /// </summary>
        public event EventHandler onProcess;
        /// <summary>
        /// Gates both reading and writing of commands 4, 5 and 7. A read handles these commands
        /// only when this is already set, so after Reset the caller has to set it again to get the
        /// config back. While it is clear, a read zeroes the config arrays instead.
        /// </summary>
        public bool SetConfig4 = false;
        /// <summary>
        /// Set to keep onSend from firing after a write; errors are still reported through onError.
        /// </summary>
        public bool SuspendDoneEvent = false;

        /// <summary>
        /// Worker performing the current read or write. Cancel and SendData inspect it, and every
        /// new transfer replaces it.
        /// </summary>
        private System.Threading.Thread tCommPLC;

        /// <summary>
        /// Cross-thread run flag: set while a transfer runs, cleared on completion or by Cancel.
        /// ACKLoop throws CancelException at its next poll once it sees the flag clear, and the
        /// write loops stop taking new records.
        /// </summary>
        private volatile bool alive;

        private const int MODBUSHeaderLength = 10;

        private ushort Number_Of_Slave_Units;

        /// <summary>
        /// Filled from the last of the 106 registers read by command 7, written back to that same
        /// register by command 7, and zeroed when a read skips config.
        /// </summary>
        public ushort NumberOfSlaveUnits;

        /// <summary>
        /// When set, ExecuteInBiggerStackThread gives the work 30 s before aborting it.
        /// </summary>
        private bool TimeoutHandling;

        /// <summary>
        /// Record count announced to the PLC before each write command, indexed by command number.
        /// Command 1 gets 4, command 2 gets 20 (or 32), command 3 gets 10, commands 4, 5, 7 and 10
        /// get 1, and commands 6, 8 and 9 get 16. These counts match the read loops, for example 10
        /// blocks and 16 files.
        /// </summary>
        private ushort[] arraySizeOfCommand = new ushort[] { 0, 4, 20, 10, 1, 1, 16, 1, 16, 16, 1 };

        /// <summary>
        /// Longest wait, in seconds, for a whole read worker; 10 * 60 gives 600 s.
        /// </summary>
        private int MainTimeoutSec = 10 * 60;

        /// <summary>
        /// Socket receive timeout in milliseconds, set on each TcpClient. A Modbus reply that takes
        /// longer than 1.7 s makes that request fail.
        /// </summary>
        private int MainReceiveTimeout = 1700;

        /// <summary>
        /// How long, in milliseconds, PopUpNoWait waits for an onProcess handler before going on.
        /// </summary>
        public int EventTimeoutMS = 1200;

        private int testTimeout = 4000;

        /// <summary>
        /// Host of the PLC, passed to TcpClient on every read and every write connection.
        /// </summary>
        public string IPAddress = "127.0.0.1";

        /// <summary>
        /// 502 is the standard Modbus TCP port.
        /// </summary>
        public int Port = 502;

        /// <summary>
        /// Selects the 32-entry layout for command 2 (32 area names instead of 20). It also selects
        /// the extra PanelPresScalType register for command 10.
        /// </summary>
        public bool Cmd2File32 = true;

        public StringBuilder errorLog = new StringBuilder();

        /// <summary>
        /// When clear, a read skips file records and name groups but still handles blocks and
        /// config.
        /// </summary>
        public bool GetFiles = true;

        /// <summary>
        /// Per-file records. A read replaces this list with a new one at its end, and a write sends
        /// it record by record.
        /// </summary>
        public List<ArrayFileMAP> PLCFileData = new List<ArrayFileMAP>();

        /// <summary>
        /// When clear, block records are not read and PLCBlockData keeps its previous content.
        /// </summary>
        public bool GetAllBlocks = true;

        /// <summary>
        /// Block records for command 3. A read builds a new list and assigns it only after every
        /// block is read.
        /// </summary>
        public List<ArrayBlockMAP> PLCBlockData = new List<ArrayBlockMAP>();

        // data line for MASTER config 4 file
        private ushort[] Output_Index_Config = new ushort[45];

        /// <summary>
        /// Command 4 data: 45 registers at ADDR_400266. When SetConfig4 is set, SendData throws
        /// unless its length equals that of Output_Index_Config.
        /// </summary>
        public ushort[] OutputIndexConfig = new ushort[45];

        // data line for Input Config 4 file
        private ushort[] Input_Index_Config = new ushort[60];

        /// <summary>
        /// The private arrays here only fix the expected lengths: SendData compares the public
        /// arrays with them, and DoWrite sizes its buffers from them.
        /// </summary>
        private ushort[] Input_Index_Pause_Timeout = new ushort[60];

        /// <summary>
        /// Command 5 data, read and written as 120 registers at ADDR_400311: these 60 first, then
        /// the 60 of InputIndexPauseTimeout.
        /// </summary>
        public ushort[] InputIndexConfig = new ushort[60];

        public ushort[] InputIndexPauseTimeout = new ushort[60];

        // data line for Config 7 file

        private ushort[] Input_Config = new ushort[60];

        private ushort[] Output_Config = new ushort[45];

        /// <summary>
        /// Command 7 data: registers 0–59 of the 106-register block at ADDR_400431. SendData
        /// requires exactly 60 entries (15 * 4).
        /// </summary>
        public ushort[] InputConfig = new ushort[60];

        /// <summary>
        /// Registers 60–104 of that same block. SendData requires exactly 45 entries (15 * 3).
        /// </summary>
        public ushort[] OutputConfig = new ushort[45];

        /// <summary>
        /// Static, so it switches console logging on or off for every instance at once.
        /// </summary>
        public static bool DebugLog = false;

        /// <summary>
        /// Groups of name records for commands 1, 2 and 10. A read refills this only when it is not
        /// null, so the caller has to supply the list. A write sends each group after the blocks.
        /// </summary>
        public List<FileMAPCollection> fileMAPCollection;

        /// <summary>
        /// Start time for ShowRunningTime. Only SendData resets it; otherwise it holds the
        /// construction time.
        /// </summary>
        private DateTime runningTime = DateTime.Now;

        /// <summary>
        /// When set, a PLC acknowledge timeout (code 102) is reported or thrown, and exceeding
        /// MainTimeoutSec aborts the read worker. When clear, code 102 is ignored and the main
        /// timeout is only logged.
        /// </summary>
        public bool useTimeout = true;
        /// <summary>
        /// When clear, SendData performs the whole write on the calling thread and returns only
        /// when it ends.
        /// </summary>
        public bool RunInBackground = true;

        /// <summary>
        /// Starts with alive clear, so no poll can run until a read or write sets it.
        /// </summary>
        public RALNOVOModbusMap()
        {
            alive = false;
        }

        /// <summary>
        /// Clears the read results and the SetConfig4 gate, and drops fileMAPCollection. The config
        /// arrays and NumberOfSlaveUnits keep their values. Always returns false.
        /// </summary>
        public bool Reset()
        {
            PLCBlockData.Clear();
            PLCFileData.Clear();
            SetConfig4 = false;
            fileMAPCollection = null;
            return false;
        }

        /// <summary>
        /// Starts a read and returns false at once; the outcome arrives through onGet or onError.
        /// alive is cleared here and set again by prepareStartRead on the new thread.
        /// </summary>
        public bool GetData()
        {
            alive = false;
            ExecuteInBiggerStackThread(prepareStartRead, null);
            return false;
        }

        /// <summary>
        /// Stops the worker held in tCommPLC. Interrupt breaks any sleep, wait or join in it with
        /// ThreadInterruptedException. The call then waits up to timeout milliseconds and aborts
        /// the worker if it is still running. alive is cleared only after that join or abort.
        /// Returns true when a worker was running, false otherwise. The helper threads started by
        /// ExecuteInBiggerStackThread are not touched.
        /// </summary>
        public bool Cancel(int timeout)
        {
            // Any worker that is still running counts, also one that is sleeping or waiting.
            if ((tCommPLC != null) && tCommPLC.IsAlive)
            {
                tCommPLC.Interrupt();
                if (!tCommPLC.Join(timeout))
                {
                    tCommPLC.Abort();
                }
                alive = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports a fixed "OK" with code 0; details of the last failure are found in Messages and
        /// MessageCode.
        /// </summary>
        public string getLastError(out int errorcode)
        {
            errorcode = 0;
            return "OK";
        }

        /// <summary>
        /// Reads one block record after doCommandRead has made the PLC ready. The name and BlockID
        /// come from the first 100 registers. For command 3, the 65 registers at ADDR_400201 hold
        /// the options word at index 0, the step array from index 1 and the parameter array from
        /// index 33. SetBlocks3 marks the record so that _prepareStartWrite sends it back.
        /// </summary>
        ArrayBlockMAP RawBlockRead(ModbusIpMaster master, byte nodeID, ushort cmd)
        {
            ArrayBlockMAP ab = new ArrayBlockMAP();
            ushort[] registers = master.ReadHoldingRegisters(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), 100);
            master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_100.getUshortValue(), 100);
            ab.BlockName = ArrayToString(registers, mapID.string_start.getNumberValue(), Constants.FILENAMEMAXLEN);
            ab.BlockID = registers[mapID.file_ID.getNumberValue()];

            if (cmd == 3)
            {
                ushort[] registers2 = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400201.getUshortValue(), 65);
                ab.BlockOptions = registers2[0];
                Array.Copy(registers2, 1, ab.BlockStepArray, 0, ab.BlockStepArray.Length);
                Array.Copy(registers2, 1 + 32, ab.BlockParameterArray, 0, ab.BlockParameterArray.Length);
                ab.SetBlocks3 = true;
            }
            return ab;
        }

        /// <summary>
        /// Collects one record after a command handshake. The name always comes from the first 100
        /// registers, and the rest depends on cmd. Commands 6, 8, 9 and 10 fill the returned
        /// record. Commands 4, 5 and 7 write straight into this class's config arrays, so callers
        /// discard the return for them. Commands 1, 2 and 3 read the name only.
        /// </summary>
        ArrayFileMAP RawRead(ModbusIpMaster master, byte nodeID, ushort cmd)
        {
            ArrayFileMAP afm = new ArrayFileMAP();
            ushort[] registers = master.ReadHoldingRegisters(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), 100);
            master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_100.getUshortValue(), 100);
            afm.FileName = ArrayToString(registers, mapID.string_start.getNumberValue(), Constants.FILENAMEMAXLEN);

            switch (cmd)
            {
                // The machine type comes from ADDR_400857. With the 32-entry layout, the scaling
                // type is also read from ADDR_400858 in a second request.
                case 10:

                    if (!Cmd2File32)
                    {
                        ushort[] registers2 = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400857.getUshortValue(), 1);
                        afm.MachineType = registers2[0];
                    }
                    else
                    {
                        ushort[] registers2a = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400857.getUshortValue(), 1);
                        ushort[] registers2b = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400858.getUshortValue(), 1);
                        afm.MachineType = registers2a[0];
                        afm.PanelPresScalType = registers2b[0];
                    }
                    break;

                // One 64-register read split in halves: registers 0–31 go to BlockArray and 32–63
                // to BlockDynParProduct2Array. Copy lengths come from the target arrays.
                case 6:
                    ushort[] registers3 = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400537.getUshortValue(), 64);
                    Array.Copy(registers3, 0, afm.BlockArray, 0, afm.BlockArray.Length);
                    Array.Copy(registers3, 32, afm.BlockDynParProduct2Array, 0, afm.BlockDynParProduct2Array.Length);
                    break;

                // Two 64-register reads, each split at offset 32. ADDR_400601 gives pressure and
                // seconds; ADDR_400665 gives product 1 and area 1.
                case 8:
                    ushort[] registers4 = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400601.getUshortValue(), 64);
                    ushort[] registers5 = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400665.getUshortValue(), 64);

                    Array.Copy(registers4, 0, afm.BlockDynParPressureArray, 0, afm.BlockDynParPressureArray.Length);
                    Array.Copy(registers4, 32, afm.BlockDynParSecondsArray, 0, afm.BlockDynParSecondsArray.Length);
                    Array.Copy(registers5, 0, afm.BlockDynParProduct1Array, 0, afm.BlockDynParProduct1Array.Length);
                    Array.Copy(registers5, 32, afm.BlockDynParArea1, 0, afm.BlockDynParArea1.Length);
                    break;

                // Areas 2–5 come the same way from ADDR_400729 and ADDR_400793, and SetCommand6 is
                // marked on the record.
                case 9:
                    ushort[] registers6 = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400729.getUshortValue(), 64);
                    ushort[] registers7 = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400793.getUshortValue(), 64);
                    Array.Copy(registers6, 0, afm.BlockDynParArea2, 0, afm.BlockDynParArea2.Length);
                    Array.Copy(registers6, 32, afm.BlockDynParArea3, 0, afm.BlockDynParArea3.Length);
                    Array.Copy(registers7, 0, afm.BlockDynParArea4, 0, afm.BlockDynParArea4.Length);
                    Array.Copy(registers7, 32, afm.BlockDynParArea5, 0, afm.BlockDynParArea5.Length);
                    afm.SetCommand6 = true;
                    break;

                // 45 registers go straight into OutputIndexConfig; the record itself gets only the
                // name.
                case 4:
                    Array.Copy(master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400266.getUshortValue(), 45), 0, OutputIndexConfig, 0, OutputIndexConfig.Length);
                    Console.WriteLine("CMD= {0}, data={1}", cmd, OutputIndexConfig[0]);
                    break;

                // 120 registers: the first 60 go to InputIndexConfig, the next 60 to
                // InputIndexPauseTimeout.
                case 5:
                    ushort[] registers9 = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400311.getUshortValue(), 60 + 60);
                    Array.Copy(registers9, 0, InputIndexConfig, 0, InputIndexConfig.Length);
                    Array.Copy(registers9, InputIndexConfig.Length, InputIndexPauseTimeout, 0, InputIndexPauseTimeout.Length);
                    Console.WriteLine("CMD= {0}, data={1}, {2}", cmd, InputIndexConfig[0], InputIndexPauseTimeout[0]);
                    break;

                // 106 registers: 0–59 go to InputConfig, 60–104 to OutputConfig, and 105 holds the
                // slave unit count, stored both on the record and on NumberOfSlaveUnits.
                // SetConfig4 stays set so the next write sends this config.
                case 7:
                    ushort[] registers8 = master.ReadHoldingRegisters(nodeID, ModBusADDR.ADDR_400431.getUshortValue(), 60 + 45 + 1);
                    ushort registers8_last = registers8[registers8.Length - 1];
                    afm.NumberOfSlaveUnits = registers8_last;
                    NumberOfSlaveUnits = registers8_last;
                    Array.Copy(registers8, 0, InputConfig, 0, InputConfig.Length);
                    Array.Copy(registers8, 60, OutputConfig, 0, OutputConfig.Length);
                    Console.WriteLine("CMD= {0}, data={1}, {2}", cmd, InputConfig[0], OutputConfig[0]);
                    SetConfig4 = true;
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
            WriteLog(Environment.NewLine);
            return afm;
        }

        /// <summary>
        /// Two-stage handshake for one read command. It writes the command number and waits,
        /// bounded only by ACKLoop's one-hour default, for PCReadCommand. It then reads the PLC's
        /// own timeout from PCL_Timeout and waits at most that many milliseconds for PCReadData;
        /// for example, PCL_Timeout 500 gives the data stage a 500 ms deadline. fileID appears only
        /// in the progress text, so the caller must already have written it to file_ID. Returns the
        /// timeout used.
        /// </summary>
        private ushort doCommandRead(ModbusIpMaster master, byte nodeID, ushort fileID, ushort currentCommand)
        {
            master.WriteMultipleRegisters(nodeID, mapID.cmd.getUshortValue(), new ushort[] { currentCommand });
            PopUpNoWait(string.Format("Try command {0} on ID {1}. {2}", currentCommand, fileID, DateTime.Now));
            ushort plcTimeout = 100;
            ushort ackValue = ACKLoop(master, nodeID, PCReadFlowStatus.PCReadCommand.getUshortValue());
            ackValue = ACKCheckError("doCommandRead.timeout", master, nodeID, ackValue, PCReadFlowStatus.PCReadCommand.getUshortValue());
            plcTimeout = master.ReadHoldingRegisters(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), 10)[mapID.PCL_Timeout.getNumberValue()];
            WriteLog(string.Format("Timeout read from PLC: {0} ms", plcTimeout) + Environment.NewLine);
            ackValue = ACKLoop(master, nodeID, PCReadFlowStatus.PCReadData.getUshortValue(), plcTimeout);
            ackValue = ACKCheckError("doCommandRead.ready", master, nodeID, ackValue, PCReadFlowStatus.PCReadData.getUshortValue());
            return plcTimeout;
        }

        /// <summary>
        /// Selects fileID on the PLC, then runs each listed command and merges its data into a new
        /// record. Commands 1, 2 and 10 always run. Commands 6, 8 and 9 run only when
        /// currentSetting.SetCommand6 is set; a null currentSetting is replaced by new
        /// ArrayFileMAP(fileID, true). Every raw read is also appended to the PLCFileData
        /// parameter, which shadows the field.
        /// </summary>
        private ArrayFileMAP getOneFile(ModbusIpMaster master, byte nodeID, ushort fileID, ArrayFileMAP currentSetting, List<ArrayFileMAP> PLCFileData, ushort[] commands)
        {
            if (currentSetting == null)
            {
                currentSetting = new ArrayFileMAP(fileID, true);
            }
            master.WriteMultipleRegisters(nodeID, mapID.file_ID.getUshortValue(), new ushort[] { fileID });
            ArrayFileMAP newSetting = new ArrayFileMAP();

            foreach (var currentCommand in commands)
            {
                ArrayFileMAP rawRead = null;
                // Copied on every pass, so the returned record keeps SetCommand6 even when no
                // command ran.
                newSetting.SetCommand6 = currentSetting.SetCommand6;
                switch (currentCommand)
                {
                    case 1:
                    case 2:
                    case 10:
                        doCommandRead(master, nodeID, fileID, currentCommand);
                        rawRead = RawRead(master, nodeID, currentCommand);
                        Console.WriteLine("CMD={0}, name={1}, type={2}", currentCommand, rawRead.FileName, rawRead.MachineType);
                        break;

                    case 6:
                        if (currentSetting.SetCommand6)
                        {
                            doCommandRead(master, nodeID, fileID, currentCommand);
                            rawRead = RawRead(master, nodeID, currentCommand);
                            Console.WriteLine("CMD={0}, name={1}", currentCommand, rawRead.FileName);

                            newSetting.NumberOfSlaveUnits = rawRead.NumberOfSlaveUnits;
                            Array.Copy(rawRead.BlockArray, newSetting.BlockArray, rawRead.BlockArray.Length);
                            Array.Copy(rawRead.BlockDynParProduct2Array, newSetting.BlockDynParProduct2Array, rawRead.BlockDynParProduct2Array.Length);
                        }
                        break;

                    case 8:
                        if (currentSetting.SetCommand6)
                        {
                            doCommandRead(master, nodeID, fileID, currentCommand);
                            rawRead = RawRead(master, nodeID, currentCommand);
                            Console.WriteLine("CMD={0}, name={1}", currentCommand, rawRead.FileName);

                            Array.Copy(rawRead.BlockDynParPressureArray, newSetting.BlockDynParPressureArray, rawRead.BlockDynParPressureArray.Length);
                            Array.Copy(rawRead.BlockDynParSecondsArray, newSetting.BlockDynParSecondsArray, rawRead.BlockDynParSecondsArray.Length);
                            Array.Copy(rawRead.BlockDynParProduct1Array, newSetting.BlockDynParProduct1Array, rawRead.BlockDynParProduct1Array.Length);
                            Array.Copy(rawRead.BlockDynParArea1, newSetting.BlockDynParArea1, rawRead.BlockDynParArea1.Length);
                        }
                        break;

                    case 9:
                        if (currentSetting.SetCommand6)
                        {
                            doCommandRead(master, nodeID, fileID, currentCommand);
                            rawRead = RawRead(master, nodeID, currentCommand);
                            Console.WriteLine("CMD={0}, name={1}", currentCommand, rawRead.FileName);

                            Array.Copy(rawRead.BlockDynParArea2, newSetting.BlockDynParArea2, rawRead.BlockDynParArea2.Length);
                            Array.Copy(rawRead.BlockDynParArea3, newSetting.BlockDynParArea3, rawRead.BlockDynParArea3.Length);
                            Array.Copy(rawRead.BlockDynParArea4, newSetting.BlockDynParArea4, rawRead.BlockDynParArea4.Length);
                            Array.Copy(rawRead.BlockDynParArea5, newSetting.BlockDynParArea5, rawRead.BlockDynParArea5.Length);
                        }
                        break;

                    default:
                        break;
                }
                // ID, name and machine type are taken from each read that ran, so with several
                // commands the last one wins. When no command ran, newSetting keeps the FileID and
                // name its parameterless constructor gave it.
                if (rawRead != null)
                {
                    newSetting.FileID = rawRead.FileID = fileID;
                    newSetting.FileName = rawRead.FileName;
                    newSetting.MachineType = rawRead.MachineType;
                    if (Cmd2File32)
                    {
                        newSetting.PanelPresScalType = rawRead.PanelPresScalType;
                    }
                    PLCFileData.Add(rawRead);
                }
            }
            return newSetting;
        }

        /// <summary>
        /// SingleOrDefault throws InvalidOperationException if two groups share a command. Inside
        /// the read worker, its catch turns that into a TimeoutException.
        /// </summary>
        private bool checkCollection(List<FileMAPCollection> fcs, ArrayFileMAP af, ushort command)
        {
            bool result = false;
            if (fcs != null)
            {
                // Each command has at most one group; if no group matches, the read is dropped and
                // false is returned.
                var query = fcs.Where(x => (x.command == command)).SingleOrDefault();
                if (query != null)
                {
                    query.FileMAPs.Add(af);
                    result = true;
                }
            }
            return result;
        }


        /// <summary>
        /// Body of a read, run by ExecuteInBiggerStackThread. It clears the data arrays and names
        /// of any existing file records, then starts tCommPLC for the Modbus exchange. It then
        /// waits for that worker for up to MainTimeoutSec.
        /// </summary>
        private void prepareStartRead(Helper h)
        {
            // Set before the worker starts, so its first ACKLoop poll is not taken for a cancel.
            alive = true;
            if (PLCFileData != null)
            {
                // Existing records keep their FileID and flags, so the read refreshes the same
                // files; only their data arrays and names are cleared.
                foreach (ArrayFileMAP afm in PLCFileData)
                {
                    afm.BlockArray.Fill<ushort>(0);
                    afm.BlockDynParArea1.Fill<ushort>(0);
                    afm.BlockDynParArea2.Fill<ushort>(0);
                    afm.BlockDynParArea3.Fill<ushort>(0);
                    afm.BlockDynParArea4.Fill<ushort>(0);
                    afm.BlockDynParArea5.Fill<ushort>(0);
                    afm.BlockDynParPressureArray.Fill<ushort>(0);
                    afm.BlockDynParProduct1Array.Fill<ushort>(0);
                    afm.BlockDynParProduct2Array.Fill<ushort>(0);
                    afm.BlockDynParSecondsArray.Fill<ushort>(0);
                    afm.FileName = "";
                }
            }
            else
            {
                PLCFileData = new List<ArrayFileMAP>();
            }
            // The exchange runs on this thread so that Cancel can interrupt, join and abort it
            // through tCommPLC.
            tCommPLC = new System.Threading.Thread(delegate()
            {
                try
                {
                    WriteLog(string.Format("prepareStartRead, start: {0}, {1}", DateTime.Now, DateTime.Now.Millisecond, Thread.CurrentThread.Name) + Environment.NewLine);
                    PopUpNoWait(string.Format("Time: {0}", DateTime.Now));
                    // One connection per read, closed by the using block before onGet is raised.
                    using (TcpClient client = new TcpClient(IPAddress, Port))
                    {
                        client.ReceiveTimeout = MainReceiveTimeout;
                        // Every request goes to Modbus unit ID 1.
                        byte nodeID = 1;

                        try
                        {
                            ModbusIpMaster master = ModbusIpMaster.CreateIp(client);
                            PopUpNoWait(string.Format("Connect to PLC on: {0} ", IPAddress));

                            // The first 10 registers form the handshake area that every wait
                            // polls. A nonzero Flow_status means the previous exchange was left
                            // unfinished; this is only logged.
                            ushort[] registers = master.ReadHoldingRegisters(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), 10);
                            if (registers[mapID.Flow_status.getUshortValue()] != 0)
                            {
                                WriteLog(string.Format("{0}: last operation is not finished with success.", DateTime.Now) + Environment.NewLine);
                            }

                            PopUpNoWait(string.Format("Current PLC software version: {0}", registers[mapID.Software_version.getNumberValue()]));
                            // Accepted versions satisfy Min <= version < Max. Outside that range,
                            // the worker throws when no onError handler is attached. With a
                            // handler, it reports WrongPLCSWVersion and carries on.
                            if ((registers[mapID.Software_version.getNumberValue()] >= Constants.PLCSWVersionMin) && (registers[mapID.Software_version.getNumberValue()] < Constants.PLCSWVersionMax))
                            {
                                WriteLog(string.Format("Accept PLC Software version: {0}", registers[mapID.Software_version.getNumberValue()]) + Environment.NewLine);
                            }
                            else
                            {
                                Messages = string.Format("PLC running software version: {0}, req version is: {1} - {2}", registers[mapID.Software_version.getNumberValue()], Constants.PLCSWVersionMin, Constants.PLCSWVersionMax);
                                MessageCode = (int)messageCode.WrongPLCSWVersion;
                                if (onError != null)
                                {
                                    onError(this, new EventArgs());
                                }
                                else
                                {
                                    throw new ArgumentOutOfRangeException(Messages);
                                }
                            }
                            ushort rc = 0;
                            master.WriteMultipleRegisters(nodeID, mapID.Flow_status.getUshortValue(), new ushort[] { PCWriteFlowStatus.PCFinishedAllOK.getUshortValue() });
                            // No deadline is passed, so ACKLoop waits up to one hour.
                            rc = ACKLoop(master, nodeID, PCReadFlowStatus.PCReadyToRead.getUshortValue());
                            rc = ACKCheckError("PrepareStartRead.section", master, nodeID, rc, PCReadFlowStatus.PCReadyToRead.getUshortValue());
                            DumpVar(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), registers);
                            // Asks the PLC for the array size of each command 1–10 in turn. The
                            // sizes are only printed. After the loop, registers holds the answer
                            // for command 10, which the next two lines read.
                            for (ushort cmd = 1; cmd <= 10; cmd++)
                            {
                                rc = ACKLoop(master, nodeID, PCReadFlowStatus.PCReadyToRead.getUshortValue());
                                master.WriteMultipleRegisters(nodeID, mapID.cmd.getUshortValue(), new ushort[] { cmd });
                                rc = ACKLoop(master, nodeID, PCReadFlowStatus.PCReadArraySize.getUshortValue());
                                registers = master.ReadHoldingRegisters(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), 10);
                                ushort indexSize = registers[mapID.PLC_data_array_size_file.getNumberValue()];
                                Console.WriteLine("IndexSize for command={0}, id={1}", cmd, indexSize);
                            }
                            ushort numberOfFiles = registers[mapID.PLC_data_array_size_file.getNumberValue()];
                            ushort numberOfBlocks = registers[mapID.PLC_data_array_size_block.getNumberValue()];
                            // fake value of 16 and 10
                            numberOfFiles = 16;
                            numberOfBlocks = 10;
                            rc = ACKLoop(master, nodeID, PCReadFlowStatus.PCReadyToRead.getUshortValue());
                            {
                                if ((numberOfBlocks > 0) && GetAllBlocks)
                                {
                                    // Blocks are collected into a new list that is assigned only
                                    // at the end, so a failure partway through leaves PLCBlockData
                                    // as it was.
                                    List<ArrayBlockMAP> blockParserTemp = new List<ArrayBlockMAP>(numberOfBlocks);
                                    for (ushort i = 1; i <= numberOfBlocks; i++)
                                    {
                                        // Block IDs run from 1 to numberOfBlocks. Each ID is
                                        // written to file_ID before doCommandRead, which itself
                                        // writes only the command.
                                        master.WriteMultipleRegisters(nodeID, mapID.file_ID.getUshortValue(), new ushort[] { i });
                                        ushort command = 3;
                                        doCommandRead(master, nodeID, i, command);
                                        ArrayBlockMAP newSetting = RawBlockRead(master, nodeID, command);
                                        Console.WriteLine("CMD={0}, id={1}, name={2}", command, newSetting.BlockID, newSetting.BlockName);
                                        blockParserTemp.Add(newSetting);
                                    }
                                    PLCBlockData = blockParserTemp;
                                }
                                if (GetFiles)
                                {
                                    // parserTemp reuses the existing file records when there are
                                    // any, so their IDs and SetCommand6 flags decide what is read.
                                    // Otherwise it creates records with IDs 1..numberOfFiles, that
                                    // is 1..16 here.
                                    List<ArrayFileMAP> parserTemp = new List<ArrayFileMAP>(numberOfFiles);
                                    if (PLCFileData.Count > 0)
                                    {
                                        foreach (var item in PLCFileData)
                                        {
                                            parserTemp.Add(item);
                                        }
                                    }
                                    else
                                    {
                                        for (ushort fileID = 0; fileID < numberOfFiles; fileID++)
                                        {
                                            ArrayFileMAP af = new ArrayFileMAP((ushort)(fileID + 1), true);
                                            parserTemp.Add(af);
                                        }
                                    }
                                    if (numberOfFiles > 0)
                                    {
                                        for (int fileIndex = 0; fileIndex < parserTemp.Count; fileIndex++)
                                        {
                                            // getOneFile adds each raw read to PLCFileData while
                                            // parserTemp is being built; the end of this branch
                                            // then replaces PLCFileData with parserTemp.
                                            parserTemp[fileIndex] = getOneFile(master, nodeID, parserTemp[fileIndex].FileID, parserTemp[fileIndex], PLCFileData, new ushort[] { 6, 8, 9 });
                                        }

                                        if (fileMAPCollection != null)
                                        {
                                            // A reused collection is emptied first, so each
                                            // command has one group, as checkCollection needs.
                                            fileMAPCollection.Clear();
                                            fileMAPCollection.Add(new FileMAPCollection(1));
                                            fileMAPCollection.Add(new FileMAPCollection(2));
                                            fileMAPCollection.Add(new FileMAPCollection(10));
                                        }


                                        // Name groups: four product names (command 1), 32 or 20
                                        // area names (command 2) and one machine record (command
                                        // 10). Each is read into a fresh record and filed under
                                        // its command. When fileMAPCollection is null, these reads
                                        // still run but the results are kept nowhere: their raw
                                        // copies go into the previous PLCFileData list, which the
                                        // assignment after these loops replaces.
                                        for (ushort index = 1; index <= 4; index++)
                                        {
                                            ArrayFileMAP af = new ArrayFileMAP();
                                            af.FileID = index;
                                            af = getOneFile(master, nodeID, af.FileID, af, PLCFileData, new ushort[] { 1 });
                                            checkCollection(fileMAPCollection, af, 1);
                                        }
                                        for (ushort index = 1; index <= (Cmd2File32 ? 32 : 20); index++)
                                        {
                                            ArrayFileMAP af = new ArrayFileMAP();
                                            af.FileID = index;
                                            af = getOneFile(master, nodeID, af.FileID, af, PLCFileData, new ushort[] { 2 });
                                            checkCollection(fileMAPCollection, af, 2);
                                        }
                                        for (ushort index = 1; index <= 1; index++)
                                        {
                                            ArrayFileMAP af = new ArrayFileMAP();
                                            af.FileID = index;
                                            af = getOneFile(master, nodeID, af.FileID, af, PLCFileData, new ushort[] { 10 });
                                            checkCollection(fileMAPCollection, af, 10);
                                        }
                                        PLCFileData = parserTemp;
                                    }
                                }
                                // Only command 4 is listed; its branch reads commands 5 and 7 as
                                // well.
                                ushort[] sendArray = new ushort[] { 4 };
                                foreach (var command in sendArray)
                                {
                                    if (command == 4)
                                    {
                                        if (SetConfig4)
                                        {
                                            // Config uses record ID 1. Each RawRead call here puts
                                            // its data straight into the config arrays.
                                            ushort configIndex = 1;
                                            master.WriteMultipleRegisters(nodeID, mapID.file_ID.getUshortValue(), new ushort[] { configIndex });
                                            doCommandRead(master, nodeID, configIndex, command);
                                            RawRead(master, nodeID, command);
                                            doCommandRead(master, nodeID, configIndex, 5);
                                            RawRead(master, nodeID, 5);
                                            doCommandRead(master, nodeID, configIndex, 7);
                                            RawRead(master, nodeID, 7);
                                        }
                                        else
                                        {
                                            // Without SetConfig4, the config fields are zeroed so
                                            // they do not keep values from an earlier read.
                                            OutputIndexConfig.Fill<ushort>(0);
                                            InputIndexConfig.Fill<ushort>(0);
                                            InputIndexPauseTimeout.Fill<ushort>(0);
                                            InputConfig.Fill<ushort>(0);
                                            OutputConfig.Fill<ushort>(0);
                                            NumberOfSlaveUnits = 0;
                                            PopUpNoWait(string.Format("Info: no reading of command : {0}", command));
                                        }
                                    }
                                }
                            }
                            // Final handshake: wait for PCReadDone, then write two zero registers
                            // starting at Flow_status, which clears that register and the one
                            // after it.
                            rc = ACKLoop(master, nodeID, PCReadFlowStatus.PCReadDone.getUshortValue());
                            rc = ACKCheckError("DataRead", master, nodeID, rc, PCReadFlowStatus.PCReadDone.getUshortValue());
                            master.WriteMultipleRegisters(nodeID, mapID.Flow_status.getUshortValue(), new ushort[2]);
                        }
                        catch (TargetParameterCountException ex)
                        {
                            throw new Exception(ex.Message, ex);
                        }
                        catch (InvalidOperationException ex)
                        {
                            throw new TimeoutException("Error timeout: " + ex.Message, ex);
                        }
                    }
                    // Raised only when the whole exchange ran without an exception reaching this
                    // level.
                    if (onGet != null)
                    {
                        Messages = "All flow step is recived from PLC";
                        MessageCode = (int)messageCode.GetInfo;
                        onGet(this, new EventArgs());
                    }
                }
                catch (ThreadInterruptedException interruptException)
                {
                    WriteLog(string.Format("END.time: {0}, {1}", DateTime.Now, interruptException.ToString()) + Environment.NewLine);
                    if (onError != null)
                    {
                        Messages = interruptException.Message;
                        MessageCode = (int)messageCode.CancelException;
                        onError(this, new EventArgs());
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(string.Format("END.time: {0}, {1}", DateTime.Now, ex.ToString()) + Environment.NewLine);
                    if (onError != null)
                    {
                        Messages = ex.Message;
                        MessageCode = (int)messageCode.Exception;
                        onError(this, new EventArgs());
                    }
                }
                // Reached both on success and after any reported failure, so alive is clear once
                // the worker ends.
                alive = false;
                WriteLog(string.Format("prepareStartRead, End: {0}, {1}", DateTime.Now, DateTime.Now.Millisecond, Thread.CurrentThread.Name) + Environment.NewLine);
            });
            tCommPLC.Name = "prepareStartRead";
            // Background, so a running transfer does not keep the process alive.
            tCommPLC.IsBackground = true;
            tCommPLC.Start();
            // The calling thread is blocked for up to MainTimeoutSec (600 s by default). The
            // timeout is reported through onError and the worker aborted only when useTimeout is
            // set; otherwise the worker keeps running and only a log line is written.
            if (!tCommPLC.Join(TimeSpan.FromSeconds(MainTimeoutSec)))
            {
                if (useTimeout)
                {
                    if (onError != null)
                    {
                        Messages = string.Format("Timeout, more than {0} sec.", MainTimeoutSec);
                        MessageCode = (int)messageCode.Timeout;
                        onError(this, new EventArgs());
                    }
                    tCommPLC.Abort();
                    return;
                }
                WriteLog(string.Format("Main timeout is reach: {0} sec.", MainTimeoutSec) + Environment.NewLine);
            }
        }

        /// <summary>
        /// Reports progress without letting a slow UI stall the PLC exchange. The handler runs
        /// through delegate BeginInvoke on a pool thread and gets EventTimeoutMS (1200 ms by
        /// default) to finish. Messages is set before the call, so the handler reads msg from it,
        /// unless a later report has overwritten it by then. Without a handler, msg goes only to
        /// the log.
        /// </summary>
        private void PopUpNoWait(string msg)
        {
            if (onProcess != null)
            {
                Messages = msg;
                Action operationPopQueue = delegate
                {
                    onProcess(this, new EventArgs());
                };

                {
                    var waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
                    AsyncCallback callback = delegate(IAsyncResult ar)
                    {
                        waitHandle.Set();
                    };
                    operationPopQueue.BeginInvoke(callback, null);
                    if (!waitHandle.WaitOne(EventTimeoutMS))
                    {
                        // go on without ui; the handle stays open, as the callback still sets it
                        WriteLog(string.Format("PopUpNoWait.onProcess.Timeout: {0}, {1}. o wait n UI", msg, EventTimeoutMS) + Environment.NewLine);
                    }
                    else
                    {
                        waitHandle.Close();
                    }
                }
            }
            else
            {
                WriteLog(string.Format("PopUpNoWait#, {0}", msg) + Environment.NewLine);
            }
        }

        /// <summary>
        /// Checks array lengths, then writes PLCBlockData, fileMAPCollection, PLCFileData and, with
        /// SetConfig4, the config arrays to the PLC. The length checks throw on the caller's thread
        /// before any connection is made. Always returns false; completion is signalled by onSend
        /// or onError.
        /// </summary>
        public bool SendData()
        {
            alive = false;
            // Starts the clock that ShowRunningTime reports.
            runningTime = DateTime.Now;

            foreach (ArrayBlockMAP am in PLCBlockData)
            {
                am.CheckArrayLength();
            }

            foreach (ArrayFileMAP am in PLCFileData)
            {
                am.CheckArrayLength();
            }
            // These checks run only when config will be sent, matching the gate in
            // _prepareStartWrite.
            if (SetConfig4)
            {
                if (Input_Index_Config.Length != InputIndexConfig.Length)
                {
                    throw new ArgumentOutOfRangeException(string.Format("InputIndexConfig.Length not eq to: {0}", Input_Index_Config.Length));
                }
                if (Input_Index_Pause_Timeout.Length != InputIndexPauseTimeout.Length)
                {
                    throw new ArgumentOutOfRangeException(string.Format("InputIndexConfigSlave.Length not eq to: {0}", Input_Index_Pause_Timeout.Length));
                }
                if (Output_Index_Config.Length != OutputIndexConfig.Length)
                {
                    throw new ArgumentOutOfRangeException(string.Format("OutputIndexConfigMaster.Length not eq to: {0}", Output_Index_Config.Length));
                }
                if (InputConfig.Length != (15 * 4))
                {
                    throw new ArgumentOutOfRangeException("Input_Config length not qe 60");
                }
                if (OutputConfig.Length != (15 * 3))
                {
                    throw new ArgumentOutOfRangeException("Input_Config length not qe 45");
                }
            }

            if (RunInBackground)
            {
                // The timeout allows 60 s plus 60 s per file; CallWithTimeout takes milliseconds.
                int writeTimeoutSec = (60 + 60 * (PLCFileData.Count));
                // A new write starts only when there is no worker yet or the previous one has
                // stopped. While a read or write is still running, this call starts nothing and
                // only logs.
                if ((tCommPLC != null))
                {
                    if ((tCommPLC.ThreadState & System.Threading.ThreadState.Stopped) == System.Threading.ThreadState.Stopped)
                    {
                        // For example, 16 files give 60 + 960 = 1020 s, passed as 1,020,000 ms.
                        // CallWithTimeout waits only for prepareStartWrite, which returns once it
                        // has started the worker, so this limit bounds the start rather than the
                        // transfer.
                        CallWithTimeout(prepareStartWrite, writeTimeoutSec * 1000);
                    }
                }
                else
                {
                    CallWithTimeout(prepareStartWrite, writeTimeoutSec * 1000);
                }
                WriteLog(string.Format("Now start thread: {0}, {1}", tCommPLC.ManagedThreadId, tCommPLC.Name));
            }
            else
            {
                // On this synchronous path, alive is set by hand because no thread wrapper sets
                // it.
                alive = true;
                _prepareStartWrite();
                alive = false;
            }

            return false;
        }

        /// <summary>
        /// First stage of every write. It sends the command number and waits, bounded only by
        /// ACKLoop's one-hour default, for PCWriteCommand. It returns the 10-register handshake
        /// area, from which callers take PCL_Timeout as the deadline for the data stage.
        /// </summary>
        private ushort[] DoWriteCmdHeader(ModbusIpMaster master, byte nodeID, ushort cmd)
        {
            master.WriteMultipleRegisters(nodeID, mapID.cmd.getUshortValue(), new ushort[] { cmd });
            ushort rc = ACKLoop(master, nodeID, PCWriteFlowStatus.PCWriteCommand.getUshortValue());
            rc = ACKCheckError("WriteCmdHeader.section", master, nodeID, rc, PCWriteFlowStatus.PCWriteCommand.getUshortValue());
            return master.ReadHoldingRegisters(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), 10);
        }

        /// <summary>
        /// Sends one block record for cmd. The name and ID are laid into a 200-register image that
        /// mirrors the first 200 registers. A null ab sends an empty name and ID 1. Only cmd 3 with
        /// a record sends the 65 data registers and waits for PCWriteData.
        /// </summary>
        private void DoBlockWrite(ModbusIpMaster master, byte nodeID, ArrayBlockMAP ab, ushort cmd)
        {
            WriteLog(string.Format("Write commend={0}", cmd) + Environment.NewLine);
            ushort[] registers = DoWriteCmdHeader(master, nodeID, cmd);
            ushort commandData = registers[mapID.PCL_Timeout.getNumberValue()];
            ushort[] registers2 = new ushort[200];
            StringToArray(ab != null ? ab.BlockName : "", ref registers2, mapID.string_start.getNumberValue());
            UShortToArray(new ushort[] { ab != null ? ab.BlockID : (ushort)1 }, ref registers2, mapID.file_ID.getNumberValue());


            // Registers 10–199 go out in requests of 90 and 100, leaving the 10 handshake
            // registers untouched. Each request stays within Modbus's limit of 123 registers per
            // write.
            master.WriteMultipleRegisters(nodeID, 10, MakeArrayFragment(registers2, 10, 90));
            master.WriteMultipleRegisters(nodeID, 100, MakeArrayFragment(registers2, 100, 100));

            Messages = string.Format("DoWrite time: {0}", DateTime.Now);
            MessageCode = (int)messageCode.ProcessInfo;
            if (onProcess == null)
            {
                WriteLog(string.Format("#, {0}", Messages) + Environment.NewLine);
            }
            PopUpNoWait(string.Format("Try send command  {0}{1}, {2}", cmd, (ab != null ? (" / " + ab.BlockName) : ""), DateTime.Now));
            if (cmd == 3)
            {
                if (ab != null)
                {
                    // Same layout as RawBlockRead: options at 0, steps from 1, parameters from 33.
                    ushort[] registers3 = new ushort[65];
                    registers3[0] = ab.BlockOptions;
                    Array.Copy(ab.BlockStepArray, 0, registers3, 1, ab.BlockStepArray.Length);
                    Array.Copy(ab.BlockParameterArray, 0, registers3, 1 + 32, ab.BlockParameterArray.Length);
                    master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400201.getUshortValue(), registers3);
                    // Waits at most commandData milliseconds, the timeout the PLC reported in the
                    // header stage.
                    ushort rc2 = ACKLoop(master, nodeID, PCWriteFlowStatus.PCWriteData.getUshortValue(), commandData);
                    rc2 = ACKCheckError("WriteData.array.section", master, nodeID, rc2, PCWriteFlowStatus.PCWriteData.getUshortValue());
                    WriteLog("Debug wait...");
                }
            }
        }

        /// <summary>
        /// Sends one file or config record for cmd, using the same header, 200-register name image
        /// and 90 + 100 split as DoBlockWrite. A null af still sends an empty name with ID 1;
        /// commands 4, 5 and 7 are sent that way. The data parts for 6, 8, 9 and 10 are skipped for
        /// a null record.
        /// </summary>
        private void DoWrite(ModbusIpMaster master, byte nodeID, ArrayFileMAP af, ushort cmd)
        {
            WriteLog(string.Format("Write commend={0}", cmd) + Environment.NewLine);
            ushort[] registers = DoWriteCmdHeader(master, nodeID, cmd);
            ushort commandData = registers[mapID.PCL_Timeout.getNumberValue()];
            Console.WriteLine("Write timeout: {0},cmd={1} ", commandData, cmd);
            ushort[] registers2 = new ushort[200];
            StringToArray(af != null ? af.FileName : "", ref registers2, mapID.string_start.getNumberValue());
            UShortToArray(new ushort[] { af != null ? af.FileID : (ushort)1 }, ref registers2, mapID.file_ID.getNumberValue());

            master.WriteMultipleRegisters(nodeID, 10, MakeArrayFragment(registers2, 10, 90));
            master.WriteMultipleRegisters(nodeID, 100, MakeArrayFragment(registers2, 100, 100));

            Messages = string.Format("DoWrite time: {0}", DateTime.Now);
            MessageCode = (int)messageCode.ProcessInfo;
            if (onProcess == null)
            {
                WriteLog(string.Format("#, {0}", Messages) + Environment.NewLine);
            }
            PopUpNoWait(string.Format("Try send command  {0}{1}, {2}", cmd, (af != null ? (" / " + af.FileName) : ""), DateTime.Now));
            switch (cmd)
            {
                case 10:
                    if (af != null)
                    {
                        if (!Cmd2File32)
                        {
                            ushort[] registers10 = new ushort[] { af.MachineType };
                            master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400857.getUshortValue(), registers10);
                        }
                        else
                        {
                            // The scaling type goes into the register right after the machine
                            // type, in the same request.
                            ushort[] registers10 = new ushort[] { af.MachineType, af.PanelPresScalType };
                            master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400857.getUshortValue(), registers10);
                        }
                    }
                    break;

                case 6:
                    if (af != null)
                    {
                        // Same halves as RawRead: BlockArray at offset 0, product 2 from offset
                        // 32; that makes 64 registers when each array holds 32.
                        ushort[] registers6 = new ushort[af.BlockArray.Length + af.BlockDynParProduct2Array.Length];
                        Array.Copy(af.BlockArray, 0, registers6, 0, af.BlockArray.Length);
                        Array.Copy(af.BlockDynParProduct2Array, 0, registers6, 32, af.BlockDynParProduct1Array.Length);
                        master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400537.getUshortValue(), registers6);
                    }
                    break;

                case 8:
                    if (af != null)
                    {
                        ushort[] registers8 = new ushort[af.BlockDynParPressureArray.Length + af.BlockDynParSecondsArray.Length];
                        Array.Copy(af.BlockDynParPressureArray, 0, registers8, 0, af.BlockDynParPressureArray.Length);
                        Array.Copy(af.BlockDynParSecondsArray, 0, registers8, 32, af.BlockDynParSecondsArray.Length);
                        master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400601.getUshortValue(), registers8);
                        ushort[] registers8a = new ushort[64];
                        Array.Copy(af.BlockDynParProduct1Array, 0, registers8a, 0, af.BlockDynParProduct1Array.Length);
                        Array.Copy(af.BlockDynParArea1, 0, registers8a, 32, af.BlockDynParArea1.Length);
                        master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400665.getUshortValue(), registers8a);
                    }
                    break;
                case 9:
                    if (af != null)
                    {
                        ushort[] registers9 = new ushort[64];
                        Array.Copy(af.BlockDynParArea2, 0, registers9, 0, af.BlockDynParArea2.Length);
                        Array.Copy(af.BlockDynParArea3, 0, registers9, 32, af.BlockDynParArea3.Length);
                        master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400729.getUshortValue(), registers9);

                        ushort[] registers9b = new ushort[64];
                        Array.Copy(af.BlockDynParArea4, 0, registers9b, 0, af.BlockDynParArea4.Length);
                        Array.Copy(af.BlockDynParArea5, 0, registers9b, 32, af.BlockDynParArea5.Length);
                        master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400793.getUshortValue(), registers9b);
                    }
                    break;

                case 4:
                    {
                        // The buffer length comes from the private reference array. When
                        // SetConfig4 is set, SendData has already made sure the public array has
                        // the same length.
                        ushort[] registers11 = new ushort[Output_Index_Config.Length];
                        Array.Copy(OutputIndexConfig, 0, registers11, 0, OutputIndexConfig.Length);
                        master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400266.getUshortValue(), registers11);
                        break;
                    }
                case 5:
                    {
                        ushort[] registers12 = new ushort[Input_Index_Config.Length + Input_Index_Pause_Timeout.Length];
                        Array.Copy(InputIndexConfig, 0, registers12, 0, InputIndexConfig.Length);
                        // Pause timeouts start at offset 60, as in RawRead's command 5.
                        Array.Copy(InputIndexPauseTimeout, 0, registers12, 60, InputIndexPauseTimeout.Length);
                        master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400311.getUshortValue(), registers12);
                        break;
                    }

                case 7:
                    {
                        ushort[] registers12 = new ushort[(InputConfig.Length + OutputConfig.Length + 1)];
                        if (registers12.Length != (60 + 45 + 1))
                        {
                            Console.WriteLine("debug error in length, command=7");
                        }
                        // The slave unit count goes last, at index 105, matching RawRead.
                        registers12[registers12.Length - 1] = NumberOfSlaveUnits;
                        Array.Copy(InputConfig, 0, registers12, 0, InputConfig.Length);
                        Array.Copy(OutputConfig, 0, registers12, 60, OutputConfig.Length);
                        master.WriteMultipleRegisters(nodeID, ModBusADDR.ADDR_400431.getUshortValue(), registers12);
                        break;
                    }
            }

            // Reached for every cmd, including 1, 2, 3 and the null-record cases, so each write
            // ends with a PCWriteData acknowledgement.
            ushort rc = ACKLoop(master, nodeID, PCWriteFlowStatus.PCWriteData.getUshortValue(), commandData);
            rc = ACKCheckError("WriteData.file.section", master, nodeID, rc, PCWriteFlowStatus.PCWriteData.getUshortValue());
            PopUpNoWait(string.Format("Command  {0}{1} send, {2}", cmd, (af != null ? (" / " + af.FileName) : ""), DateTime.Now));
        }

        /// <summary>
        /// Announces how many records of a command follow. It first resets Flow_status to
        /// PCFinishedAllOK. It then writes PCWriteArraySize and the count as two registers starting
        /// at Flow_status, so the count lands in the register after it, and waits for the
        /// acknowledgement. For example, command 6 sends 16; command 2 sends 32 with Cmd2File32 and
        /// 20 without. Returns ACKCheckError's PLC error code, 0 when there is none.
        /// </summary>
        private ushort sendArraySizeForCommand(ModbusIpMaster master, byte nodeID, ushort command)
        {
            master.WriteMultipleRegisters(nodeID, mapID.Flow_status.getUshortValue(), new ushort[] { PCWriteFlowStatus.PCFinishedAllOK.getUshortValue() });
            if (command == 2) // check the system if it's up to 32 prod number
            {
                if (Cmd2File32)
                {
                    // The table entry for command 2 is changed in place, so later uses of
                    // arraySizeOfCommand see the value set by the most recent call.
                    arraySizeOfCommand[command] = 32;
                }
                else
                {
                    arraySizeOfCommand[command] = 20;
                }
            }
            // arraySizeOfCommand is indexed by the command number, so only commands 0..10 are valid;
            // a higher value throws IndexOutOfRangeException.
            ushort indexSize = arraySizeOfCommand[command];
            master.WriteMultipleRegisters(nodeID, mapID.Flow_status.getUshortValue(), new ushort[] { PCWriteFlowStatus.PCWriteArraySize.getUshortValue(), indexSize });

            ushort rc = ACKLoop(master, nodeID, PCWriteFlowStatus.PCWriteArraySize.getUshortValue());
            rc = ACKCheckError("WriteArraySize", master, nodeID, rc, PCWriteFlowStatus.PCWriteArraySize.getUshortValue());
            return rc;
        }

        /// <summary>
        /// Body of a write. After the version check and the PCReadyToSend handshake, it sends
        /// blocks (command 3), then name groups from fileMAPCollection, then per-file records, then
        /// config 4/5/7, and ends with PCWriteDone. alive has to be set before this runs, since
        /// ACKLoop throws CancelException while it is clear.
        /// </summary>
        private void _prepareStartWrite()
        {

            try
            {
                byte nodeID = 1;
                // One connection per write, closed by the using block before the outer handlers
                // report.
                using (TcpClient client = new TcpClient(IPAddress, Port))
                {
                    try
                    {
                        client.ReceiveTimeout = MainReceiveTimeout;
                        ModbusIpMaster master = ModbusIpMaster.CreateIp(client);
                        PopUpNoWait(string.Format("Connect to PLC on: {0} ", IPAddress));
                        ushort[] registers = master.ReadHoldingRegisters(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), 10);
                        PopUpNoWait(string.Format("Current PLC software version: {0}", registers[mapID.Software_version.getNumberValue()]));
                        if ((registers[mapID.Software_version.getNumberValue()] >= Constants.PLCSWVersionMin) && (registers[mapID.Software_version.getNumberValue()] < Constants.PLCSWVersionMax))
                        {
                            WriteLog(string.Format("Accept PLC Software version: {0}", registers[mapID.Software_version.getNumberValue()]) + Environment.NewLine);
                        }
                        else
                        {
                            Messages = string.Format("PLC running software version: {0}, req version is: {1} - {2}", registers[mapID.Software_version.getNumberValue()], Constants.PLCSWVersionMin, Constants.PLCSWVersionMax);
                            MessageCode = (int)messageCode.WrongPLCSWVersion;
                            if (onError != null)
                            {
                                onError(this, new EventArgs());
                            }
                            else
                            {
                                throw new ArgumentOutOfRangeException(Messages);
                            }
                        }
                        master.WriteMultipleRegisters(nodeID, mapID.Flow_status.getUshortValue(), new ushort[] { PCWriteFlowStatus.PCFinishedAllOK.getUshortValue() });
                        DumpVar(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), registers);
                        ushort rc = ACKLoop(master, nodeID, PCWriteFlowStatus.PCReadyToSend.getUshortValue());
                        rc = ACKCheckError("PrepareStartWriter.section", master, nodeID, rc, PCWriteFlowStatus.PCWriteCommand.getUshortValue());
                        if (PLCBlockData.Count > 0)
                        {
                            // A size announcement for command 3 precedes every block, even one
                            // without SetBlocks3, whose data is then skipped.
                            for (int index = 0; (index < PLCBlockData.Count) && alive; index++)
                            {
                                ushort command = 3;
                                sendArraySizeForCommand(master, nodeID, command);
                                ArrayBlockMAP ab = PLCBlockData[index];
                                WriteLog(string.Format("Write block: {0}, {1}", ab.BlockID, ab.BlockName) + Environment.NewLine);
                                WriteLog(Environment.NewLine);
                                if (ab.SetBlocks3)
                                {
                                    DoBlockWrite(master, nodeID, ab, command);
                                }
                            }
                        }
                        if (fileMAPCollection != null)
                        {
                            // One size announcement per group, then each of its records sent with
                            // that group's command.
                            foreach (var fmc in fileMAPCollection)
                            {
                                ushort command = fmc.command;
                                sendArraySizeForCommand(master, nodeID, command);
                                foreach (ArrayFileMAP af in fmc.FileMAPs)
                                {
                                    DoWrite(master, nodeID, af, command);
                                }
                            }
                        }
                        if ((PLCFileData.Count > 0) || SetConfig4)
                        {
                            // Besides running out of records, this loop also stops once alive is
                            // cleared.
                            for (int index = 0; (index < PLCFileData.Count) && alive; index++)
                            {
                                ArrayFileMAP af = PLCFileData[index];
                                WriteLog(string.Format("Write file: {0}, {1}", af.FileID, af.FileName) + Environment.NewLine);
                                WriteLog(Environment.NewLine);
                                // Commands 1, 2 and 10 send the name and type parts of the file
                                // record, and command 6 the data part. Each gets its size
                                // announcement whether or not its flag lets the record go.
                                foreach (var command in new ushort[] { 1, 2, 10, 6 })
                                {
                                    sendArraySizeForCommand(master, nodeID, command);
                                    switch (command)
                                    {
                                        case 1:
                                            if (af.SetProductName)
                                            {
                                                DoWrite(master, nodeID, af, command);
                                            }
                                            break;
                                        case 2:
                                            if (af.SetAreaName)
                                            {
                                                DoWrite(master, nodeID, af, command);
                                            }
                                            break;
                                        case 10:
                                            if (af.SetMachineName)
                                            {
                                                DoWrite(master, nodeID, af, command);
                                            }
                                            break;
                                        case 6:
                                            if (af.SetCommand6)
                                            {
                                                DoWrite(master, nodeID, af, command);
                                                // Commands 8 and 9 follow 6 without their own size
                                                // announcements.
                                                DoWrite(master, nodeID, af, 8);
                                                DoWrite(master, nodeID, af, 9);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                        }
                        if (SetConfig4)
                        {
                            // One size announcement for command 4 covers all three config writes.
                            sendArraySizeForCommand(master, nodeID, 4);
                            DoWrite(master, nodeID, null, 4);
                            DoWrite(master, nodeID, null, 5);
                            DoWrite(master, nodeID, null, 7);
                        }
                        rc = ACKLoop(master, nodeID, PCWriteFlowStatus.PCWriteDone.getUshortValue());
                        rc = ACKCheckError("AllDataSend", master, nodeID, rc, PCWriteFlowStatus.PCWriteDone.getUshortValue());
                        if (onSend != null && ! SuspendDoneEvent)
                        {
                            Messages = "SD data send to PLC";
                            MessageCode = (int)messageCode.Info;
                            onSend(this, new EventArgs());
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        throw new Exception("Timeout: " + ex.Message, ex);
                    }
                }

            }
            catch (CancelException ex)
            {
                if (onError != null)
                {
                    Messages = ex.Message;
                    MessageCode = (int)messageCode.CancelException;
                    onError(this, new EventArgs());
                }
            }
            catch (ThreadInterruptedException interruptException)
            {
                WriteLog(string.Format("END.time: {0}, {1}", DateTime.Now, interruptException.ToString()) + Environment.NewLine);
                if (onError != null)
                {
                    Messages = interruptException.Message;
                    MessageCode = (int)messageCode.CancelException;
                    onError(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                WriteLog(string.Format("END.time: {0}, {1}", DateTime.Now, ex.ToString()) + Environment.NewLine);
                if (onError != null)
                {
                    Messages = ex.Message;
                    MessageCode = (int)messageCode.Exception;
                    onError(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Runs _prepareStartWrite on a new background tCommPLC thread and returns right away.
        /// alive is set before the start so the first poll proceeds; the thread clears it when the
        /// write ends.
        /// </summary>
        private void prepareStartWrite()
        {
            alive = true;
            tCommPLC = new System.Threading.Thread(delegate()
            {
                _prepareStartWrite();
                // _prepareStartWrite reports its own failures and does not rethrow, so this line
                // runs after every write.
                alive = false;
            });
            tCommPLC.IsBackground = true;
            tCommPLC.Start();
            alive = true;
        }

        /// <summary>
        /// Stores each UTF-16 char of name as one register, starting at startIndex. The name must
        /// end before the array does (length + startIndex &lt; registers.Length); otherwise nothing
        /// is written, not even a shortened name, and null is returned, as it is for a null name.
        /// Example: with 200 registers and a startIndex of 12, names of up to 187 chars fit.
        /// </summary>
        private ushort[] StringToArray(string name, ref ushort[] registers, int startIndex)
        {
            ushort[] record = null;
            if (name != null)
            {
                if (name.Length + startIndex < registers.Length)
                {
                    record = new ushort[name.Length];
                    for (int index = 0; index < name.Length; index++)
                    {
                        registers[startIndex + index] = record[index] = (char)name[index];
                    }
                }
            }
            return record;
        }

        /// <summary>
        /// Builds a string from length registers starting at startIndex, one char per register.
        /// Zeros are skipped wherever they occur rather than ending the string, so registers 'A',
        /// 0, 'B' give "AB". It needs registers.Length &gt; startIndex + length, strictly, and
        /// otherwise returns "".
        /// </summary>
        private string ArrayToString(ushort[] registers, int startIndex, int length)
        {
            string name = "";
            if (registers.Length > startIndex + length)
            {
                for (int index = startIndex; index < (startIndex + length); index++)
                {
                    if (registers[index] != 0)
                    {
                        name = name + (char)registers[index];
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Copies length registers from startIndex. Returns null when source is null or too short.
        /// The range may end exactly at the array's end, as 100 + 100 does in a 200-register image.
        /// </summary>
        private ushort[] MakeArrayFragment(ushort[] source, int startIndex, int length)
        {
            ushort[] result = null;
            if (source != null)
            {
                if (source.Length >= startIndex + length)
                {
                    result = new ushort[length];
                    for (int index = 0; index < length; index++)
                    {
                        result[index] = source[index + startIndex];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same rule as StringToArray: the values must end before registers does, or nothing is
        /// written and null is returned.
        /// </summary>
        private ushort[] UShortToArray(ushort[] source, ref ushort[] registers, int startIndex)
        {
            ushort[] result = null;
            if (source != null)
            {
                if (source.Length + startIndex < registers.Length)
                {
                    result = new ushort[source.Length];
                    for (int index = 0; index < source.Length; index++)
                    {
                        registers[startIndex + index] = result[index] = source[index];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A timeout of -1 selects the one-hour default deadline.
        /// </summary>
        private ushort ACKLoop(ModbusIpMaster master, byte nodeID, ushort pcFlow)
        {
            return ACKLoop(master, nodeID, pcFlow, -1);
        }

        /// <summary>
        /// Writes pcFlow to Flow_status, then rereads the ten handshake registers, with no pause
        /// between reads, until ACK_status equals pcFlow, 100 (PLC warning) or 101 (PLC error).
        /// timeout is in milliseconds. It returns the register at index 1 of the last block read,
        /// or 102 once the deadline has passed. A clear alive flag ends the wait with
        /// CancelException.
        /// </summary>
        private ushort ACKLoop(ModbusIpMaster master, byte nodeID, ushort pcFlow, int timeout)
        {
            ushort ackValue = 0;
            var endOfTimeout = DateTime.Now.AddMilliseconds((timeout == -1) ? (60 * 60 * 1000) : timeout);
            ushort[] updatedRegisters = null;
            master.WriteMultipleRegisters(nodeID, mapID.Flow_status.getUshortValue(), new ushort[] { pcFlow });
            do
            {
                updatedRegisters = master.ReadHoldingRegisters(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), 10);
                ackValue = updatedRegisters[1];
                // The deadline is checked before the exit test, so a pass that ends after the
                // deadline returns 102 even if the PLC has just answered.
                if (DateTime.Now > endOfTimeout)
                {
                    ackValue = 102;
                    WriteLog("102 timeout");
                    break;
                }
                if (!alive)
                {
                    // Checked after each read, so a cancel takes effect within one Modbus round
                    // trip.
                    throw new CancelException("canceled by user");
                }
            } while ((updatedRegisters[mapID.ACK_status.getNumberValue()] != pcFlow) && (updatedRegisters[mapID.ACK_status.getNumberValue()] != 100) &&
                (updatedRegisters[mapID.ACK_status.getNumberValue()] != 101));
            return ackValue;
        }

        /// <summary>
        /// Turns an ACKLoop result into a report. 100 is a warning, with the PLC code from register
        /// 3; 101 is an error, with the code from register 2; 102 is a timeout, reported only when
        /// useTimeout is set. With onError attached, the event is raised and the call returns.
        /// Without it, 100 and 101 throw TargetParameterCountException and 102 throws
        /// TimeoutException. Any other rc passes silently. The registers are read afresh here, and
        /// the return is the PLC code, 0 unless rc was 100 or 101.
        /// </summary>
        private ushort ACKCheckError(string operation, ModbusIpMaster master, byte nodeID, ushort rc, ushort pcFlow)
        {
            ushort[] registers = master.ReadHoldingRegisters(nodeID, ModBusADDR.MODBUSStartAddress.getUshortValue(), 10);
            if (registers.Length < 10)
            {
                throw new Exception("array is to short");
            }
            string errorMsg = "N/A ERROR";
            ushort errorMsgPLC = 0;
            switch (rc)
            {
                case 100:
                    errorMsgPLC = registers[3];
                    errorMsg = string.Format("Warning on {0} when do flow: {1}, PLC.err.code={2}", operation, pcFlow, errorMsgPLC);
                    if (onError != null)
                    {
                        Messages = errorMsg;
                        MessageCode = (int)messageCode.WarningInFlowSequence;
                        onError(this, new EventArgs());
                    }
                    else
                    {
                        throw new TargetParameterCountException(errorMsg);
                    }
                    break;
                case 101:
                    errorMsgPLC = registers[2];
                    errorMsg = string.Format("Error on {0} when do flow status: {1}, PLC.err.code={2}", operation, pcFlow, errorMsgPLC);
                    if (onError != null)
                    {
                        Messages = errorMsg;
                        MessageCode = (int)messageCode.ErrorInFlowSequence;
                        onError(this, new EventArgs());
                    }
                    else
                    {
                        throw new TargetParameterCountException(errorMsg);
                    }
                    break;
                case 102:
                    if (useTimeout)
                    {
                        errorMsg = string.Format("Timeout on {0} when do flow: {1}, {2}", operation, pcFlow, rc);
                        if (onError != null)
                        {
                            Messages = errorMsg;
                            MessageCode = (int)messageCode.Timeout;
                            onError(this, new EventArgs());
                        }
                        else
                        {
                            throw new TimeoutException(errorMsg);
                        }
                    }
                    break;
            }
            return errorMsgPLC;
        }



        /// <summary>
        /// Writes to the console only when DebugLog is set; callers add their own line breaks.
        /// </summary>
        private static void WriteLog(string msg)
        {
            if (DebugLog)
            {
                System.Console.Write(msg);
            }
        }

        /// <summary>
        /// Logs the values as one comma-separated line, so {3, 0, 7} becomes "3, 0, 7". nodeID and
        /// startAddress are only printed.
        /// </summary>
        private void DumpVar(int nodeID, int startAddress, ushort[] values)
        {
            WriteLog(string.Format("DUMP: {0}, {1}, {2}", nodeID, startAddress, DateTime.Now) + Environment.NewLine);
            WriteLog(string.Format("Length: {0}", values.Length) + Environment.NewLine);
            string s = "";
            for (int i = 0; i < values.Length; i++)
            {
                WriteLog(string.Format("{0}{1}", s, values[i]));
                s = ", ";
            }
            WriteLog(Environment.NewLine);
        }

        /// <summary>
        /// Runs action(h) on an inner thread started from a background parent thread, and returns
        /// at once. The inner thread is a foreground thread, the default, so the process stays up
        /// until the work ends. With TimeoutHandling set, the parent waits 30 s, then aborts the
        /// inner thread and throws; otherwise the parent only logs and ends while the inner thread
        /// goes on.
        /// </summary>
        private void ExecuteInBiggerStackThread(Action<Helper> action, Helper h)
        {
            var tParent = new System.Threading.Thread(() =>
                {
                    System.Threading.Thread t = new System.Threading.Thread((obj) =>
                        {
                            action((Helper)obj); //do actual work here
                        });
                    t.Start(h);

                    if (TimeoutHandling)
                    {
                        if (!t.Join(TimeSpan.FromSeconds(30))) //wait for the thread complete for 30 seconds
                        {
                            t.Abort(); //kill it at >30 seconds
                            throw new Exception("More than 30 secs.");
                        }
                    }
                    WriteLog(string.Format("Ending now {0}:{1} ms", DateTime.Now, DateTime.Now.Millisecond) + Environment.NewLine);
                });
            tParent.IsBackground = true;
            tParent.Start();
            WriteLog(string.Format("Now start tParent.thread: {0}, {1}", tParent.ManagedThreadId, tParent.Name) + Environment.NewLine);
        }

        /// <summary>
        /// Runs action through delegate BeginInvoke and waits up to timeoutMilliseconds. If it
        /// finishes in time, EndInvoke rethrows any exception from action on the calling thread.
        /// Otherwise, the pool thread running it is aborted if it has started, and TimeoutException
        /// is thrown.
        /// </summary>
        private static void CallWithTimeout(Action action, int timeoutMilliseconds)
        {
            WriteLog(string.Format("wait for ({0}:{1}) {2} ms", DateTime.Now, DateTime.Now.Millisecond, timeoutMilliseconds) + Environment.NewLine);
            Thread threadToKill = null;
            Action wrappedAction = () =>
            {
                // threadToKill is set only once the delegate starts; if the pool has not started
                // it before the wait ends, there is nothing to abort.
                threadToKill = Thread.CurrentThread;

                WriteLog(string.Format(" CallWithTimeout, {0}, {1}", threadToKill.ManagedThreadId, threadToKill.Name) + Environment.NewLine);
                action();
                foreach (ProcessThread th in Process.GetCurrentProcess().Threads)
                {
                }
            };
            IAsyncResult result = wrappedAction.BeginInvoke(null, null);
            if (result.AsyncWaitHandle.WaitOne(timeoutMilliseconds))
            {
                wrappedAction.EndInvoke(result);
            }
            else
            {
                if (threadToKill != null)
                {
                    threadToKill.Abort();
                }
                throw new TimeoutException();
            }
            WriteLog(string.Format("OUT for ({0}:{1}) {2} ms", DateTime.Now, DateTime.Now.Millisecond, timeoutMilliseconds) + Environment.NewLine);
        }

        /// <summary>
        /// Calls the non-public Exception.InternalPreserveStackTrace through reflection, so a later
        /// rethrow keeps the original trace. On a runtime without that method, GetMethod returns
        /// null and the call fails with NullReferenceException.
        /// </summary>
        private static void PreserveStackTrace(Exception exception)
        {
            typeof(Exception)
                .GetMethod("InternalPreserveStackTrace", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(exception, null);
        }

        /// <summary>
        /// Fractions are dropped, so 90.9 s since SendData last started (or since construction)
        /// gives 90.
        /// </summary>
        public int ShowRunningTime()
        {
            // The whole elapsed time in seconds.
            return (int)(DateTime.Now - runningTime).TotalSeconds;
        }
    }
}
