/*
 * Runs the Modbus server window (FormMain) and the client window (ModbusClient.Form1) in one
 * process and checks them end to end over TCP, a raw socket and a serial pair, reaching their
 * controls and handlers by name through FormTools. Each window takes its settings from the
 * registry, so StartServer and StartClient write them with RegistryTool before building it. The
 * constructor and Dispose bracket every test: the saved map file and the four static FormMain maps
 * are cleared, and both windows are closed. TagValue keeps its values between tests, which is why
 * every tag is made unique with Tag. Parallel runs are turned off for the assembly because the
 * maps, registry keys and map file are shared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Galvefen;
using Galvefen.Comm;
using Galvefen.Scada;
using ModbusServer;
using Xunit;
using static Galvefen.Tests.FormTools;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galvefen.Tests
{
    public class ModbusTests : IDisposable
    {
        /// <summary>
        /// A path rooted at the current drive; the constructor deletes it so no test starts from a
        /// map an earlier one saved, and the map editor test both saves into it and writes a broken
        /// line to it.
        /// </summary>
        const string sMapFile = @"\ModbusServer\MemoryMap.txt";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own port from FreePort,
        /// used by both windows and by the raw sockets.
        /// </summary>
        int nPort = FreePort();
        FormMain server;
        ModbusClient.Form1 client;

        public ModbusTests()
        {
            File.Delete(sMapFile);
            // The four maps are static on FormMain and outlive the instance, so they are emptied
            // here; a test adds its items before StartServer creates the window.
            foreach (List<MapItem> map in new[] { FormMain.arrayMap01, FormMain.arrayMap02, FormMain.arrayMap03, FormMain.arrayMap04 }) map.Clear();
        }

        public void Dispose()
        {
            // Closes the client before the server, each only if its test created it; xUnit calls
            // this after every test, and ServerAnswersOverSerial also calls it itself.
            if (client != null) client.Close();
            if (server != null) server.Close();
        }

        static string Tag(string name)
        {
            // Appends the 32 hex digits of a new GUID, so Tag("T") gives T followed by them and a
            // test never reads a value that an earlier test left in the static TagValue table.
            return name + Guid.NewGuid().ToString("N");
        }

        static void Map(List<MapItem> map, int address, string tag, byte type)
        {
            // Builds one map row; the tests use data_type 0 for tags whose single register reads
            // back as the written number, and 1 for float items, which the window lists as FLOAT
            // and which span two registers (10 and 11 in the TCP test).
            MapItem mi = new MapItem();
            mi.address = address;
            mi.tag = tag;
            mi.data_type = type;
            map.Add(mi);
        }

        void StartServer(int station, bool bHeader, string sComPort)
        {
            // Settings are saved before the window is built; FormConfig's Get later gives these
            // same values back, as ConfigGivesItsValuesBackAndOkRestartsAndSaves asserts.
            RegistryTool.SaveConfig("ModbusServer", "Protocol", "nStation", station);
            RegistryTool.SaveConfig("ModbusServer", "Protocol", "bUseTcpipHeader", bHeader);
            RegistryTool.SaveConfig("ModbusServer", "Tcp", "nTcpPort", nPort);
            RegistryTool.SaveConfig("ModbusServer", "Serial", "sComPort", sComPort);
            // An earlier server is closed first so a test can restart with other settings on the
            // same port, as the station 5 case does.
            if (server != null) server.Close();
            server = new FormMain();
            server.Show();
        }

        void StartClient(int type, bool bHeader, string sComPort)
        {
            // The client keeps its settings under the PrivoNor key; the TCP tests pass device type
            // 1 and the serial test passes 0, with a header flag that matches the server's.
            RegistryTool.SaveConfig("PrivoNor", "Device", "nDeviceType", type);
            RegistryTool.SaveConfig("PrivoNor", "Tcp", "sTcpIP", "127.0.0.1");
            RegistryTool.SaveConfig("PrivoNor", "Tcp", "nTcpPort", nPort);
            RegistryTool.SaveConfig("PrivoNor", "Tcp", "bUseTcpHeader", bHeader);
            RegistryTool.SaveConfig("PrivoNor", "Serial", "sComPort", sComPort);
            client = new ModbusClient.Form1();
            client.Show();
            // The client must already be connected once its window is shown, so a failed connect
            // stops the test here.
            Assert.Equal("Connected", Field<Label>(client, "labelConnect").Text);
        }

        /// <summary>
        /// Sets 008's Address, Count and Value, presses a function button and gives label1.
        /// </summary>
        string Press(string button, int address, int count, string value)
        {
            // All three inputs are set on every press, Value even when it is empty, so nothing
            // carries over from the previous press.
            Field<NumericUpDown>(client, "numericUpDownAddress").Value = address;
            Field<NumericUpDown>(client, "numericUpDownCount").Value = count;
            Field<TextBox>(client, "textBoxValue").Text = value;
            Call(client, button);
            return Field<Label>(client, "label1").Text;
        }

        /// <summary>
        /// Runs the whole sequence once without and once with the TCP header, giving the same flag
        /// to both ends.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ServerAnswersEveryFunctionOverTcp(bool bHeader)
        {
            string t = Tag("T"), c = Tag("C"), i = Tag("I"), f = Tag("F");
            // Coil 0 is c, discrete input 0 is i, holding registers 0 and 10 are t and the float
            // f, and input register 0 is t again, so a write by function 06 shows up in reads by
            // both 03 and 04.
            Map(FormMain.arrayMap01, 0, c, 0);
            Map(FormMain.arrayMap02, 0, i, 0);
            Map(FormMain.arrayMap03, 0, t, 0);
            Map(FormMain.arrayMap03, 10, f, 1);
            Map(FormMain.arrayMap04, 0, t, 0);
            // i is set before the server starts and is never written over Modbus, so the 01 that
            // function 02 reads comes only from TagValue.
            TagValue.SetCurr(i, "1");
            StartServer(0, bHeader, "Not Used");
            StartClient(1, bHeader, "");

            // 4660 is 0x1234, so the reads that follow show the register in hex as 1234.
            Assert.Equal("Write Function (0x06) O.K", Press("buttonFN06_Click", 0, 1, "4660"));
            Assert.Equal("Data = 1234 ", Press("buttonFN03_Click", 0, 1, ""));
            Assert.Equal("Data = 1234 ", Press("buttonFN04_Click", 0, 1, ""));
            Assert.Equal("Write Function (0x05) O.K", Press("buttonFN05_Click", 0, 1, "1"));
            Assert.Equal("Data = 01 ", Press("buttonFN01_Click", 0, 1, ""));
            Assert.Equal("Data = 01 ", Press("buttonFN02_Click", 0, 1, ""));
            // After this 0x10 write at address 10, the float tag f must hold the single whose bits
            // are 0x12345678, and registers 10 and 11 read back as its high word 1234, then its
            // low word 5678.
            Assert.Equal("Write Function (0x10) O.K", Press("buttonFN10_Click", 10, 1, ""));
            string sValue;
            Assert.True(TagValue.GetCurr(f, out sValue));
            // GetBytes and ToSingle use the same byte order, so this reinterprets the integer's
            // bits as a float rather than converting its value.
            Assert.Equal(BitConverter.ToSingle(BitConverter.GetBytes(0x12345678), 0), ConvertTool.ToSingle(sValue));
            Assert.Equal("Data = 1234 5678 ", Press("buttonFN03_Click", 10, 2, ""));
            // Register 20 has no map item and reads as 0000.
            Assert.Equal("Data = 0000 ", Press("buttonFN03_Click", 20, 1, ""));
        }

        [Fact]
        public void ExceptionReplyAndOtherStationShowTheMessage()
        {
            StartServer(0, false, "Not Used");
            StartClient(1, false, "");
            // A read of 200 registers from address 0 gets an exception reply, shown with its code
            // 03, which Modbus defines as an illegal data value.
            Assert.Equal("Exception reply to Fn 03: code 03", Press("buttonFN03_Click", 0, 200, ""));

            // The server restarts as station 5 while the client keeps its settings;
            // buttonConnect_Click reconnects the client, and its request then gets no reply in
            // time.
            StartServer(5, false, "Not Used");
            Call(client, "buttonConnect_Click");
            Assert.Equal("Timeout: no reply in time.", Press("buttonFN03_Click", 0, 1, ""));
        }

        [Fact]
        public void ServerWaitsForTheRestOfARequest()
        {
            string t = Tag("T");
            Map(FormMain.arrayMap03, 0, t, 0);
            TagValue.SetCurr(t, "258");
            StartServer(0, true, "Not Used");
            using (TcpClient tcp = new TcpClient("127.0.0.1", nPort))
            {
                NetworkStream stream = tcp.GetStream();
                // MBAP header (transaction 7, protocol 0, length 6, unit 0), then function 03 for
                // one register from address 0; only the first 8 bytes, up to the function code, go
                // out before the pause.
                byte[] request = { 0, 7, 0, 0, 0, 6, 0, 3, 0, 0, 0, 1 };
                stream.Write(request, 0, 8);
                // The 200 ms pause lets the server see a partial request; it must keep what it has
                // and answer once the last 4 bytes arrive.
                Thread.Sleep(200);
                stream.Write(request, 8, 4);
                byte[] reply = new byte[11];
                tcp.ReceiveTimeout = 2000;
                // Read can return fewer bytes than asked, so this loops until all 11 are in;
                // ReceiveTimeout makes a Read that waits over 2 s throw.
                for (int n = 0; n < reply.Length; ) n += stream.Read(reply, n, reply.Length - n);
                // The reply echoes transaction 7 and gives length 5 for unit, function, byte count
                // 2 and one register, whose bytes 1 and 2 are 258, as set on t.
                Assert.Equal(new byte[] { 0, 7, 0, 0, 0, 5, 0, 3, 2, 1, 2 }, reply);
            }
        }

        [Fact]
        public void ServerAnswersOverSerial()
        {
            string dir;
            // Gives a socat process and the folder that holds the two ends of the pair, a and b.
            Process socat = PtyPair(out dir);
            try
            {
                Map(FormMain.arrayMap03, 0, Tag("T"), 0);
                // The server opens end b and the client opens end a, the client with device type 0
                // and no header.
                StartServer(0, false, dir + "/b");
                StartClient(0, false, dir + "/a");
                Assert.Equal("Write Function (0x06) O.K", Press("buttonFN06_Click", 0, 1, "77"));
                // 77 is 0x4D, so the register reads back as 004D.
                Assert.Equal("Data = 004D ", Press("buttonFN03_Click", 0, 1, ""));
            }
            finally
            {
                // The windows close before socat is killed; this is in finally, so the process
                // ends even when an assertion fails.
                Dispose();
                socat.Kill();
            }
        }

        [Fact]
        public void WindowListsTheChosenMapWithLiveValues()
        {
            string t = Tag("T");
            Map(FormMain.arrayMap03, 0, t, 0);
            Map(FormMain.arrayMap03, 2, Tag("F"), 1);
            StartServer(0, false, "Not Used");
            // Index 2 picks the third map, arrayMap03, whose two items fill the list.
            Field<ComboBox>(server, "comboBoxFN").SelectedIndex = 2;
            ListView list = Field<ListView>(server, "listView1");
            Assert.Equal(2, list.Items.Count);
            // In each row, SubItems[1] is the tag, [2] the data type and [3] the live value.
            Assert.Equal(t, list.Items[0].SubItems[1].Text);
            Assert.Equal("FLOAT", list.Items[1].SubItems[2].Text);
            TagValue.SetCurr(t, "5");
            // timer1_Tick is called directly in place of the timer; two different values show that
            // each tick reads TagValue again rather than keeping the first value.
            Call(server, "timer1_Tick");
            Assert.Equal("5", list.Items[0].SubItems[3].Text);
            TagValue.SetCurr(t, "6");
            Call(server, "timer1_Tick");
            Assert.Equal("6", list.Items[0].SubItems[3].Text);
        }

        [Fact]
        public void MapEditorAddsChangesDeletesRefusesDuplicateAndSaves()
        {
            string t = Tag("T"), u = Tag("U"), added = Tag("A");
            Map(FormMain.arrayMap03, 0, t, 0);
            Map(FormMain.arrayMap03, 1, u, 0);
            StartServer(0, false, "Not Used");
            bool bRefused = false;
            // Opens FormConfigMap, then runs the handlers in the order listed, each on the next
            // form of the named type: add, pick the tag, press OK, dismiss the message box, then
            // delete and press OK.
            Modal(() => Call(server, "button1_Click"),
                "FormConfigMap", (Action<Form>)(d =>
                {
                    Field<RadioButton>(d, "radioButtonFN03").Checked = true;
                    // Selects the second row, u at address 1, before Add opens SelectTag.
                    Field<ListView>(d, "listView1").Items[1].Selected = true;
                    Call(d, "buttonAdd_Click");
                }),
                "SelectTag", (Action<Form>)(s =>
                {
                    Field<TextBox>(s, "textBoxTag").Text = added;
                    s.DialogResult = DialogResult.OK;
                }),
                "FormConfigMap", (Action<Form>)(d =>
                {
                    // The new item gets address 0, already used by t, and data index 1 (float); OK
                    // must refuse this and keep the dialog open.
                    Field<NumericUpDown>(d, "numericUpDownAddress").Value = 0;
                    Field<ComboBox>(d, "comboBoxData").SelectedIndex = 1;
                    Call(d, "buttonOK_Click");
                }),
                "MessageBoxForm", (Action<Form>)(m => m.Close()),
                "FormConfigMap", (Action<Form>)(d =>
                {
                    // The dialog is still visible after the message box closed, which means OK did
                    // not close it on the duplicate address.
                    bRefused = d.Visible;
                    ListView list = Field<ListView>(d, "listView1");
                    list.Items[0].Selected = true;
                    // Deleting t, row 0, removes the clash, so this OK is accepted and saves the
                    // map.
                    Call(d, "buttonDelete_Click");
                    Call(d, "buttonOK_Click");
                }));
            Assert.True(bRefused);
            // Expected rows as address,tag,data_type: the added float at 0, then u at 1.
            string[] expected = { "0," + added + ",1", "1," + u + ",0" };
            Assert.Equal(expected, FormMain.arrayMap03.ConvertAll(m => m.address + "," + m.tag + "," + m.data_type));
            FormMain.arrayMap03.Clear();
            // Clearing the list and reloading from the file gives the same rows, which shows that
            // OK wrote them to sMapFile.
            Call(server, "LoadMemoryMap");
            Assert.Equal(expected, FormMain.arrayMap03.ConvertAll(m => m.address + "," + m.tag + "," + m.data_type));

            // A line that ends before its tag: the window's next tick must not throw.
            File.WriteAllText(sMapFile, "4,5\n");
            Call(server, "LoadMemoryMap");
            Call(server, "FillList");
            Call(server, "timer1_Tick");
            // The list's first column shows 5 for that line.
            Assert.Equal("5", Field<ListView>(server, "listView1").Items[0].Text);
        }

        [Fact]
        public void ServerClosesAConnectionThatTheClientClosed()
        {
            StartServer(0, false, "Not Used");
            using (TcpClient c = new TcpClient("127.0.0.1", nPort))
            {
                // Shutting down the send side tells the server the client is done; the server must
                // close its side, so Receive returns 0 within 3 s instead of throwing on timeout.
                c.Client.Shutdown(SocketShutdown.Send);
                c.Client.ReceiveTimeout = 3000;
                Assert.Equal(0, c.Client.Receive(new byte[1]));
            }
        }

        [Fact]
        public void ConfigGivesItsValuesBackAndOkRestartsAndSaves()
        {
            StartServer(0, true, "Not Used");
            // nStation and nGotPort start at -1, so the assertion fails if Get never fills them.
            int nNewPort = FreePort(), nStation = -1, nGotPort = -1, nBaud;
            string sCom = null;
            bool bHeader = false;
            Modal(() => Call(server, "menuItemViewConfig_Click"), "FormConfig", (Action<Form>)(d =>
            {
                ((ModbusServer.FormConfig)d).Get(out nStation, out nGotPort, out sCom, out nBaud, out bHeader);
                // A new port and station 3 are typed in before OK.
                Field<TextBox>(d, "textBoxTcpPort").Text = nNewPort.ToString();
                Field<TextBox>(d, "textBoxStation").Text = "3";
                Call(d, "buttonOK_Click");
            }));
            // Get gives back exactly the values StartServer saved.
            Assert.Equal(new object[] { 0, nPort, "Not Used", true }, new object[] { nStation, nGotPort, sCom, bHeader });
            // The server now accepts on the new port and refuses the old one, which means OK
            // restarted its listener; both new values are also saved to the registry.
            new TcpClient("127.0.0.1", nNewPort).Close();
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", nPort));
            Assert.Equal(nNewPort, RegistryTool.LoadConfig("ModbusServer", "Tcp", "nTcpPort", 0));
            Assert.Equal(3, RegistryTool.LoadConfig("ModbusServer", "Protocol", "nStation", 0));
        }

        [Fact]
        public void ServerStatusListsAConnectedClient()
        {
            StartServer(0, false, "Not Used");
            StartClient(1, false, "");
            DeviceTcpListener listener = Field<DeviceTcpListener>(server, "myTcpListner");
            // Waits up to 50 times 50 ms, 2.5 s in all, for the listener to record the client's
            // connection, which can lag behind StartClient.
            for (int i = 0; i < 50 && listener.GetConnections().Count == 0; i++) Thread.Sleep(50);
            List<string> rows = new List<string>();
            Modal(() => Call(server, "menuItemViewServerStatus_Click"), "FormViewList", (Action<Form>)(d =>
            {
                foreach (ListViewItem item in Field<ListView>(d, "listView1").Items) rows.Add(item.Text);
                d.Close();
            }));
            Assert.Single(rows);
            // The single row starts with the transport and the client's address, followed by its
            // port.
            Assert.StartsWith("TCP/IP 127.0.0.1:", rows[0]);
        }
    }
}
