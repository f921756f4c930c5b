/*
 * Repeats an action through the Forms timer until Stop is called, using a per-run token to tell
 * the current run from earlier ones.
 */
using System;
using Xamarin.Forms;

namespace Framework.Utils
{
    /// <summary>
    /// 主线程上按间隔重复执行的计时器
    /// </summary>
    public class Timer
    {
        private readonly TimeSpan interval;
        private readonly Action action;
        /// <summary>
        /// Each Start stores a new token, so ticks from an earlier run see a different token and
        /// end that run.
        /// </summary>
        private object running;

        public Timer(TimeSpan interval, Action action)
        {
            this.interval = interval;
            this.action = action;
        }

        public void Start()
        {
            var token = new object();
            running = token;
            Device.StartTimer(interval, () =>
            {
                // Returning false tells Device.StartTimer to stop repeating.
                if (running != token)
                    return false;
                action();
                // The token is checked again after the action, so a Stop called inside the action
                // ends the timer without one more tick.
                return running == token;
            });
        }

        public void Stop()
        {
            running = null;
        }
    }
}
