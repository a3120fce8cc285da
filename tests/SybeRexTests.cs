/*
 * Exercises the RALNOVOModbusMap link against a PlcServer on this machine. Run points a map at the
 * server, starts SendData or GetData, and collects the onSend, onGet and onError events with the
 * MessageCode each one left. One test sends blocks, files, named groups and I/O configuration,
 * reads them into an empty map, and checks the fixed counts and empty entries that come back.
 * Other tests cover cancellation, the main timeout, a refused version, a missing server and the
 * argument checks of the block and file types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using PlcStandIn;
using SybeRex;
using Xunit;

namespace Tests
{
    public class SybeRexTests
    {
        private static ushort[] Values(int seed, int length)
        {
            // Gives consecutive values from seed; for example, Values(100, 3) gives 100, 101, 102.
            // Distinct seeds keep every sent array distinguishable.
            return Enumerable.Range(seed, length).Select(v => (ushort)v).ToArray();
        }

        /// <summary>Runs SendData or GetData until the flow ends and returns its events with their MessageCode.</summary>
        private static string Run(RALNOVOModbusMap map, int port, bool send)
        {
            List<string> events = new List<string>();
            ManualResetEvent done = new ManualResetEvent(false);
            EventHandler on(string name) => (s, e) =>
            {
                // The lock guards the list because events arrive while the test thread waits
                // below.
                lock (events) events.Add(name + " " + map.MessageCode);
                // onSend and onGet end the flow, as does onError with 10003. Any other error, such
                // as 10001, is logged and the flow continues, giving "onError 10001, onSend 100".
                if (name != "onError" || map.MessageCode == 10003)
                    done.Set();
            };
            map.IPAddress = "127.0.0.1";
            map.Port = port;
            map.onSend += on("onSend");
            map.onGet += on("onGet");
            map.onError += on("onError");
            if (send) map.SendData(); else map.GetData();
            // Fails after 30 s instead of hanging when no ending event arrives.
            Assert.True(done.WaitOne(30000), "the flow did not end");
            lock (events) return string.Join(", ", events);
        }

        [Fact]
        public void SetupThatWasSentIsGotBack()
        {
            // Port 0 lets the server take a free port, read back through plc.Port.
            using (PlcServer plc = new PlcServer(0))
            {
                plc.Start();
                RALNOVOModbusMap send = new RALNOVOModbusMap();
                // Only blocks 1 and 2 are filled, with options id + 2 and arrays seeded from id *
                // 100 and id * 200.
                for (ushort id = 1; id <= 2; id++)
                    send.PLCBlockData.Add(new ArrayBlockMAP { BlockID = id, BlockName = "Activity " + id, BlockOptions = (ushort)(id + 2),
                        BlockStepArray = Values(id * 100, 32), BlockParameterArray = Values(id * 200, 32), SetBlocks3 = true });
                for (ushort id = 1; id <= 2; id++)
                    send.PLCFileData.Add(new ArrayFileMAP(id, true) { FileName = "Program " + id, BlockArray = Values(id, 32),
                        BlockDynParPressureArray = Values(id + 10, 32), BlockDynParSecondsArray = Values(id + 20, 32),
                        BlockDynParProduct1Array = Values(id + 30, 32), BlockDynParProduct2Array = Values(id + 40, 32),
                        BlockDynParArea1 = Values(id + 50, 32), BlockDynParArea2 = Values(id + 60, 32), BlockDynParArea3 = Values(id + 70, 32),
                        BlockDynParArea4 = Values(id + 80, 32), BlockDynParArea5 = Values(id + 90, 32) });
                // The groups carry commands 1, 2 and 10, which the read below returns in that
                // order.
                FileMAPCollection products = new FileMAPCollection(1), areas = new FileMAPCollection(2), machine = new FileMAPCollection(10);
                products.FileMAPs.Add(new ArrayFileMAP(1, "Foam"));
                products.FileMAPs.Add(new ArrayFileMAP(2, "Disinfection"));
                for (ushort id = 1; id <= 32; id++)
                    areas.FileMAPs.Add(new ArrayFileMAP(id, "Area " + id));
                machine.FileMAPs.Add(new ArrayFileMAP(1, "Line 7") { MachineType = 2, PanelPresScalType = 25 });
                send.fileMAPCollection = new List<FileMAPCollection> { products, areas, machine };
                send.SetConfig4 = true;
                // There are 45 output entries and 60 input entries, and each array is seeded
                // differently.
                send.OutputConfig = Values(1, 45);
                send.OutputIndexConfig = Values(2, 45);
                send.InputConfig = Values(3, 60);
                send.InputIndexConfig = Values(4, 60);
                send.InputIndexPauseTimeout = Values(5, 60);
                send.NumberOfSlaveUnits = 3;
                // A successful send ends with MessageCode 100 and no error, and a successful read
                // ends with 102.
                Assert.Equal("onSend 100", Run(send, plc.Port, true));

                RALNOVOModbusMap get = new RALNOVOModbusMap { SetConfig4 = true, fileMAPCollection = new List<FileMAPCollection>() };
                Assert.Equal("onGet 102", Run(get, plc.Port, false));

                // The read returns all 10 block slots whatever was sent. A block sits at its
                // BlockID minus 1, and unsent slot 3 has an empty name.
                Assert.Equal(10, get.PLCBlockData.Count);
                foreach (ArrayBlockMAP sent in send.PLCBlockData)
                {
                    ArrayBlockMAP got = get.PLCBlockData[sent.BlockID - 1];
                    Assert.Equal(new object[] { sent.BlockID, sent.BlockName, sent.BlockOptions }, new object[] { got.BlockID, got.BlockName, got.BlockOptions });
                    Assert.Equal(sent.BlockStepArray, got.BlockStepArray);
                    Assert.Equal(sent.BlockParameterArray, got.BlockParameterArray);
                }
                Assert.Equal("", get.PLCBlockData[2].BlockName);

                // Likewise the read returns 16 file slots, each at its FileID minus 1.
                Assert.Equal(16, get.PLCFileData.Count);
                foreach (ArrayFileMAP sent in send.PLCFileData)
                {
                    ArrayFileMAP got = get.PLCFileData[sent.FileID - 1];
                    Assert.Equal(sent.FileID, got.FileID);
                    Assert.Equal(sent.FileName, got.FileName);
                    Func<ArrayFileMAP, ushort[][]> arrays = f => new[] { f.BlockArray, f.BlockDynParPressureArray, f.BlockDynParSecondsArray,
                        f.BlockDynParProduct1Array, f.BlockDynParProduct2Array, f.BlockDynParArea1, f.BlockDynParArea2, f.BlockDynParArea3,
                        f.BlockDynParArea4, f.BlockDynParArea5 };
                    Assert.Equal(arrays(sent), arrays(got));
                }
                Assert.Equal("", get.PLCFileData[2].FileName);

                // The read fills the empty collection with the three groups in command order.
                Assert.Equal(new ushort[] { 1, 2, 10 }, get.fileMAPCollection.Select(g => g.command));
                foreach (FileMAPCollection sent in send.fileMAPCollection)
                {
                    List<ArrayFileMAP> got = get.fileMAPCollection.Single(g => g.command == sent.command).FileMAPs;
                    // The sent entries come first in each group, compared by ID, name, machine
                    // type and pressure scaling.
                    Assert.Equal(sent.FileMAPs.Select(f => f.FileID + " " + f.FileName + " " + f.MachineType + " " + f.PanelPresScalType),
                        got.Take(sent.FileMAPs.Count).Select(f => f.FileID + " " + f.FileName + " " + f.MachineType + " " + f.PanelPresScalType));
                }
                // The products group comes back with four entries, so its two unsent ones have
                // empty names.
                Assert.Equal(new[] { "", "" }, get.fileMAPCollection[0].FileMAPs.Skip(2).Select(f => f.FileName));

                Assert.Equal(send.OutputConfig, get.OutputConfig);
                Assert.Equal(send.OutputIndexConfig, get.OutputIndexConfig);
                Assert.Equal(send.InputConfig, get.InputConfig);
                Assert.Equal(send.InputIndexConfig, get.InputIndexConfig);
                Assert.Equal(send.InputIndexPauseTimeout, get.InputIndexPauseTimeout);
                Assert.Equal(3, get.NumberOfSlaveUnits);

                // A second read into the same collection gives one group a command again.
                Assert.Equal("onGet 102", Run(get, plc.Port, false));
                // There are still exactly three groups after the second read, so reading again
                // does not add to the list.
                Assert.Equal(new ushort[] { 1, 2, 10 }, get.fileMAPCollection.Select(g => g.command));
            }
        }

        [Fact]
        public void ReadThatIsCancelledOrOutlastsTheMainTimeoutEndsWithOnError()
        {
            using (PlcServer plc = new PlcServer(0))
            {
                plc.Start();
                // Cancelled while the link waits for its progress handler.
                RALNOVOModbusMap map = new RALNOVOModbusMap { IPAddress = "127.0.0.1", Port = plc.Port };
                ManualResetEvent waiting = new ManualResetEvent(false), release = new ManualResetEvent(false);
                List<int> codes = new List<int>();
                // The progress handler blocks until released, holding the read at a known point
                // while Cancel runs.
                map.onProcess += (s, e) => { waiting.Set(); release.WaitOne(5000); };
                map.onError += (s, e) => { lock (codes) codes.Add(map.MessageCode); };
                map.GetData();
                Assert.True(waiting.WaitOne(5000));
                // Cancel returns true within 5 s even though the handler is still blocked.
                Assert.True(map.Cancel(5000));
                release.Set();
                // Checked just after release: 10002 is the only error recorded by then.
                lock (codes) Assert.Equal(new[] { 10002 }, codes);

                // A read that runs past the main timeout (here 0 s) is reported, not thrown.
                RALNOVOModbusMap slow = new RALNOVOModbusMap { IPAddress = "127.0.0.1", Port = plc.Port };
                // The main timeout is a private field, set to 0 by reflection so the read outlasts
                // it at once.
                typeof(RALNOVOModbusMap).GetField("MainTimeoutSec", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(slow, 0);
                ManualResetEvent timedOut = new ManualResetEvent(false);
                // Only code 10000 counts here, and other errors are ignored.
                slow.onError += (s, e) => { if (slow.MessageCode == 10000) timedOut.Set(); };
                slow.GetData();
                Assert.True(timedOut.WaitOne(5000));
            }
        }

        [Fact]
        public void WrongPlcVersionOrNoPlcRaisesOnError()
        {
            using (PlcServer plc = new PlcServer(0, 20000))
            {
                plc.Start();
                // With the second argument 20000 the send reports 10001 first. Run does not stop
                // on that code, and the send still ends with onSend 100.
                Assert.Equal("onError 10001, onSend 100", Run(new RALNOVOModbusMap(), plc.Port, true));
            }
            // Binding port 0 and stopping again yields a port nobody listens on, so the read ends
            // with 10003.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Assert.Equal("onError 10003", Run(new RALNOVOModbusMap(), port, false));
        }

        [Fact]
        public void BlockIdOutOfRangeAndLongNamesThrow()
        {
            // BlockID must lie between 1 and 10, and names may hold at most 30 characters. The
            // last line shows both limits are accepted.
            Assert.Throws<ArgumentException>(() => new ArrayBlockMAP { BlockID = 0 });
            Assert.Throws<ArgumentException>(() => new ArrayBlockMAP { BlockID = 11 });
            Assert.Throws<ArgumentException>(() => new ArrayBlockMAP { BlockName = new string('x', 31) });
            Assert.Throws<ArgumentException>(() => new ArrayFileMAP { FileName = new string('x', 31) });
            new ArrayBlockMAP { BlockID = 10, BlockName = new string('x', 30) };
        }
    }
}
