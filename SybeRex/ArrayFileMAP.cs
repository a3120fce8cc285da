/*
 * Holds the settings of one file as a set of fixed 32-word ushort arrays, plus a validated name
 * and ID, ready to be packed into a Modbus register map. The FileName and FileID setters reject
 * out-of-range values with ArgumentException. The constructors that take an ID route it through
 * that setter, so an invalid ID fails construction. Each public array has a private twin of length
 * 32, and CheckArrayLength compares each pair so a caller can detect a public array that was
 * replaced with one of another length. The SetCommand6 flag decides whether BlockArray takes part
 * in that check.
 */
using System;

namespace SybeRex
{
    /// <summary>
    /// 
    /// 30 Char Filename 60 Bytes  32 Bytes
    /// 1 Fileid 2 Bytes
    /// Total 93 Bytes
    /// 
    /// Data file MAP. Base Adress 265
    /// 
    /// 
    /// string start of file transfer message  265-266
    /// 265-294   Filename
    /// 295-345 is free for future use
    /// 346-377 array size for file block
    /// 378  fileid
    /// 379-410   blockname 32
    /// 411-412  free for future
    /// 413   end of file transfer message
    /// 414-428 free for future
    /// 
    /// </summary>
    public class ArrayFileMAP
    {
        #region member variables
        /// <summary>
        /// <para>Filename 30 char</para>
        /// </summary>
        private string _filename = "";
        private ushort[] Modbus_Array_Int = new ushort[200];
        private ushort[] Block_Array = new ushort[32];
        private ushort _fileId;

       
        /// <summary>
        /// These private arrays are created once at length 32 and never reassigned in this class,
        /// so their Length is the expected size that CheckArrayLength compares the matching public
        /// arrays against.
        /// </summary>
        private ushort[] Block_Dyn_Par_Pressure_Array = new ushort[32];
        private ushort[] Block_Dyn_Par_Seconds_Array = new ushort[32];
        private ushort[] Block_Dyn_Par_Product1_Array = new ushort[32];
        private ushort[] Block_Dyn_Par_Area_1 = new ushort[32];

        private ushort[] Block_Dyn_Par_Area_2 = new ushort[32];
        private ushort[] Block_Dyn_Par_Area_3 = new ushort[32];
        private ushort[] Block_Dyn_Par_Area_4 = new ushort[32];
        private ushort[] Block_Dyn_Par_Area_5 = new ushort[32];

        private ushort[] Block_Dyn_Par_Product2_Array = new ushort[32];
        #endregion

        #region Control Flags
        /// <summary>
        /// Flag to tell API to send data or not
        /// </summary>

        public bool SetProductName = false;
        public bool SetAreaName = false;
        public bool SetMachineName = false;
        /// <summary>
        /// SetCommand6 is read by CheckArrayLength to include BlockArray in the length check, and
        /// the constructor taking a bool assigns it.
        /// </summary>
        public bool SetCommand6 = false;

        #endregion

        /// <summary>
        /// <para>Name of the file</para> 
        ///  <para>30 char array</para>
        /// </summary>
        public string FileName
        {
            get { return _filename; }
            set
            {
                // A null value throws NullReferenceException here before any length test; a name
                // of exactly 30 characters passes, while 31 characters throws.
                if (value.Length > Constants.FILENAMEMAXLEN)
                {
                    throw new ArgumentException("Filename to long, max is 30 char");
                } 
                _filename = value;
            }
        }

        /// <summary>
        /// <para>of the file, good practice to be similar to Filename </para>
        /// <para>should be unique</para> 
        /// </summary>
        public ushort FileID
        {
            get { return _fileId; }
            set
            {
                // Only IDs 1 to 32 are accepted; 0 is rejected.
                if (value > 32 || value < 1)
                {
                    throw new ArgumentException("FileID must be between 1 and 32");
                }
                _fileId = value;
            }
        }

