/*
 * Numeric message codes: informational ones sit in the 100s, and timeouts, exceptions, errors and
 * warnings start at 10000.
 */
using System;

namespace HybridFoamaticUserInterface
{
    public enum MessageCode
    {
        /// <summary>
        /// none is -1, outside both ranges.
        /// </summary>
        none = -1,
        Info = 100, ProcessInfo = 101, GetInfo = 102, SendInfo = 103,
        Timeout = 10000, WrongPLCSWVersion = 10001, CancelException = 10002, Exception = 10003,
        ErrorInFlowSequence = 10004, WarningInFlowSequence = 10005, NoSDCardPressend = 10006

    }
}
