/*
 * Groups any number of file maps in a public list together with a single command value set through
 * the constructor.
 */
using System.Collections.Generic;

namespace SybeRex
{
    public class FileMAPCollection
    {
        public ushort command;
        public  List<ArrayFileMAP> FileMAPs = new List<ArrayFileMAP>();
        public FileMAPCollection()
        {

        }

        public FileMAPCollection(ushort command)
        {
            this.command = command;
        }
    }

    
}
