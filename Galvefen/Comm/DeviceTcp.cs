/*
 * Carries bytes over one TCP connection. The public Init connects within 3 seconds and then passes
 * the client to the internal Init that DeviceTcpListener also uses for accepted clients; that Init
 * takes the stream, sets sInfo to the peer's address and starts the reader thread. A read of 0
 * bytes means the peer closed, and it is reported as -1 so the reader ends.
 */
using System;
using System.Net.Sockets;

namespace Galvefen.Comm
{
    /// <summary>
    /// A TCP/IP connection: a client that Init connects, or one that DeviceTcpListener accepted.
    /// </summary>
    public class DeviceTcp : DeviceCommon
    {
        TcpClient client;
        NetworkStream stream;

        public bool Init(ProtocolCommon protocol, string ip, int port)
        {
            sInfo = string.Format("TCP/IP {0}:{1}", ip, port);
            TcpClient c = new TcpClient();
            try
            {
                IAsyncResult ar = c.BeginConnect(ip, port, null, null);
                // WaitOne(3000) limits the connect to 3 seconds; on timeout the client is closed
                // and Init returns false.
                if (!ar.AsyncWaitHandle.WaitOne(3000))
                {
                    c.Close();
                    sMessage = "Connection timed out.";
                    return false;
                }
                c.EndConnect(ar);
            }
            catch (Exception ex)
            {
                c.Close();
                sMessage = ex.Message;
                return false;
            }
            return Init(protocol, c);
        }

        internal bool Init(ProtocolCommon protocol, TcpClient accepted)
        {
            client = accepted;
            // NoDelay sends small request frames at once instead of holding them back to be
            // combined.
            client.NoDelay = true;
            stream = client.GetStream();
            sInfo = "TCP/IP " + client.Client.RemoteEndPoint;
            sMessage = "";
            Start(protocol);
            return true;
        }

        protected override void Write(byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        protected override int ReadSome(byte[] buffer)
        {
            int n = stream.Read(buffer, 0, buffer.Length);
            return n == 0 ? -1 : n;
        }

        public override void UnInit()
        {
            // The flag is cleared before Close, so the reader, whose blocked Read fails once the
            // client closes, finds bConnected false and does not call UnInit again; Stop then
            // joins it.
            bConnected = false;
            if (client != null) client.Close();
            Stop();
        }
    }
}
