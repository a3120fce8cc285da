// Small Modbus TCP client in place of NModbus's Modbus.Device.ModbusIpMaster, which no registry
// here serves. It has only what RALNOVOModbusMap calls: read holding registers (function 3) and
// write multiple registers (function 16), framed with the MBAP header. An exception reply or a
// reply that does not answer the request throws InvalidOperationException; the TcpClient's
// receive timeout applies to every reply.
using System;
using System.IO;
using System.Net.Sockets;

namespace Modbus.Device
{
    /// <summary>
    /// In this stub a Modbus exception reply throws InvalidOperationException, where NModbus throws
    /// its SlaveException. numberOfPoints is not checked against 1 to 125 before sending, unlike
    /// NModbus, which throws ArgumentException; here the server's reply decides.
    /// </summary>
    public class ModbusIpMaster
    {
        private const byte ReadHoldingRegistersFunction = 3;
        private const byte WriteMultipleRegistersFunction = 16;

        private readonly TcpClient client;
        private ushort transactionId;

        private ModbusIpMaster(TcpClient client)
        {
            this.client = client;
        }

        public static ModbusIpMaster CreateIp(TcpClient client)
        {
            return new ModbusIpMaster(client);
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] reply = Transact(slaveAddress, ReadHoldingRegistersFunction, new byte[] { Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) });
            if (reply.Length < 1 || reply[0] != numberOfPoints * 2 || reply.Length != 1 + numberOfPoints * 2)
                throw new InvalidOperationException("Modbus reply does not hold the registers asked for.");
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)((reply[1 + 2 * i] << 8) | reply[2 + 2 * i]);
            return registers;
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] request = new byte[5 + data.Length * 2];
            request[0] = Hi(startAddress);
            request[1] = Lo(startAddress);
            request[2] = Hi((ushort)data.Length);
            request[3] = Lo((ushort)data.Length);
            request[4] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                request[5 + 2 * i] = Hi(data[i]);
                request[6 + 2 * i] = Lo(data[i]);
            }
            byte[] reply = Transact(slaveAddress, WriteMultipleRegistersFunction, request);
            if (reply.Length != 4 || reply[0] != request[0] || reply[1] != request[1] || reply[2] != request[2] || reply[3] != request[3])
                throw new InvalidOperationException("Modbus reply does not confirm the registers written.");
        }

        /// <summary>
        /// Sends one request (function code and data) and returns the data of its reply.
        /// </summary>
        private byte[] Transact(byte unitId, byte function, byte[] data)
        {
            ushort id = ++transactionId;
            byte[] frame = new byte[8 + data.Length];
            frame[0] = Hi(id);
            frame[1] = Lo(id);
            frame[4] = Hi((ushort)(data.Length + 2));
            frame[5] = Lo((ushort)(data.Length + 2));
            frame[6] = unitId;
            frame[7] = function;
            Array.Copy(data, 0, frame, 8, data.Length);

            NetworkStream stream = client.GetStream();
            stream.ReadTimeout = client.ReceiveTimeout > 0 ? client.ReceiveTimeout : System.Threading.Timeout.Infinite;
            stream.Write(frame, 0, frame.Length);

            byte[] header = ReadExactly(stream, 7);
            int length = (header[4] << 8) | header[5];
            if (length < 2)
                throw new InvalidOperationException("Modbus reply is too short.");
            byte[] pdu = ReadExactly(stream, length - 1);
            if (header[0] != frame[0] || header[1] != frame[1] || header[6] != unitId)
                throw new InvalidOperationException("Modbus reply answers another request.");
            if (pdu[0] == (function | 0x80))
                throw new InvalidOperationException(string.Format("Modbus exception code {0} on function {1}.", pdu.Length > 1 ? pdu[1] : 0, function));
            if (pdu[0] != function)
                throw new InvalidOperationException("Modbus reply has another function code.");
            byte[] result = new byte[pdu.Length - 1];
            Array.Copy(pdu, 1, result, 0, result.Length);
            return result;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n;
                try
                {
                    n = stream.Read(buffer, read, count - read);
                }
                catch (IOException ex)
                {
                    throw new InvalidOperationException("No Modbus reply: " + ex.Message, ex);
                }
                if (n == 0)
                    throw new InvalidOperationException("Connection closed before the Modbus reply was complete.");
                read += n;
            }
            return buffer;
        }

        private static byte Hi(ushort value) { return (byte)(value >> 8); }
        private static byte Lo(ushort value) { return (byte)(value & 0xFF); }
    }
}
