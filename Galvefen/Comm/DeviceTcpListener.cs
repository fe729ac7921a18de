/*
 * Accepts TCP connections on a port on every local address, in a background thread, and gives each
 * connection a new DeviceTcp bound to a protocol that the caller's delegate returns. The accepted
 * devices are kept in a list guarded by locking the list itself. GetConnections drops the devices
 * whose reader has ended and returns a copy of the rest. UnInit stops the listener, which makes
 * the blocked accept throw and ends the loop, and then closes each remaining connection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Galvefen.Comm
{
    /// <summary>
    /// Listens on a TCP port; each accepted connection gets its own protocol from the delegate
    /// and its own DeviceTcp.
    /// </summary>
    public class DeviceTcpListener
    {
        public delegate ProtocolCommon DelegateGetProtocol();

        public string sMessage = "";

        TcpListener listener;
        Thread threadAccept;
        DelegateGetProtocol getProtocol;
        List<DeviceTcp> arrayDevices = new List<DeviceTcp>();

        public bool Init(DelegateGetProtocol getProtocol, int port)
        {
            this.getProtocol = getProtocol;
            try
            {
                listener = new TcpListener(IPAddress.Any, port);
                listener.Start();
            }
            catch (Exception ex)
            {
                sMessage = ex.Message;
                listener = null;
                return false;
            }
            threadAccept = new Thread(AcceptLoop);
            threadAccept.IsBackground = true;
            threadAccept.Start();
            return true;
        }

        void AcceptLoop()
        {
            // The loop keeps its own reference because UnInit sets listener to null while the loop
            // may still be running.
            TcpListener l = listener;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // An accept fails once UnInit has stopped the listener, and that failure is
                    // what ends this thread.
                    break;
                }
                DeviceTcp device = new DeviceTcp();
                device.Init(getProtocol(), client);
                // Pruning on each accept keeps closed connections from piling up even when nobody
                // calls GetConnections.
                GetConnections();
                lock (arrayDevices) { arrayDevices.Add(device); }
            }
        }

        /// <summary>
        /// The connections that are open now; those that their peer closed (and that closed
        /// themselves) are dropped.
        /// </summary>
        public List<DeviceTcp> GetConnections()
        {
            lock (arrayDevices)
            {
                for (int i = arrayDevices.Count - 1; i >= 0; i--)
                {
                    if (!arrayDevices[i].Connected) arrayDevices.RemoveAt(i);
                }
                // A copy is returned, so callers can walk it while the accept thread adds to the
                // list.
                return new List<DeviceTcp>(arrayDevices);
            }
        }

        /// <summary>
        /// Stops listening and closes every connection.
        /// </summary>
        public void UnInit()
        {
            if (listener != null) listener.Stop();
            listener = null;
            if (threadAccept != null) threadAccept.Join(1000);
            threadAccept = null;
            lock (arrayDevices)
            {
                // Each device is closed while the lock is held, so the accept thread cannot add to
                // the list during the loop.
                foreach (DeviceTcp d in arrayDevices) d.UnInit();
                arrayDevices.Clear();
            }
        }
    }
}
