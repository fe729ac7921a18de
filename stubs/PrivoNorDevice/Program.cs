// Stand-in for the PrivoNor controller, a device that cannot be had here: a console program
// that answers ProtocolPrivoNor's requests (the wire format is described at the top of
// Galvefen/Comm/ProtocolPrivoNor.cs) through the framework's own TCP listener and serial device.
//   mono PrivoNorDevice.exe [tcp-port] [serial-port]     (tcp-port 7516 when not given)
// It keeps texts, words, doubles and bits, 100 of each kind (bits: 16 for each of 100 addresses)
// in area 0 only, and prints each request and its reply.
using System;
using System.Globalization;
using System.Threading;
using Galvefen.Comm;

namespace PrivoNorDevice
{
    public class PrivoNorController : ProtocolPrivoNor
    {
        public const string sVersion = "PrivoNor stand-in 1.0";
        public const int nSize = 100;

        public static string[] texts = new string[nSize];
        public static ushort[] words = new ushort[nSize];
        public static double[] doubles = new double[nSize];
        public static bool[] bits = new bool[nSize * 16];
        static readonly object lockMemory = new object();

        protected override void OnFrame(byte[] frame)
        {
            string[] f = SplitFrame(frame);
            string reply;
            lock (lockMemory)
            {
                try
                {
                    reply = Answer(f);
                }
                catch (FormatException)
                {
                    reply = "ER,Not a number";
                }
            }
            Console.WriteLine("{0} -> {1}", string.Join(",", f), reply);
            myDevice.Send(MakeFrame(reply));
        }

        static int Field(string[] f, int i)
        {
            int n;
            return i < f.Length && int.TryParse(f[i], out n) ? n : -1;
        }

        static string Answer(string[] f)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            if (f[0] == "VR") return "OK," + sVersion;
            int address = Field(f, 2), area = Field(f, 3), count = Field(f, 4);
            bool bWrite = f[0] == "WT" || f[0] == "WW" || f[0] == "WU";
            bool bRead = f[0] == "RT" || f[0] == "RW" || f[0] == "RU";
            if (!bWrite && !bRead && f[0] != "WB") return "ER,Unknown command " + f[0];
            if (f[0] == "WB") count = 1;
            if (area != 0 || address < 0 || count < 0 || address + count > nSize) return "ER,Address out of range";
            if (f[0] == "WB")
            {
                int bit = Field(f, 4);
                if (bit < 0 || bit > 15) return "ER,Bit out of range";
                bits[address * 16 + bit] = Field(f, 5) == 1;
                return "OK";
            }
            if (bWrite && f.Length != 5 + count) return "ER,Count does not fit the data";
            string s = "OK";
            for (int i = 0; i < count; i++)
            {
                int a = address + i;
                if (f[0] == "WT") texts[a] = f[5 + i];
                if (f[0] == "WW") words[a] = (ushort)double.Parse(f[5 + i], ci);
                if (f[0] == "WU") doubles[a] = double.Parse(f[5 + i], ci);
                if (f[0] == "RT") s += "," + texts[a];
                if (f[0] == "RW") s += "," + words[a].ToString(ci);
                if (f[0] == "RU") s += "," + doubles[a].ToString("R", ci);
            }
            return s;
        }
    }

    static class Program
    {
        static ProtocolCommon GetProtocol()
        {
            return new PrivoNorController();
        }

        static int Main(string[] args)
        {
            int nPort = args.Length > 0 ? int.Parse(args[0]) : 7516;
            DeviceTcpListener listener = new DeviceTcpListener();
            if (!listener.Init(new DeviceTcpListener.DelegateGetProtocol(GetProtocol), nPort))
            {
                Console.WriteLine("TCP port {0}: {1}", nPort, listener.sMessage);
                return 1;
            }
            Console.WriteLine("PrivoNor stand-in listening on TCP port {0}", nPort);
            if (args.Length > 1)
            {
                DeviceSerial serial = new DeviceSerial();
                if (!serial.Init(new PrivoNorController(), args[1], 115200))
                {
                    Console.WriteLine("Serial {0}: {1}", args[1], serial.sMessage);
                    return 1;
                }
                Console.WriteLine("and on serial port {0}", args[1]);
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
