/*
 * Forwards WPF data-binding trace messages to a callback. Listen attaches a new listener to the
 * binding trace source, and only WriteLine messages reach the callback.
 */
using System;
using System.Diagnostics;

namespace FentaTra
{
    public class BindingErrorListener : TraceListener
    {
        public static void Listen(Action<string> logAction)
        {
            PresentationTraceSources.DataBindingSource.Listeners.Add(new BindingErrorListener() { logAction = logAction });
        }

        private Action<string> logAction;

        public override void Write(string message)
        { }

        public override void WriteLine(string message)
        {
            logAction(message);
        }
    }
}
