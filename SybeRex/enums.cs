/*
 * Declares the numeric codes used for messages, Modbus map slots, PC write and read flow states,
 * and register addresses. It adds extension methods that cast these enums to int or ushort, plus a
 * generic array fill. Write flow states run from 0 to 5 and read states from 21 to 25, so the two
 * share only 0, the finished state.
 */
using System;

namespace SybeRex
{
    public enum messageCode
    {
        none = -1,
        Info = 100,
        ProcessInfo = 101,
        GetInfo= 102,
        SendInfo = 103,
        Timeout = 10000,
        WrongPLCSWVersion = 10001,
        CancelException = 10002,
        Exception = 10003,
        ErrorInFlowSequence = 10004,
        WarningInFlowSequence = 10005,
        NoSDCardPressend = 10006
    };

    public enum mapID
    {
        Software_version = 0,
        ACK_status = 1,
        PLC_Error = 2,
        PLC_Waring = 3,
        PLC_data_array_size_file = 4,
        PCL_Timeout = 5,
        PLC_data_array_size_block = 6,
        Flow_status = 7,
        PC_data_array_size = 8,
        file_ID = 40,
        string_start = 41,
        cmd = 71,
        array_start = 72
    };

    public enum PCWriteFlowStatus
    {
        PCFinishedAllOK = 0,
        PCReadyToSend = 1,
        PCWriteArraySize = 2,
        PCWriteCommand = 3,
        PCWriteData = 4,
        PCWriteDone =5
    };

    public enum PCReadFlowStatus
    {
        PCFinishedAllOK =0, 
        PCReadyToRead =21, 
        PCReadArraySize= 22,
        PCReadCommand = 23,
        PCReadData = 24, 
        PCReadDone =25
    };

    public enum ModBusADDR
    {
        /// <summary>
        /// Each value is the number in its name minus 400001, for example ADDR_400201 = 200 and
        /// ADDR_400858 = 857. ADDR_100 and ADDR_END do not follow that pattern.
        /// </summary>
        MODBUSStartAddress = 0,
        ADDR_100 = 100,
        ADDR_400201 = 200,
        ADDR_400266 = 265,
        ADDR_400311 = 310,
        ADDR_400431 = 430,
        ADDR_400537 = 536,
        ADDR_400601 = 600,
        ADDR_400665 = 664,
        ADDR_400729 = 728,
        ADDR_400793 = 792,
        ADDR_400857 = 856,
        ADDR_400858 = 857,
        ADDR_END =858
    };

    public enum ModBusADDR_
    {
        /// <summary>
        /// Here each name carries the raw offset itself, for example ADDR_345 = 345.
        /// </summary>
        MODBUSStartAddress = 0,
        ADDR_100 = 100,
        ADDR_200 = 200,
        ADDR_265 = 265,
        ADDR_345 = 345,
        ADDR_378 = 378,
        ADDR_413 = 413,
        ADDR_477 = 477,
        ADDR_541 = 541,
        ADDR_605 = 605,
        ADDR_669 = 669,
        ADDR_END = 701
    };

    public static class LocalExtensions
    {

        public static int getNumberValue(this mapID id)
        {
            return (int)id;
        }

        /// <summary>
        /// All mapID values lie between 0 and 72, so the ushort cast keeps them unchanged.
        /// </summary>
        public static ushort getUshortValue(this mapID id)
        {
            return (ushort)id;
        }

        public static ushort getUshortValue(this PCWriteFlowStatus id)
        {
            return (ushort)id;
        }
        public static ushort getUshortValue(this PCReadFlowStatus id)
        {
            return (ushort)id;
        }

        public static ushort getUshortValue(this ModBusADDR id)
        {
            return (ushort)id;
        }

        /// <summary>
        /// Assigns the same value to every slot in place; an empty array is left as is, and a null
        /// array throws NullReferenceException on Length. For a reference type T, every slot ends
        /// up holding the same reference.
        /// </summary>
        public static void Fill<T>(this T[] originalArray, T with)
        {
            for (int i = 0; i < originalArray.Length; i++)
            {
                originalArray[i] = with;
            }
        }

    }
}
