/*
 * Calls a callback every period milliseconds on System.Timers thread-pool threads, starting as
 * soon as it is constructed. _stopped is set before the timer stops so that an Elapsed event
 * already in flight can skip the callback. A callback slower than the period can overlap the next
 * call.
 */
using System;
using System.Timers;

namespace Utility {

    public class PeriodicalAction : IDisposable {
        public delegate void Method_0_Args();
        private PeriodicalAction.Method_0_Args _method_0 = null;

        private int _period;
        private System.Timers.Timer _periodical_timer;
        private bool _stopped;

        public PeriodicalAction(int period, PeriodicalAction.Method_0_Args method_0) {
            this._method_0 = method_0;
            this._period = period;

            Start();
        }

        public void Start() {
            // Disposing the previous timer keeps a repeated Start from leaving two timers calling
            // the callback.
            this._periodical_timer?.Dispose();
            this._periodical_timer = new Timer((double)this._period);
            this._periodical_timer.Elapsed += this.OnTimedEvent;
            this._periodical_timer.AutoReset = true;
            this._periodical_timer.Enabled = true;

            this._stopped = false;
        }
        /// <summary>
        /// Start may be called again afterwards; it disposes the old timer and creates a new
        /// one.
        /// </summary>
        public void Stop_Action() {
            this._stopped = true;
            this._periodical_timer.Stop();
        }

        public void Dispose() {
            this._stopped = true;
            this._periodical_timer.Stop();
            this._periodical_timer.Dispose();
        }

        private void OnTimedEvent(Object source, ElapsedEventArgs e) {
            if (!this._stopped) {
                this._method_0?.Invoke();
            }
        }
    }
}
