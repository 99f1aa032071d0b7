/*
 * Runs D4AConnection over ModbusAscii over UsbCsWrapper against a simulated D4A, so the whole
 * transport stack is exercised. Each test opens its own connection by serial number. Items written
 * with PutItems must come back from GetItems, and a dropped or never-found device must surface as
 * IOException.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace CalbeVik.Tests
{
    /// <summary>
    /// The USB transport against the D2XX stand-in (stubs/ftd2xx), whose simulated D4A has the serial number D4A00001.
    /// </summary>
    public class UsbStubTests
    {
        [Fact]
        public void ConnectionReadsVersionAndKeepsWrittenItems()
        {
            var conn = new D4AConnection(new ModbusAscii(new UsbCsWrapper("D4A00001")));
            try
            {
                // The ItemDef comes from the connected device, which reports version 116.
                Assert.Equal(116, conn.ItemDef.Version);
                var names = new List<string> { "eVsTANK1VolHighSP", "eVdTANK1Diameter" };
                var items = new List<D4AItem> { conn.ItemDef.GetNewItem(names[0]), conn.ItemDef.GetNewItem(names[1]) };
                items[0].SetInt16Val(0, 8500);
                // The words {1, 4464} make 65536 + 4464 = 70000, high word first, as GetInt32Val
                // reads back.
                items[1].SetWordArray(new ushort[] { 1, 4464 });
                conn.PutItems(items, D4AOp.NullProgressCallback);

                var read = new List<D4AItem>(conn.GetItems(names, D4AOp.NullProgressCallback));
                Assert.Equal(8500, read[0].GetInt16Val(0));
                Assert.Equal(70000, read[1].GetInt32Val(0));
            }
            finally
            {
                conn.Close();
            }
        }

        [Fact]
        public void HistoryWriteReportsADroppedConnection()
        {
            var usb = new UsbCsWrapper("D4A00001");
            var conn = new D4AConnection(new ModbusAscii(usb));
            // Closing the port after the connection is built makes the next transfer fail, and
            // WriteHistoryToD4A must report that as IOException.
            usb.ClosePort();
            var env = new D4AItemEnvironment(conn.ItemDef);
            foreach (string name in conn.ItemDef.GetItemNames())
                env.PutItem(conn.ItemDef.GetNewItem(name));
            var writer = new D4AEnvironmentWriter { Environment = env, Connection = conn };
            writer.NewOperationName += delegate { };
            writer.ProgressMade += delegate { };
            Assert.Throws<IOException>(() => writer.WriteHistoryToD4A());
        }

        [Fact]
        public void UnknownSerialNumberFailsToOpen()
        {
            Assert.Throws<IOException>(() => new ModbusAscii(new UsbCsWrapper("D4A99999")));
        }
    }
}
