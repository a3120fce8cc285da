// Stand-in for the ASComm Allen-Bradley Logix driver (AutomatedSolutions.Win.Comm.AB.Logix).
// Only the members that Form1's hidden debug button names are here. No Logix controller is
// reached: a read of an item without a device throws, which Form1 logs as a read error.
using System;

namespace AutomatedSolutions.Win.Comm.AB
{
    public static class Logix
    {
        public enum Model { ControlLogix = 0, CompactLogix = 1 }

        public static class Net
        {
            public class Channel { }
        }

        public class Device
        {
            public Model Model { get; set; }
        }

        public class Group { }

        public class Item
        {
            public Device Device { get; set; }
            public int Elements { get; set; } = 1;
            public object Values { get; private set; }
            public string Quality { get; private set; } = "Bad";

            public void Read()
            {
                if (Device == null)
                    throw new InvalidOperationException("No Logix device is connected.");
                Values = new object[Elements];
                Quality = "Good";
            }
        }
    }
}
