/*
 * Carries bytes over a serial port opened at a given baud rate, and counts the bytes passing each
 * way. Init opens the port and hands the device to DeviceCommon.Start, whose reader thread calls
 * ReadSome. A read that times out returns 0, so the reader loops again and can see that it should
 * stop. UnInit stops the reader before it closes the port.
 */
using System;
using System.IO.Ports;

namespace Galvefen.Comm
{
    /// <summary>
    /// A serial line: 8 data bits, no parity, 1 stop bit.
    /// </summary>
    public class DeviceSerial : DeviceCommon
    {
        SerialPort port;

        /// <summary>Bytes received and sent since Init.</summary>
        public int nRecvBytes;
        public int nSendBytes;

        public bool Init(ProtocolCommon protocol, string sPort, int nBaud)
        {
            sInfo = string.Format("Serial {0} {1}", sPort, nBaud);
            nRecvBytes = 0;
            nSendBytes = 0;
            try
            {
                port = new SerialPort(sPort, nBaud, Parity.None, 8, StopBits.One);
                // The 100 ms timeout sets how long ReadSome can block before the reader checks
                // bConnected again.
                port.ReadTimeout = 100;
                port.Open();
            }
            catch (Exception ex)
            {
                sMessage = ex.Message;
                // With port left null, a later UnInit has nothing to close.
                port = null;
                return false;
            }
            sMessage = "";
            Start(protocol);
            return true;
        }

        protected override void Write(byte[] data)
        {
            port.Write(data, 0, data.Length);
            nSendBytes += data.Length;
        }

        protected override int ReadSome(byte[] buffer)
        {
            try
            {
                int n = port.Read(buffer, 0, buffer.Length);
                nRecvBytes += n;
                return n;
            }
            catch (TimeoutException)
            {
                return 0;
            }
        }

        public override void UnInit()
        {
            // Stop waits up to 1000 ms for the reader, well above the 100 ms read timeout, so the
            // reader normally leaves its loop before the port closes.
            Stop();
            if (port != null) port.Close();
            port = null;
        }
    }
}
