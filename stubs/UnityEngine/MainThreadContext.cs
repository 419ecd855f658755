// The engine stand-in's own part (not a Unity API): stands in for the synchronization context that the Unity
// player puts on its main thread. An `await` in a script (async void methods, `await Task.Yield()`) comes back
// on the main thread in a later frame, and an exception that escapes an async void method is logged as Unity
// logs it, instead of ending the program.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace StandIn
{
    internal sealed class MainThreadContext : SynchronizationContext
    {
        static readonly MainThreadContext context = new MainThreadContext();
        static readonly Queue<(SendOrPostCallback, object)> posted = new Queue<(SendOrPostCallback, object)>();

        /// <summary>Puts the context on the thread that runs the scene, before a script is called.</summary>
        internal static void Install()
        {
            if (Current != context) SetSynchronizationContext(context);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (posted) posted.Enqueue((d, state));
        }

        public override void Send(SendOrPostCallback d, object state) => d(state);

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs what was posted before this frame; what those post runs in the next frame, as in Unity.</summary>
        internal static void Run()
        {
            Install();
            int count;
            lock (posted) count = posted.Count;
            for (int i = 0; i < count; i++)
            {
                (SendOrPostCallback d, object state) work;
                lock (posted) work = posted.Dequeue();
                try { work.d(work.state); }
                catch (Exception ex)
                {
                    Host.Exceptions.Add(ex);
                    Debug.LogException(ex);
                }
            }
        }

        internal static void Clear()
        {
            lock (posted) posted.Clear();
        }
    }
}
