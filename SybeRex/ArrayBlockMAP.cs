using System;

namespace SybeRex
{
    /// <summary>
    /// 
    /// 30 Char Blockname 60 Bytes  32 Bytes
    /// 1 Blockid 2 Bytes
    /// 32 Blockstepaarray 64 Bytes
    /// 32 Blockparameterarray 64 Bytes
    /// Total 189 Bytes
    /// 
    /// Data block MAP. Base Adress 701
    /// 
    /// 701-790   Blockname
    /// 791 blockid
    /// 792-823 blockstepaarray
    /// 824-857 blockparameterarray
    /// 858 end of block message 
    /// 
    /// 
    /// </summary>
    public class ArrayBlockMAP
    {
        #region member variables
        ///<summary>Blockname 30 char</summary> 
        private string _blockname = "";
        /// <summary>Modbus_Array_Int 200 registers</summary>
            private ushort[] Modbus_Array_Int = new ushort[200];
        ///<summary>BlockID 2 bytes</summary> 
        private ushort _blockId;
         /// <summary>Blockstepaarray 64 bytes</summary>
        private ushort[] Block_Step_Array = new ushort[32];
        /// <summary>Blockparameterarray 64 bytes</summary>
        private ushort[] Block_Parameter_Array = new ushort[32];
        #endregion

        #region data array in Modbus format
        /// <summary>
        /// <para>Total 700+x bytes for all arrays</para> 
        /// <para>Package to send to Modbus, use BlockName  </para>
        /// </summary>
        public ushort[] BlockStepArray = new ushort[32];
        public ushort[] BlockParameterArray = new ushort[32];
        #endregion
        /// <summary>
        /// <para>Name of the Block</para> 
        ///  <para>30 char array</para>
        /// </summary>
        public string BlockName
        {
            get { return _blockname; }
            set
            {
                // Throws NullReferenceException when value is null.
                if (value.Length > Constants.FILENAMEMAXLEN)
                {
                    throw new ArgumentException("BlockName to long, max is 30 char");
                } 
                _blockname = value;
            }
        }

        /// <summary>
        /// <para>ID of the block</para>
        /// <para>should be unique</para> 
        /// </summary>
        public ushort BlockID
        {
            get { return _blockId; }
            set
            {
                // Only IDs 1 to 10 are accepted; 0 is rejected.
                if (value > 10 || value < 1)
                {
                    throw new ArgumentException("BlockID must be between 1 and 10");
                }
                _blockId = value;
            }
        }

        /// <summary>
        /// Compares public arrays with the fixed 32 element private arrays; mismatches throw only
        /// when SetBlocks3 is true.
        /// </summary>
        public bool CheckArrayLength()
        {
            if(Block_Step_Array.Length != BlockStepArray.Length && SetBlocks3)
            {
                throw new ArgumentOutOfRangeException("BlockStepArray", string.Format("BlockStepAarray.Length not eq to: {0} for block: {1}", Block_Step_Array.Length, BlockName));
            }
            if (Block_Parameter_Array.Length != BlockParameterArray.Length && SetBlocks3)
            {
                throw new ArgumentOutOfRangeException("BlockParameterArray", string.Format("BlockParameterArray.Length not eq to: {0} for block: {1}", Block_Parameter_Array.Length, BlockName));
            }
            return true;
        }
        #region Control Flags
         /// <summary>
        /// Flag to tell API to send data or not
        /// </summary>

        public  bool SetBlocks3 = false;

        #endregion

        /// <summary>
        /// <para>option to modify block</para>
        /// </summary>
        private ushort Block_Options =0;
        /// <summary>
        /// Public field; Block_Options above is a separate private field.
        /// </summary>
        public ushort BlockOptions;
    }
}
