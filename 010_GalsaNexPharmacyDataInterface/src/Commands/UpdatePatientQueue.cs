/*
 * Gathers orders for one patient into a single UpdatePatientCommand and signals when no new order
 * has arrived within a set delay. Each AddOrder call records the order by id, adds its treatment
 * to the command and restarts the timer. When the timer runs out, DelayStartTriggered is raised
 * once. The class takes no locks itself; EditLockSync is there for callers that share a queue
 * across threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    public class UpdatePatientQueue
    {
        private UpdatePatientCommand _cmd;
        /// <summary>
        /// Keyed by order id; a duplicate id is rejected before the command or the timer is
        /// touched.
        /// </summary>
        private Dictionary<string, TreatmentQueueItem> _includedOrders = new Dictionary<string, TreatmentQueueItem>();
        private DateTime _lastActivityDateTime;

        private System.Timers.Timer _delayStartTimer;

        /// <summary>
        /// A value of zero or less disables the timer, so DelayStartTriggered is then never raised
        /// by this class.
        /// </summary>
        private int _delaySeconds = 5;

        public event EventHandler DelayStartTriggered;

        public object EditLockSync = new object();

        public UpdatePatientQueue(string facilityId, string patientId, int delaySeconds)
        {
            _delaySeconds = delaySeconds;
            _cmd = new UpdatePatientCommand(facilityId);
            _cmd.Patient.PatientID = patientId;
            this._lastActivityDateTime = DateTime.Now;
        }

        public string FacilityId { get { return _cmd.FacilityId; } }
        public string PatientId { get { return _cmd.Patient.PatientID; } }
        /// <summary>
        /// Null until other code in the assembly sets it; this class never does.
        /// </summary>
        public bool? IsTriggeredByTimer { get; internal set; }

        public UpdatePatientCommand Command { get { return _cmd; } }
        /// <summary>
        /// Returns a new array on each call; the order of a dictionary's values is not guaranteed
        /// to follow insertion order.
        /// </summary>
        public TreatmentQueueItem[] Orders { get { return (new List<TreatmentQueueItem>(_includedOrders.Values)).ToArray(); } }
        public bool ContainsOrder(string orderId)
        {
            return _includedOrders.ContainsKey(orderId);
        }

        public void AddOrder(string orderId, TreatmentData orderData, object msgObject, string rawMessage)
        {
            if (ContainsOrder(orderId))
                throw new ArgumentException("Order Id already exists in the order", "orderId");
            else
                _includedOrders.Add(orderId, new TreatmentQueueItem(msgObject, rawMessage, orderId, orderId, orderData));
            _cmd.Patient.Treatments.Add(orderData);
            this._lastActivityDateTime = DateTime.Now;
            // Stopping and then starting restarts the countdown from zero. Example: with a delay
            // of 5, orders at 0 s and 3 s make the event fire at about 8 s.
            if (_delaySeconds > 0)
            {
                if (_delayStartTimer == null)
                {
                    _delayStartTimer = new System.Timers.Timer(_delaySeconds * 1000);
                    _delayStartTimer.Elapsed += _delayStartTimer_Elapsed;
                }
                _delayStartTimer.Stop();
                _delayStartTimer.Start();
            }
        }
        public DateTime LastActivityDateTime { get { return _lastActivityDateTime; } }

        /// <summary>
        /// Disposes and clears the timer; a later AddOrder creates a new one.
        /// </summary>
        public void StopTimer()
        {
            if (_delayStartTimer != null)
            {
                _delayStartTimer.Stop();
                _delayStartTimer.Dispose();
                _delayStartTimer = null;
            }
        }

        /// <summary>
        /// Runs on a thread pool thread because the timer has no synchronizing object. Stopping the
        /// timer here keeps the auto-resetting timer from firing again until the next AddOrder.
        /// </summary>
        private void _delayStartTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_delayStartTimer != null)
                _delayStartTimer.Stop();
            if (DelayStartTriggered != null)
                DelayStartTriggered(this, new EventArgs());
        }
    }
}
