// STAND-IN for the PC print server that 006 (Galvefen.Printing) prints through on port 7526.
// Its printers are the folders under SPOOL-FOLDER; each page sent lands there as
// SPOOL-FOLDER/PrinterName/DocName-N.png. Pages are A4 at 100 dpi, margins 1/4 inch.
//   mono PrintServer.exe SPOOL-FOLDER
using System;
using System.Drawing;
using System.IO;

using Galvefen.Comm;

namespace PrintServer
{
    /// <summary>
    /// Answers each block the client sends with one block.
    /// </summary>
    class ProtocolPrintServer : ProtocolStreamClient
    {
        PrintServer server;

        public ProtocolPrintServer(PrintServer server)
        {
            this.server = server;
        }

        protected override void OnFrame(byte[] frame)
        {
            byte[] block = new byte[frame.Length - 4];
            Array.Copy(frame, 4, block, 0, block.Length);
            myDevice.Send(MakeFrame(server.Answer(new ParameterFormatter(block)).Encode()));
        }
    }

    public class PrintServer
    {
        public const int nPort = 7526;
        const int nDpi = 100;
        const int nMargin = nDpi / 4;

        string sSpool;
        DeviceTcpListener listener = new DeviceTcpListener();

        public PrintServer(string sSpool)
        {
            this.sSpool = sSpool;
        }

        public bool Start()
        {
            if (listener.Init(new DeviceTcpListener.DelegateGetProtocol(GetProtocol), nPort)) return true;
            Console.WriteLine("Cannot listen on port {0}: {1}", nPort, listener.sMessage);
            return false;
        }

        ProtocolCommon GetProtocol()
        {
            return new ProtocolPrintServer(this);
        }

        public void Stop()
        {
            listener.UnInit();
        }

        public ParameterFormatter Answer(ParameterFormatter request)
        {
            string sCommand = request.Get("Command") as string;
            string sPrinter = request.Get("PrinterName") as string;
            bool bLandscape = true.Equals(request.Get("Landscape"));
            byte[] data = request.Get("Data") as byte[];
            Console.WriteLine("{0} printer={1} landscape={2} doc={3} data={4}", sCommand, sPrinter, bLandscape,
                request.Get("DocName"), data == null ? "-" : data.Length + " bytes");

            ParameterFormatter answer = new ParameterFormatter();
            string sFolder = Path.Combine(sSpool, sPrinter == null ? "" : sPrinter);
            if (sCommand == "GetPrinters")
            {
                string[] printers = Directory.GetDirectories(sSpool);
                for (int i = 0; i < printers.Length; i++) printers[i] = Path.GetFileName(printers[i]);
                Array.Sort(printers);
                answer.Add("Printers", printers);
            }
            else if (sCommand != "GetPrintProperties" && sCommand != "PrintBitmap")
            {
                answer.Add("Error", "Unknown command " + sCommand);
            }
            else if (sPrinter == null || !Directory.Exists(sFolder))
            {
                answer.Add("Error", "Unknown printer " + sPrinter);
            }
            else if (sCommand == "GetPrintProperties")
            {
                // A4, 8.27 x 11.69 inches, at 100 dpi.
                Rectangle bounds = new Rectangle(0, 0, 827, 1169);
                if (bLandscape) bounds.Size = new Size(bounds.Height, bounds.Width);
                answer.Add("Bounds", bounds);
                answer.Add("PrintableArea", new RectangleF(nMargin, nMargin, bounds.Width - 2 * nMargin, bounds.Height - 2 * nMargin));
            }
            else
            {
                int n = 1;
                string sFile;
                while (File.Exists(sFile = Path.Combine(sFolder, string.Format("{0}-{1}.png", request.Get("DocName"), n)))) n++;
                File.WriteAllBytes(sFile, data);
                Console.WriteLine("  saved {0}", sFile);
                answer.Add("Saved", sFile);
            }
            return answer;
        }

        static int Main(string[] args)
        {
            if (args.Length != 1 || !Directory.Exists(args[0]))
            {
                Console.WriteLine("Usage: mono PrintServer.exe SPOOL-FOLDER (its sub-folders are the printers)");
                return 1;
            }
            PrintServer server = new PrintServer(args[0]);
            if (!server.Start()) return 1;
            Console.WriteLine("Print server on port {0}, A4 pages at {1} dpi, printers in {2}", nPort, nDpi, args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