        /// <summary>
        /// Returns true only when every checked pair matches and throws ArgumentOutOfRangeException
        /// at the first mismatch, so it never returns false. Example: after BlockDynParArea3 = new
        /// ushort[16], the checks up to Area2 pass and the Area3 check throws with 32 and the file
        /// name in its message.
        /// </summary>
        public bool CheckArrayLength()
        {
            // BlockArray.Length is evaluated before SetCommand6 is tested, so a null BlockArray
            // throws NullReferenceException even when the flag is false, while a wrong-length
            // BlockArray is ignored unless the flag is true.
            if (Block_Array.Length != BlockArray.Length && SetCommand6)
            {
                throw new ArgumentOutOfRangeException("BlockArray", string.Format("BlockArray.Length not eq to: {0} for file: {1}", Block_Array.Length, FileName));
            }
            if (Block_Dyn_Par_Pressure_Array.Length != BlockDynParPressureArray.Length)
            {
                throw new ArgumentOutOfRangeException("BlockDynParPressureArray", string.Format("BlockDynParPressureArray.Length not eq to: {0} for file: {1}", Block_Dyn_Par_Pressure_Array.Length, FileName));
            }
            if (Block_Dyn_Par_Seconds_Array.Length != BlockDynParSecondsArray.Length)
            {
                throw new ArgumentOutOfRangeException("BlockDynParSecondsArray", string.Format("BlockDynParSecondsArray.Length not eq to: {0} for file: {1}", Block_Dyn_Par_Seconds_Array.Length, FileName));
            }
            if (Block_Dyn_Par_Product1_Array.Length != BlockDynParProduct1Array.Length)
            {
                throw new ArgumentOutOfRangeException("BlockDynParProduct1Array", string.Format("BlockDynParProductArray.Length not eq to: {0} for file: {1}", Block_Dyn_Par_Product1_Array.Length, FileName));
            }
            if (Block_Dyn_Par_Area_1.Length != BlockDynParArea1.Length)
            {
                throw new ArgumentOutOfRangeException("BlockDynParArea1", string.Format("BlockDynParArea1.Length not eq to: {0} for file: {1}", Block_Dyn_Par_Area_1.Length, FileName));
            }
            if (Block_Dyn_Par_Area_2.Length != BlockDynParArea2.Length)
            {
                throw new ArgumentOutOfRangeException("BlockDynParArea2", string.Format("BlockDynParArea2.Length not eq to: {0} for file: {1}", Block_Dyn_Par_Area_2.Length, FileName));
            }
            if (Block_Dyn_Par_Area_3.Length != BlockDynParArea3.Length)
            {
                throw new ArgumentOutOfRangeException("BlockDynParArea3", string.Format("BlockDynParArea3.Length not eq to: {0} for file: {1}", Block_Dyn_Par_Area_3.Length, FileName));
            }
            if (Block_Dyn_Par_Area_4.Length != BlockDynParArea4.Length)
            {
                throw new ArgumentOutOfRangeException("BlockDynParArea4", string.Format("BlockDynParArea4.Length not eq to: {0} for file: {1}", Block_Dyn_Par_Area_4.Length, FileName));
            }
            if (Block_Dyn_Par_Area_5.Length != BlockDynParArea5.Length)
            {
                throw new ArgumentOutOfRangeException("BlockDynParArea5", string.Format("BlockDynParArea5.Length not eq to: {0} for file: {1}", Block_Dyn_Par_Area_5.Length, FileName));
            }
            return true;
        }

         /// <summary>
        /// <para>Total 700+x bytes for all arrays</para> 
        /// <para>Package to send to Modbus, use BlockName  </para>
        /// </summary>
        public ushort[] BlockArray = new ushort[32];
       
        /// <summary>
        /// The public arrays start at 32 words, but callers may assign any array to them;
        /// CheckArrayLength is what reports a length other than 32.
        /// </summary>
        public ushort[] BlockDynParPressureArray = new ushort[32];
       
        public ushort[] BlockDynParSecondsArray = new ushort[32];


        public ushort[] BlockDynParProduct1Array = new ushort[32];
       
        public ushort[] BlockDynParArea1 = new ushort[32];
        public ushort[] BlockDynParArea2 = new ushort[32];
        public ushort[] BlockDynParArea3 = new ushort[32];
        public ushort[] BlockDynParArea4 = new ushort[32];
        public ushort[] BlockDynParArea5 = new ushort[32];

        public ushort[] BlockDynParProduct2Array = new ushort[32];

        private ushort _machineType;
        /// <summary>
        /// Stores any ushort without a range check, unlike FileID.
        /// </summary>
        public ushort MachineType
        {
            get { return _machineType; }
            set
            {
                _machineType = value;
            }
        }
        private ushort _panelPresScalType;
        public ushort PanelPresScalType
        {
            get { return _panelPresScalType; }
            set
            {
                _panelPresScalType = value;
            }
        }

        /// <summary>
        /// NumberOfSlaveUnits below is a separate public field; assigning it does not change this
        /// private value.
        /// </summary>
        private ushort Number_Of_Slave_Units = 0;
        public ushort NumberOfSlaveUnits;

        /// <summary>
        /// Leaves FileID at 0, a value its setter would reject, because the setter is never called
        /// here.
        /// </summary>
        public ArrayFileMAP()
        {

        }

        public ArrayFileMAP(ushort fileID)
        {
            this.FileID = fileID;
        }

        /// <summary>
        /// FileID is assigned first, so an invalid ID throws before the name is checked.
        /// </summary>
        public ArrayFileMAP(ushort fileID,string fileName)
        {
            this.FileID = fileID;
            this.FileName = fileName;
        }

        /// <summary>
        /// Passing true makes CheckArrayLength also verify the length of BlockArray.
        /// </summary>
        public ArrayFileMAP(ushort fileID, bool allFileCommands)
        {
            this.FileID = fileID;
            this.SetCommand6 = allFileCommands;
        }

        private void DOWriteMapping()
        {
            
        }

       
        
        private void DOReadMapping()
        {
            
                     
           
        }

    }
}
