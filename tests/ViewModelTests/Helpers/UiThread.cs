/*
 * Provides a synchronization context backed by one background thread that drains a blocking queue
 * of actions. The thread installs this context on itself before looping, so code started through
 * Send captures it and later posts come back to the same thread. Post queues without waiting, Send
 * waits for the result, and Dispose ends the queue so the loop exits after the pending work.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace ViewModelTests.Helpers
{
    /// <summary>
    /// A thread with its own synchronization context, standing in for the WPF dispatcher thread that starts the Live
    /// CAD listener.
    /// </summary>
    internal sealed class UiThread : SynchronizationContext, IDisposable
    {
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private readonly Thread thread;

        public UiThread()
        {
            thread = new Thread(() =>
            {
                // Set inside the thread, so anything started here sees this context as current.
                SetSynchronizationContext(this);
                foreach (var action in work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.Start();
        }

        public int ThreadId => thread.ManagedThreadId;

        public override void Post(SendOrPostCallback d, object state) => work.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            // Running inline on the owning thread avoids a deadlock, because that thread would
            // otherwise wait for a queue only it can drain.
            if (Thread.CurrentThread == thread)
            {
                d(state);
                return;
            }

            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    // The exception is captured so the loop thread survives, and it is rethrown on
                    // the caller's thread below.
                    try { d(state); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                // Gives up after 30 seconds rather than hanging the caller if the queued action
                // never runs.
                if (!done.Wait(TimeSpan.FromSeconds(30))) throw new TimeoutException("The UI thread did not answer");
            }

            if (error != null) throw error;
        }

        public void Dispose() => work.CompleteAdding();
    }
}
