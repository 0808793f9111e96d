/*
 * Watches the application's message stream for keyboard and mouse input and raises
 * InnactivityEvent when the user has been idle long enough to suspend work or hide the screen, or
 * when input returns after a suspend. One shared instance registers itself as a message filter
 * when it is created, so messages on that thread's loop pass through PreFilterMessage. That method
 * stamps _lastActivity on input, throttles its checks with _nextCheckActivityTime, and moves the
 * flag-based CurrentState forward. Setting CurrentState to Running from outside restarts the idle
 * clock.
 */
using System;
using System.Windows.Forms;

namespace DortaRex.GalsaNex
{
    public class IdleScreenMonitor : IMessageFilter
    {
        private static readonly TimeSpan DEFAULT_IDLE_TIMEOUT = TimeSpan.FromMinutes(5);

        #region public static/instance properties
        public static IdleScreenMonitor Instance { get; } = new IdleScreenMonitor();
        #endregion

        #region public events
        public event EventHandler<MonitorEventArgs> InnactivityEvent;
        #endregion
        /// <summary>
        /// Represents event types.
        /// </summary>
        public enum EventType
        {
            SuspendWork,
            ResumeWork,
            HideScreen
        }

        /// <summary>
        /// Event arguments are shared static instances, one per EventType, so no object is created
        /// per event; the protected constructor keeps callers from making others.
        /// </summary>
        public class MonitorEventArgs : EventArgs
        {
            protected MonitorEventArgs(EventType eventType)
            {
                EventType = eventType;
            }

            public EventType EventType { get; }

            public static MonitorEventArgs SuspendWorkMonitorEventArgs { get; } = new MonitorEventArgs(EventType.SuspendWork);
            public static MonitorEventArgs ResumeWorkMonitorEventArgs { get; } = new MonitorEventArgs(EventType.ResumeWork);
            public static MonitorEventArgs HideScreenMonitorEventArgs { get; } = new MonitorEventArgs(EventType.HideScreen);

        }

        /// <summary>
        /// Represents states of system work.
        /// </summary>
        [Flags]
        public enum StateType
        {
            /// <summary>
            /// Running is zero, so it holds only when no flag is set; Suspended and Hided combine,
            /// and the value 3 means both.
            /// </summary>
            Running = 0,
            Suspended = 1 << 0,
            Hided = 1 << 1
        }

        private TimeSpan _idleTimeout = DEFAULT_IDLE_TIMEOUT;
        private DateTime _lastActivity;
        /// <summary>
        /// MinValue makes the first message that arrives always run a check.
        /// </summary>
        private DateTime _nextCheckActivityTime = DateTime.MinValue;
        private StateType _currentState;

        public StateType CurrentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                if(value == StateType.Running)
                {
                    _lastActivity = DateTime.Now;
                }
                _currentState = value;
            }
        }

        private IdleScreenMonitor()
        {
            CurrentState = StateType.Running;
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Idle time after which the screen is hidden; null turns hiding off and leaves only
        /// suspension.
        /// </summary>
        public TimeSpan? HideScreenTimeout { get; set; }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            var now = DateTime.Now;
            // Timeouts are noticed only when some message reaches the filter, since there is no
            // timer; the throttle limits how often the state is re-examined.
            if(now > _nextCheckActivityTime)
            {
                var msg = (Win32Message)m.Msg;
                if(msg == Win32Message.WM_MOUSEMOVE ||
                        msg == Win32Message.WM_KEYDOWN ||
                        msg == Win32Message.WM_KEYUP ||
                        msg == Win32Message.WM_LBUTTONDOWN ||
                        msg == Win32Message.WM_LBUTTONUP ||
                        msg == Win32Message.WM_RBUTTONDOWN ||
                        msg == Win32Message.WM_RBUTTONUP ||
                        msg == Win32Message.WM_MBUTTONDOWN ||
                        msg == Win32Message.WM_MBUTTONUP ||
                        msg == Win32Message.WM_MOUSEWHEEL
                    )
                {
                    _lastActivity = now;
                    _nextCheckActivityTime = now.AddMilliseconds(1000);
                }
                else
                {
                    // Non-input messages retry after 10 ms, or after 500 ms once the Hided flag is
                    // set; after input the next second of messages is skipped.
                    _nextCheckActivityTime = now.AddMilliseconds(CurrentState.HasFlag(StateType.Hided) ? 500 : 10);
                }
                // The switch matches exact values, so once both Suspended and Hided are set (value
                // 3) no case runs and no further events are raised until CurrentState is set from
                // outside.
                switch(CurrentState)
                {
                    case StateType.Running:
                        if(now - _lastActivity >= _idleTimeout)
                        {
                            CurrentState |= StateType.Suspended;
                            InnactivityEvent?.Invoke(this, MonitorEventArgs.SuspendWorkMonitorEventArgs);
                        }
                        // Both checks can fire in one pass; with HideScreenTimeout at 2 minutes
                        // the hide event comes at 2 minutes while still Running, and the Hided
                        // case later adds Suspended at 5 minutes.
                        if(HideScreenTimeout != null && now - _lastActivity >= HideScreenTimeout)
                        {
                            CurrentState |= StateType.Hided;
                            InnactivityEvent?.Invoke(this, MonitorEventArgs.HideScreenMonitorEventArgs);
                        }
                        break;
                    case StateType.Suspended:
                        if(now - _lastActivity < _idleTimeout)
                        {
                            // Input stamped _lastActivity just above, so any input while only
                            // Suspended resumes; assigning Running restamps _lastActivity, which
                            // keeps the hide check below from firing in the same pass for any
                            // positive HideScreenTimeout.
                            CurrentState = StateType.Running;
                            InnactivityEvent?.Invoke(this, MonitorEventArgs.ResumeWorkMonitorEventArgs);
                        }
                        if(HideScreenTimeout != null && now - _lastActivity >= HideScreenTimeout)
                        {
                            CurrentState |= StateType.Hided;
                            InnactivityEvent?.Invoke(this, MonitorEventArgs.HideScreenMonitorEventArgs);
                        }
                        break;
                    // While Hided, input neither clears the flag nor raises ResumeWork; only the
                    // suspend timeout is checked here.
                    case StateType.Hided:
                        if(now - _lastActivity >= _idleTimeout)
                        {
                            CurrentState |= StateType.Suspended;
                            InnactivityEvent?.Invoke(this, MonitorEventArgs.SuspendWorkMonitorEventArgs);
                        }
                        break;
                }

            }
            // Returning false lets every message continue to its normal dispatch.
            return false;
        }

        private enum Win32Message
        {  // from winuser.h
            WM_KEYFIRST = 0x0100,
            WM_KEYDOWN = 0x0100,
            WM_KEYUP = 0x0101,
            WM_CHAR = 0x0102,
            WM_DEADCHAR = 0x0103,
            WM_SYSKEYDOWN = 0x0104,
            WM_SYSKEYUP = 0x0105,
            WM_SYSCHAR = 0x0106,
            WM_SYSDEADCHAR = 0x0107,
            WM_MOUSEFIRST = 0x0200,
            WM_MOUSEMOVE = 0x0200,
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
            WM_LBUTTONDBLCLK = 0x0203,
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_RBUTTONDBLCLK = 0x0206,
            WM_MBUTTONDOWN = 0x0207,
            WM_MBUTTONUP = 0x0208,
            WM_MBUTTONDBLCLK = 0x0209,
            WM_MOUSEWHEEL = 0x020A,

            WM_CLOSE = 0x0010,
        }
    }
}
