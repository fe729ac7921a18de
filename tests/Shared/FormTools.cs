using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Galvefen.Tests
{
    /// <summary>
    /// Drives the samples' forms as their own code joins them: private handlers and controls by
    /// reflection, modal dialogs from a timer that runs inside their message loop.
    /// </summary>
    static class FormTools
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Calls a private method with args; with none given, an event handler gets (null, EventArgs.Empty).
        /// </summary>
        public static void Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, Private);
            if (args.Length == 0 && method.GetParameters().Length == 2) args = new object[] { null, EventArgs.Empty };
            method.Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Private).GetValue(target);
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Runs start, which opens modal dialogs; each step runs, in turn, once the topmost open
        /// form is of the type the step names (a name, for Mono's message box form).
        /// </summary>
        public static void Modal(Action start, params object[] steps)
        {
            Queue<object> queue = new Queue<object>(steps);
            Exception failure = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                if (queue.Count == 0 || Application.OpenForms.Count == 0) return;
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                if (top.GetType().Name != (string)queue.Peek()) return;
                queue.Dequeue();
                Action<Form> step = (Action<Form>)queue.Dequeue();
                // Run from the message loop, so the timer goes on ticking if the step opens a dialog.
                top.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        step(top);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                        queue.Clear();
                        top.Close();
                    }
                });
            };
            timer.Start();
            start();
            timer.Dispose();
            if (failure != null) throw new Exception("Modal step failed", failure);
            if (queue.Count > 0) throw new Exception("Modal step not reached: " + queue.Peek());
        }

        /// <summary>
        /// A pty pair (the serial cable stand-in) as dir/a and dir/b; kill the process after use.
        /// </summary>
        public static Process PtyPair(out string dir)
        {
            dir = Path.Combine(Path.GetTempPath(), "pty-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process socat = Process.Start("socat", string.Format("pty,raw,echo=0,link={0}/a pty,raw,echo=0,link={0}/b", dir));
            for (int i = 0; i < 50 && !File.Exists(dir + "/b"); i++) Thread.Sleep(100);
            return socat;
        }
    }
}
