// Stands in for the ActiveSync connection notifier, which tells the desktop when a handheld is
// docked or removed. Here the handheld is the folder named by the environment variable
// RAPI_DEVICE_DIR (the same folder the rapi.dll stand-in serves): the device is connected while
// that folder exists. Without the variable there is never a device.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace FentaTra.ActiveSync
{
    public delegate void ActiveHandler();
    public delegate void DisconnectHandler();

    public class ActiveSync
    {
        private const int PollMilliseconds = 1000;

        private readonly object sync = new object();
        private ManualResetEvent stop;
        private bool present;

        public event ActiveHandler Active;
        public event DisconnectHandler Disconnect;

        /// <summary>
        /// Changes are raised from a background thread that checks about once a second; a device
        /// already there is reported by its first check, after the caller has gone on. A second
        /// call while listening does nothing.
        /// </summary>
        public void BeginListen()
        {
            lock (sync)
            {
                if (stop != null)
                {
                    return;
                }
                stop = new ManualResetEvent(false);
            }

            present = false;

            Thread watcher = new Thread(Watch);
            watcher.IsBackground = true;
            watcher.Name = "ActiveSync";
            watcher.Start(stop);
        }

        /// <summary>
        /// Stops the watcher without waiting for it, so it may be called from a finalizer, and any
        /// number of times.
        /// </summary>
        public void EndListen()
        {
            lock (sync)
            {
                if (stop != null)
                {
                    stop.Set();
                    stop = null;
                }
            }
        }

        private void Watch(object state)
        {
            ManualResetEvent stopped = (ManualResetEvent)state;
            while (!stopped.WaitOne(PollMilliseconds))
            {
                bool now = DevicePresent();
                if (now == present)
                {
                    continue;
                }
                present = now;
                try
                {
                    if (now && Active != null)
                    {
                        Active();
                    }
                    else if (!now && Disconnect != null)
                    {
                        Disconnect();
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("ActiveSync handler failed: {0}", ex);
                }
            }
            stopped.Close();
        }

        private static bool DevicePresent()
        {
            string dir = Environment.GetEnvironmentVariable("RAPI_DEVICE_DIR");
            return !String.IsNullOrEmpty(dir) && Directory.Exists(dir);
        }
    }
}
