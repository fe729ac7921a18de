using System;
using System.Collections.Generic;
using System.Threading;

namespace Galvefen.Comm
{
    /// <summary>
    /// The result of a protocol request.
    /// </summary>
    public enum EnumProtocolReturnCode
    {
        Success,
        /// <summary>No reply came in time.</summary>
        Timeout,
        /// <summary>The other side answered with an error, or with a reply that does not fit.</summary>
        ErrorReply,
        NotConnected,
    }

    /// <summary>
    /// The base of every protocol. A device hands itself to the protocol on Init and passes on
    /// every byte it receives. The bytes are cut into frames by FrameLength and each frame goes to
    /// OnFrame: a client protocol waits for it in SendRecv, a protocol that answers requests
    /// overrides OnFrame and writes its reply through Device.
    /// </summary>
    public class ProtocolCommon
    {
        public object ReturnData;
        public string sErrorMessage = "";
        /// <summary>How long SendRecv waits for a reply, in milliseconds.</summary>
        public int nTimeout = 1000;

        protected DeviceCommon myDevice;

        List<byte> recvBuffer = new List<byte>();
        byte[] replyFrame;
        readonly object lockRecv = new object();

        internal void SetDevice(DeviceCommon device)
        {
            myDevice = device;
            lock (lockRecv) { recvBuffer.Clear(); }
        }

        /// <summary>
        /// The length of the whole frame at the start of buffer, or 0 when it is not known yet.
        /// A frame longer than what has come in waits for the rest.
        /// </summary>
        protected virtual int FrameLength(List<byte> buffer)
        {
            return 0;
        }

        /// <summary>
        /// Called for each whole frame received. The base keeps it as the reply SendRecv waits
        /// for.
        /// </summary>
        protected virtual void OnFrame(byte[] frame)
        {
            lock (lockRecv)
            {
                replyFrame = frame;
                Monitor.PulseAll(lockRecv);
            }
        }

        internal void Receive(byte[] data, int count)
        {
            List<byte[]> frames = new List<byte[]>();
            lock (lockRecv)
            {
                for (int i = 0; i < count; i++) recvBuffer.Add(data[i]);
                int n;
                while (recvBuffer.Count > 0 && (n = FrameLength(recvBuffer)) > 0 && n <= recvBuffer.Count)
                {
                    frames.Add(recvBuffer.GetRange(0, n).ToArray());
                    recvBuffer.RemoveRange(0, n);
                }
            }
            foreach (byte[] frame in frames) OnFrame(frame);
        }

        /// <summary>
        /// Sends a request through the device and waits nTimeout for the frame that answers it.
        /// </summary>
        protected EnumProtocolReturnCode SendRecv(byte[] send, out byte[] reply)
        {
            reply = null;
            if (myDevice == null || !myDevice.Connected)
            {
                sErrorMessage = "Device not connected.";
                return EnumProtocolReturnCode.NotConnected;
            }
            lock (lockRecv)
            {
                recvBuffer.Clear();
                replyFrame = null;
            }
            if (!myDevice.Send(send))
            {
                sErrorMessage = "Send failed: " + myDevice.sMessage;
                return EnumProtocolReturnCode.NotConnected;
            }
            DateTime end = DateTime.Now.AddMilliseconds(nTimeout);
            lock (lockRecv)
            {
                while (replyFrame == null)
                {
                    int wait = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (wait <= 0 || !myDevice.Connected)
                    {
                        sErrorMessage = myDevice.Connected ? "Timeout: no reply in time." : "Connection closed.";
                        return EnumProtocolReturnCode.Timeout;
                    }
                    Monitor.Wait(lockRecv, Math.Min(wait, 100));
                }
                reply = replyFrame;
                replyFrame = null;
            }
            return EnumProtocolReturnCode.Success;
        }
    }
}
