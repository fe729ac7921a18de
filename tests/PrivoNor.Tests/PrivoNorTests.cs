/*
 * These tests check the PrivoNor main form against a DeviceTcpListener on loopback that serves
 * PrivoNorController. They press the form's private handlers and read its labels by reflection
 * through FormTools. The listener and its port are static, so the first test instance starts them
 * and every later instance reuses them. Each instance saves TCP settings and then builds a fresh
 * FormMain, so FormMain_Load connects to that listener. Test parallelization is off for the
 * assembly because the tests share the listener, the controller's static state and the saved
 * configuration.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Galvefen.Comm;
using PrivoNor;
using PrivoNorDevice;
using Xunit;
using static Galvefen.Tests.FormTools;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrivoNor.Tests
{
    public class PrivoNorTests : IDisposable
    {
        /// <summary>
        /// Static, because xUnit builds a new instance for each test, and the listener has to
        /// outlive each of those instances.
        /// </summary>
        static int nPort;
        static DeviceTcpListener standIn;
        FormMain form;

        public PrivoNorTests()
        {
            if (standIn == null)
            {
                // FreePort only returns a loopback port that was free a moment ago; the listener
                // then binds to that port.
                nPort = FreePort();
                standIn = new DeviceTcpListener();
                // Init takes a factory of PrivoNorController, and the test fails here if the
                // listener cannot start.
                Assert.True(standIn.Init(() => new PrivoNorController(), nPort));
            }
            // This runs before the form is built and on every test, so settings changed by an
            // earlier test are reset to this listener.
            SaveTcp(nPort);
            form = new FormMain();
        }

        public void Dispose()
        {
            // The form's close handler runs before Dispose, in the order a real close would run
            // them.
            Call(form, "FormMain_Closed");
            form.Dispose();
        }

        static void SaveTcp(int port)
        {
            // Device type 1 is the value saved after choosing radioButtonDeviceTcpip in the config
            // dialog (see the assertion at the end of ConfigOkSavesAndReconnectsCancelKeeps); 0
            // selects serial.
            Galvefen.RegistryTool.SaveConfig("PrivoNor", "Device", "nDeviceType", 1);
            Galvefen.RegistryTool.SaveConfig("PrivoNor", "Tcp", "sTcpIP", "127.0.0.1");
            Galvefen.RegistryTool.SaveConfig("PrivoNor", "Tcp", "nTcpPort", port);
        }

        string Text(string label)
        {
            return Field<Label>(form, label).Text;
        }

        void Configure(Action<Form> fill, string button)
        {
            // The config dialog is modal, so Modal waits until a form named FormConfig is on top,
            // fills it and then calls the named button handler on it.
            Modal(() => Call(form, "buttonConfig_Click"), "FormConfig", (Action<Form>)(fc =>
            {
                fill(fc);
                Call(fc, button);
            }));
        }

        [Fact]
        public void LoadConnectsBySavedSettings()
        {
            Call(form, "FormMain_Load");
            Assert.Equal("Connected", Text("labelConnect"));
            Assert.Equal("TCP/IP 127.0.0.1:" + nPort, Text("label2"));
        }

        [Fact]
        public void ConfigOkSavesAndReconnectsCancelKeeps()
        {
            // Nothing listens on a port that was just freed, so the load must fail to connect.
            SaveTcp(FreePort());
            Call(form, "FormMain_Load");
            Assert.Equal("Disconnected", Text("labelConnect"));

            Configure(fc => Field<TextBox>(fc, "textBoxTcpPort").Text = "1", "buttonCancel_Click");
            // Cancel must not save: after reloading, the port is still not the 1 typed into the
            // box.
            FormConfig.LoadConfig();
            Assert.NotEqual(1, FormConfig.nTcpPort);

            Configure(fc =>
            {
                Field<RadioButton>(fc, "radioButtonDeviceTcpip").Checked = true;
                Field<TextBox>(fc, "textBoxIP").Text = "127.0.0.1";
                Field<TextBox>(fc, "textBoxTcpPort").Text = nPort.ToString();
            }, "buttonOK_Click");
            Assert.Equal("Connected", Text("labelConnect"));
            // The field is zeroed first, so the next assertion shows the port came back from the
            // saved configuration and not from memory.
            FormConfig.nTcpPort = 0;
            FormConfig.LoadConfig();
            Assert.Equal(nPort, FormConfig.nTcpPort);
            Assert.Equal(1, FormConfig.nDeviceType);
        }

        [Fact]
        public void DisconnectThenConnect()
        {
            Call(form, "FormMain_Load");
            Call(form, "buttonDisconnect_Click");
            Assert.Equal("Disconnected", Text("labelConnect"));
            Call(form, "buttonConnect_Click");
            Assert.Equal("Connected", Text("labelConnect"));
        }

        [Fact]
        public void SetVersionShowsTheControllersVersion()
        {
            Call(form, "FormMain_Load");
            Call(form, "buttonSetVersion_Click");
            Assert.Equal(PrivoNorController.sVersion, Text("label1"));
        }

        [Fact]
        public void WriteTextsThenReadThemAtTheirAddresses()
        {
            Call(form, "FormMain_Load");
            Call(form, "buttonWT_Click");
            Assert.Equal("O.K Write.", Text("label1"));
            Call(form, "buttonRT_Click");
            // The read covers ten text slots; the two written texts appear in the sixth and
            // seventh, and the rest are empty.
            Assert.Equal("Data = '' '' '' '' '' 'Hello Text1' 'Hello Text2' '' '' '' ", Text("label1"));
        }

        [Fact]
        public void WriteWordsThenReadThem()
        {
            Call(form, "FormMain_Load");
            Call(form, "buttonWriteWordBlock_Click");
            Call(form, "buttonReadWordBlock_Click");
            // Words are shown as four hex digits each, and only the first two values are checked.
            Assert.StartsWith("Data = 000C 0017 ", Text("label1"));
        }

        [Fact]
        public void ReadDoublesThatAnotherClientWrote()
        {
            // A second client writes two numbers over its own connection and closes it before the
            // form connects. The form's later read shows the values stay on the listener's side.
            ProtocolPrivoNor client = new ProtocolPrivoNor();
            DeviceTcp device = new DeviceTcp();
            Assert.True(device.Init(client, "127.0.0.1", nPort));
            Assert.Equal(EnumProtocolReturnCode.Success, client.WriteNumericBlock(0, 0, 0, 2, new string[] { "1.5", "-2.25" }, "WU"));
            device.UnInit();

            Call(form, "FormMain_Load");
            Call(form, "buttonRU_Click");
            // The two written values come first, and the remaining eight slots read as zero.
            Assert.Equal("Data = 1.5, -2.25, 0, 0, 0, 0, 0, 0, 0, 0, ", Text("label1"));
        }

        [Fact]
        public void WriteBitSetsTheControllersBit()
        {
            // bits is static and shared by every test, so it is cleared first; that way only the
            // write can set it.
            PrivoNorController.bits[0] = false;
            Call(form, "FormMain_Load");
            Call(form, "buttonWriteBit_Click");
            Assert.Equal("O.K Write Bit.", Text("label1"));
            Assert.True(PrivoNorController.bits[0]);
        }

        [Fact]
        public void ErrorReplyAndNoReplyShowTheMessage()
        {
            ProtocolPrivoNor protocol = Field<ProtocolPrivoNor>(form, "myProtocol");
            Call(form, "FormMain_Load");
            // Address 99 draws an error reply, and the controller's message text is kept in
            // sErrorMessage.
            Assert.Equal(EnumProtocolReturnCode.ErrorReply, protocol.ReadBlock(0, 99, 0, 10, "RT"));
            Assert.Equal("Address out of range", protocol.sErrorMessage);

            // This listener accepts the connection but never answers, so the version request must
            // time out. Port 0 lets the system choose the port.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // Only the in-memory port is changed, not the saved one, before the connect handler
            // reconnects.
            FormConfig.nTcpPort = ((IPEndPoint)silent.LocalEndpoint).Port;
            Call(form, "buttonConnect_Click");
            Call(form, "buttonSetVersion_Click");
            silent.Stop();
            Assert.Equal("Timeout: no reply in time.", Text("label1"));
        }

        [Fact]
        public void SerialWriteTextsThenReadThem()
        {
            string dir;
            Process socat = PtyPair(out dir);
            DeviceSerial controller = new DeviceSerial();
            try
            {
                // The controller opens the b end and the form opens the a end of the pty pair.
                Assert.True(controller.Init(new PrivoNorController(), dir + "/b", 115200), controller.sMessage + " (is stubs/serial/ptyioctl.so in LD_PRELOAD?)");
                Galvefen.RegistryTool.SaveConfig("PrivoNor", "Device", "nDeviceType", 0);
                Galvefen.RegistryTool.SaveConfig("PrivoNor", "Serial", "sComPort", dir + "/a");
                Call(form, "FormMain_Load");
                Assert.Equal("Connected", Text("labelConnect"));
                Call(form, "buttonWT_Click");
                Call(form, "buttonRT_Click");
                Assert.Equal("Data = '' '' '' '' '' 'Hello Text1' 'Hello Text2' '' '' '' ", Text("label1"));
            }
            finally
            {
                // The form's port, the controller and socat are closed even if an assertion fails;
                // Dispose then runs the form's close handler again.
                Call(form, "FormMain_Closed");
                controller.UnInit();
                socat.Kill();
            }
        }
    }
}
