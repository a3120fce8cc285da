/*
 * Exception type with the three standard constructors, passing message and inner exception to the
 * base class.
 */
using System;

namespace SybeRex
{
    public class CancelException : System.Exception
    {
        public CancelException()
        {
        }

        public CancelException(string message)
            : base(message)
        {
        }

        public CancelException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
