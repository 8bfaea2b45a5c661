/*
 * Runs a callback once, a given number of milliseconds after the latest Start or Restart, on a
 * System.Timers thread-pool thread. Each Restart stops the pending timer and starts a fresh one
 * with the new callback, so rapid calls collapse into a single run of the latest callback.
 */
using System;
using System.Timers;

namespace Utility {
    /// <summary>
    /// Delayed Action
    /// </summary>
    /// <example>
    ///  DelayedAction _delayed_action = new DelayedAction(500);
    /// 
    ///  _delayed_action.Restart(delegate () {
    /// 
    ///  });
    /// </example>
    public class DelayedAction {
        public delegate void Method_0_Args();
        private DelayedAction.Method_0_Args _method_0 = null;

        private int _delay;
        private System.Timers.Timer _delay_timer;

        public DelayedAction(int delay) {
            this._delay = delay;
        }

        public DelayedAction(int delay, DelayedAction.Method_0_Args method_0) {
            this._method_0 = method_0;
            this._delay = delay;

            Start();
        }

        public void Start() {
            this._delay_timer = new Timer((double)this._delay);
            this._delay_timer.Elapsed += OnTimedEvent;
            this._delay_timer.AutoReset = true;
            this._delay_timer.Enabled = true;
        }

        public void Restart(DelayedAction.Method_0_Args method_0) {
            this._method_0 = method_0;

            if (this._delay_timer == null) {
                Start();
            } else {
                this._delay_timer.Stop();
                Start();
            }
        }

        /// <summary>
        /// AutoReset is true, but the handler disables and disposes the timer on its first tick, so
        /// it does not keep repeating.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e) {
            this._delay_timer.Enabled = false;
            this._delay_timer.Dispose();

            this._method_0?.Invoke();
        }
    }
}
