// Stand-in phone (not the app): the phone's main thread. Work posted from any thread and timers run, in
// order, on the thread that pumps this loop; as the SynchronizationContext it brings awaits back here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace PhoneHost
{
    public class MainLoop : SynchronizationContext
    {
        readonly object gate = new object();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly List<(DateTime Due, TimeSpan Interval, Func<bool> Callback)> timers = new List<(DateTime, TimeSpan, Func<bool>)>();

        public int ThreadId { get; private set; }

        /// <summary>Called after each piece of work, on the loop's thread.</summary>
        public Action AfterWork;

        /// <summary>Makes the calling thread the main thread.</summary>
        public void Bind()
        {
            ThreadId = Environment.CurrentManagedThreadId;
            SetSynchronizationContext(this);
        }

        public override void Post(SendOrPostCallback d, object state) => Invoke(() => d(state));

        public void Invoke(Action action)
        {
            lock (gate)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Runs callback every interval while it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (gate)
            {
                timers.Add((DateTime.UtcNow + interval, interval, callback));
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Runs one piece of due work, waiting up to wait for one; false when none came.</summary>
        public bool RunOnce(TimeSpan wait)
        {
            Action next;
            lock (gate)
            {
                DateTime deadline = DateTime.UtcNow + wait;
                while (true)
                {
                    DateTime now = DateTime.UtcNow;
                    if (queue.Count > 0)
                    {
                        next = queue.Dequeue();
                        break;
                    }
                    int due = timers.FindIndex(t => t.Due <= now);
                    if (due >= 0)
                    {
                        var timer = timers[due];
                        timers.RemoveAt(due);
                        next = () =>
                        {
                            if (timer.Callback())
                                StartTimer(timer.Interval, timer.Callback);
                        };
                        break;
                    }
                    if (now >= deadline)
                        return false;
                    DateTime until = timers.Count == 0 ? deadline : new[] { deadline, timers.Min(t => t.Due) }.Min();
                    Monitor.Wait(gate, until - now);
                }
            }
            next();
            AfterWork?.Invoke();
            return true;
        }

        /// <summary>Pumps the loop for the given time.</summary>
        public void RunFor(TimeSpan time)
        {
            DateTime end = DateTime.UtcNow + time;
            for (TimeSpan left = time; left > TimeSpan.Zero; left = end - DateTime.UtcNow)
                RunOnce(left);
        }
    }
}
