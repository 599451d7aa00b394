// Stand-in for Android's main looper: one thread with a work queue and a SynchronizationContext
// that posts to it, so awaits in UI code come back to this thread. After the queue drains (and at
// least every frame while it stays busy) it runs the platform's frame pass, as Android lays out
// and attaches views on the next frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class UiThread : SynchronizationContext
    {
        const int FrameMs = 16;

        public static UiThread Current { get; private set; }

        readonly object gate = new object();
        readonly Queue<KeyValuePair<SendOrPostCallback, object>> queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();
        readonly Thread thread;
        readonly Stopwatch clock = Stopwatch.StartNew();
        bool stopping;
        bool executing;
        bool dirty;
        long lastWorkMs;
        long lastFrameMs;

        // The frame pass; it returns true when it changed something, so another frame follows.
        public Func<bool> Frame;

        // Exceptions that escape a work item (an Android app would crash on them).
        public event Action<Exception> Error;

        UiThread()
        {
            thread = new Thread(Run) { IsBackground = true, Name = "main" };
        }

        public static UiThread Start()
        {
            var ui = new UiThread();
            Current = ui;
            ui.thread.Start();
            return ui;
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (gate)
            {
                queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
                Monitor.PulseAll(gate);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent)
                d(state);
            else
                Invoke(() => d(state), Timeout.Infinite);
        }

        public void Post(Action action) => Post(s => ((Action)s)(), action);

        // Runs the action on this thread and waits for it; false when it did not finish in time.
        public bool Invoke(Action action, int timeoutMs)
        {
            if (IsCurrent)
            {
                action();
                return true;
            }
            Exception error = null;
            var done = new ManualResetEventSlim();
            Post(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            if (!done.Wait(timeoutMs))
                return false;
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return true;
        }

        // True when nothing ran for quietMs and nothing is queued.
        public bool IsIdle(int quietMs)
        {
            lock (gate)
                return queue.Count == 0 && !executing && !dirty && clock.ElapsedMilliseconds - lastWorkMs >= quietMs;
        }

        public void Stop()
        {
            lock (gate)
            {
                stopping = true;
                Monitor.PulseAll(gate);
            }
        }

        void Run()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                KeyValuePair<SendOrPostCallback, object> item = default;
                bool runFrame;
                lock (gate)
                {
                    while (!stopping && queue.Count == 0 && !(dirty && Frame != null))
                        Monitor.Wait(gate);
                    if (stopping)
                        return;
                    runFrame = dirty && Frame != null && (queue.Count == 0 || clock.ElapsedMilliseconds - lastFrameMs >= FrameMs);
                    if (runFrame)
                        dirty = false;
                    else
                        item = queue.Dequeue();
                    executing = true;
                }
                bool changed = false;
                try
                {
                    if (runFrame)
                        changed = Frame();
                    else
                        item.Key(item.Value);
                }
                catch (Exception e)
                {
                    Error?.Invoke(e);
                }
                lock (gate)
                {
                    executing = false;
                    lastWorkMs = clock.ElapsedMilliseconds;
                    if (runFrame)
                        lastFrameMs = lastWorkMs;
                    if (!runFrame || changed)
                        dirty = true;
                }
            }
        }
    }
}
