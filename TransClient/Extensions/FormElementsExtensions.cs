/*
 * Runs an action against a control on the thread that owns it.
 */
using System;
using System.ComponentModel;

namespace TransClient.Extensions
{
    public static class FormElementsExtensions
    {
        public static void InvokeIfRequired<T>(this T control, Action<T> action) where T : ISynchronizeInvoke
        {
            // Off the owning thread, the action is queued with BeginInvoke and runs later. This
            // method then returns before the action finishes, and any exception surfaces on the
            // owning thread.
            if (control.InvokeRequired) {
                control.BeginInvoke(new Action(() => { action(control); }), null);
            } else {
                action(control);
            }
        }
    }
}
