using System;
using System.Threading;

namespace Galvefen.Comm
{
    /// <summary>
    /// The base of every device, and the device a form holds before it has a real one: not
    /// connected, and UnInit does nothing.
    /// </summary>
    public class DeviceCommon
    {
        /// <summary>Why the last Init or Send failed.</summary>
        public string sMessage = "";

        /// <summary>What GetInfoString says: the link, e.g. address and port.</summary>
        protected string sInfo = "No device";
        protected ProtocolCommon myProtocol;
        protected volatile bool bConnected;
        Thread threadRead;

        public bool Connected
        {
            get { return bConnected; }
        }

        public string GetInfoString()
        {
            return sInfo;
        }

        public virtual void UnInit()
        {
        }

        /// <summary>
        /// Writes the bytes out. False, with sMessage, when the device is down.
        /// </summary>
        public bool Send(byte[] data)
        {
            try
            {
                Write(data);
                return true;
            }
            catch (Exception ex)
            {
                sMessage = ex.Message;
                return false;
            }
        }

        protected virtual void Write(byte[] data)
        {
            throw new InvalidOperationException("No device");
        }

        /// <summary>
        /// Hands the device to the protocol and starts passing on what ReadSome reads.
        /// </summary>
        protected void Start(ProtocolCommon protocol)
        {
            myProtocol = protocol;
            protocol.SetDevice(this);
            bConnected = true;
            threadRead = new Thread(ReadLoop);
            threadRead.IsBackground = true;
            threadRead.Start();
        }

        /// <summary>
        /// Reads what has come in: the count read, 0 when nothing came yet, -1 when the link is
        /// gone.
        /// </summary>
        protected virtual int ReadSome(byte[] buffer)
        {
            return -1;
        }

        void ReadLoop()
        {
            byte[] buffer = new byte[4096];
            while (bConnected)
            {
                int n;
                try
                {
                    n = ReadSome(buffer);
                }
                catch (Exception)
                {
                    n = -1;
                }
                if (n < 0) break;
                if (n > 0) myProtocol.Receive(buffer, n);
            }
            // Still set when the link ended and not UnInit: release the link here as well.
            if (bConnected) UnInit();
            bConnected = false;
        }

        /// <summary>
        /// Stops passing on bytes and waits for the reader to end, unless the reader calls it.
        /// </summary>
        protected void Stop()
        {
            bConnected = false;
            if (threadRead != null && threadRead != Thread.CurrentThread) threadRead.Join(1000);
            threadRead = null;
        }
    }
}
