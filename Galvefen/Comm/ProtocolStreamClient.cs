using System;
using System.Collections.Generic;

namespace Galvefen.Comm
{
    /// <summary>
    /// Blocks of any size over a stream: each block goes with its length before it (4 bytes,
    /// little-endian), and each request block gets one block back.
    /// </summary>
    public class ProtocolStreamClient : ProtocolCommon
    {
        public ProtocolStreamClient()
        {
            // Long enough for the server to take in and answer a whole page.
            nTimeout = 10000;
        }

        protected override int FrameLength(List<byte> buffer)
        {
            if (buffer.Count < 4) return 0;
            int n = 4 + BitConverter.ToInt32(new byte[] { buffer[0], buffer[1], buffer[2], buffer[3] }, 0);
            return buffer.Count < n ? 0 : n;
        }

        /// <summary>
        /// The block with its length before it, as it goes on the stream.
        /// </summary>
        protected static byte[] MakeFrame(byte[] block)
        {
            byte[] frame = new byte[4 + block.Length];
            BitConverter.GetBytes(block.Length).CopyTo(frame, 0);
            block.CopyTo(frame, 4);
            return frame;
        }

        /// <summary>
        /// Sends one block and waits for the one that answers it. False, with sErrorMessage, when
        /// no answer comes in time or the link is down.
        /// </summary>
        public bool SendRecvBlock(byte[] send, out byte[] recv)
        {
            recv = null;
            byte[] reply;
            if (SendRecv(MakeFrame(send), out reply) != EnumProtocolReturnCode.Success) return false;
            recv = new byte[reply.Length - 4];
            Array.Copy(reply, 4, recv, 0, recv.Length);
            return true;
        }
    }
}
