// A plain stand-in for the unit's PLC, which these machines lack. It serves Modbus TCP holding
// registers (functions 3 and 16 only) on 127.0.0.1 and answers the handshake RALNOVOModbusMap
// drives, and nothing more:
// - register 0 holds the PLC software version, register 5 the timeout in ms that it reports;
// - a write of X to register 7 (Flow_status) sets register 1 (ACK_status) to X;
// - X = 3 (PCWriteCommand) takes the command from register 71 (the map then overwrites register
//   71 with its data frame); X = 4 (PCWriteData) keeps a copy of registers 10..999 under that
//   command and the file ID in register 40;
// - X = 24 (PCReadData) puts back into registers 10..999 the copy kept under the command in
//   register 71 and the file ID in register 40 (zeros where none was kept), leaving registers 40
//   and 71 as the PC wrote them.
// Usage: mono PlcStandIn.exe [port] [version]   (default port 502, version 11000)
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PlcStandIn
{
    public class PlcServer : IDisposable
    {
        private const int RegisterCount = 1000;
        private const int DataStart = 10;
        private const int FileIdRegister = 40;
        private const int CommandRegister = 71;
        private const int FlowStatusRegister = 7;

        private readonly object sync = new object();
        private readonly ushort[] registers = new ushort[RegisterCount];
        private readonly Dictionary<int, ushort[]> copies = new Dictionary<int, ushort[]>();
        private readonly TcpListener listener;
        private Thread thread;
        private TcpClient current;
        private ushort writeCommand;

        public PlcServer(int port = 502, ushort version = 11000)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            Version = version;
            TimeoutMs = 2000;
        }

        /// <summary>The port listened on; the bound one once started with port 0.</summary>
        public int Port { get; private set; }

        public ushort Version
        {
            get { lock (sync) return registers[0]; }
            set { lock (sync) registers[0] = value; }
        }

        public ushort TimeoutMs
        {
            get { lock (sync) return registers[5]; }
            set { lock (sync) registers[5] = value; }
        }

        public void Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            thread = new Thread(Serve) { IsBackground = true, Name = "PlcStandIn" };
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (sync)
            {
                if (current != null)
                    current.Close();
            }
            if (thread != null)
                thread.Join(2000);
        }

        public void Dispose()
        {
            Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                lock (sync) current = client;
                try
                {
                    client.NoDelay = true;
                    NetworkStream stream = client.GetStream();
                    byte[] header;
                    while ((header = ReadExactly(stream, 7)) != null)
                    {
                        int length = (header[4] << 8) | header[5];
                        byte[] pdu = length >= 2 ? ReadExactly(stream, length - 1) : null;
                        if (pdu == null)
                            break;
                        byte[] reply = Answer(pdu);
                        byte[] frame = new byte[7 + reply.Length];
                        Array.Copy(header, frame, 4);
                        frame[4] = (byte)((reply.Length + 1) >> 8);
                        frame[5] = (byte)(reply.Length + 1);
                        frame[6] = header[6];
                        Array.Copy(reply, 0, frame, 7, reply.Length);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
                catch (Exception)
                {
                    // the connection broke or was closed by Stop: take the next one
                }
                lock (sync) current = null;
                client.Close();
            }
        }

        /// <summary>Answers one request PDU (function code and data) with the reply PDU.</summary>
        private byte[] Answer(byte[] pdu)
        {
            byte function = pdu[0];
            if ((function != 3 && function != 16) || pdu.Length < 5)
                return new byte[] { (byte)(function | 0x80), 1 };
            int start = (pdu[1] << 8) | pdu[2];
            int count = (pdu[3] << 8) | pdu[4];
            if (count < 1 || count > 125 || start + count > RegisterCount || (function == 16 && pdu.Length != 6 + count * 2))
                return new byte[] { (byte)(function | 0x80), 2 };
            lock (sync)
            {
                if (function == 3)
                {
                    byte[] reply = new byte[2 + count * 2];
                    reply[0] = 3;
                    reply[1] = (byte)(count * 2);
                    for (int i = 0; i < count; i++)
                    {
                        reply[2 + 2 * i] = (byte)(registers[start + i] >> 8);
                        reply[3 + 2 * i] = (byte)registers[start + i];
                    }
                    return reply;
                }
                for (int i = 0; i < count; i++)
                    registers[start + i] = (ushort)((pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]);
                if (start <= FlowStatusRegister && FlowStatusRegister < start + count)
                    Flow(registers[FlowStatusRegister]);
                return new byte[] { 16, pdu[1], pdu[2], pdu[3], pdu[4] };
            }
        }

        private void Flow(ushort flow)
        {
            registers[1] = flow;
            switch (flow)
            {
                case 3: // PCWriteCommand
                    writeCommand = registers[CommandRegister];
                    break;
                case 4: // PCWriteData
                    ushort[] copy = new ushort[RegisterCount - DataStart];
                    Array.Copy(registers, DataStart, copy, 0, copy.Length);
                    copies[Key(writeCommand, registers[FileIdRegister])] = copy;
                    break;
                case 24: // PCReadData
                    ushort fileId = registers[FileIdRegister], command = registers[CommandRegister];
                    ushort[] kept;
                    if (copies.TryGetValue(Key(command, fileId), out kept))
                        Array.Copy(kept, 0, registers, DataStart, kept.Length);
                    else
                        Array.Clear(registers, DataStart, RegisterCount - DataStart);
                    registers[FileIdRegister] = fileId;
                    registers[CommandRegister] = command;
                    break;
            }
        }

        private static int Key(ushort command, ushort fileId)
        {
            return (command << 16) | fileId;
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    return null;
                read += n;
            }
            return buffer;
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 502;
            ushort version = args.Length > 1 ? ushort.Parse(args[1]) : (ushort)11000;
            using (PlcServer server = new PlcServer(port, version))
            {
                server.Start();
                Console.WriteLine("PLC stand-in listening on 127.0.0.1:{0}, software version {1}. Enter or Ctrl+C stops it.", server.Port, version);
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                Thread input = new Thread(() =>
                {
                    // Enter stops; a closed stdin (started in the background) does not.
                    if (Console.In.ReadLine() != null)
                        stop.Set();
                }) { IsBackground = true };
                input.Start();
                stop.WaitOne();
            }
            return 0;
        }
    }
}
