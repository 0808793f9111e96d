namespace GalsaNex.Pharmacy.DataInterface.Commands
{
	using System;
	using System.Collections.Generic;
    using GalsaNex.Pharmacy.DataInterface.Engines.Base;
    using System.Threading;
	using System.Diagnostics;
    using System.Collections.Concurrent;
    using System.Timers;

    /// <summary>
    /// This defines a list of patient queues that are used to accumulate order changes for processing in a way that can support many persons updating the same ordering data in real time. In some env's, a patient order change (State in ADT parlance) can be updated multiple times and in no particular order time wise, which means we
    /// have to apply a "last one wins" logic means. This construct allows batches of order changes to targeted patient data in a single command, along with an option to specify a time delay before the batch is actually committed in the data store. Once the time expires, the batch should be cleared out. As new requests
    /// for the same patient are recieved, they are added to the queue. If at some point a duplicate order id is added to the queue, the original queue is processed and a new update patient queue is created.
    /// 
    /// 
    /// A patient queue is an object that stores the patient ID sent down in the request, it stores the set of orders that are being updated, and has a lockable component that allows the queue to either be updated by
    /// update patient requests or cleared for processing.
    /// 
    /// Adding Queues:
    ///  o When an update patient request is recieved, the eng checks to see if a valid patient queue exists for the patient. If it does, the order data is added to the queue. If the queue already
    ///    holds the same order id, the queued data for the patient is processed, the queue is removed, and a new queue is created.  Order data is added
    ///  o If a new queue is needed (no existing patient queue passed the GetOrCreate method call), a new queue is created. New order data is added to the queue.
    ///  
    /// Executing Queues:
    ///  o All queues are executed once the delay has passed. A background timer monitors the queues for timeouts every 5 seconds, should anything get orphaned. If there is
    ///    a thread lock, then certain queue data may not process in a timely manner.
    /// 
    /// </summary>
	public class UpdatePatientListQueue
    {
        //------------------------------------------------------------------------------------------

        public delegate void ProcessPatientQueueEventHandler(UpdatePatientListQueue sender, UpdatePatientQueue patientQueue);

        /// <summary>
        /// The event that should be defined in the Qmp Server Engine to process a Queue
        /// </summary>
        public event ProcessPatientQueueEventHandler ProcessPatientQueue;
        //------------------------------------------------------------------------------------------

        /// <summary>
        /// System timer used to poll the queue for changes that may be ready to process when no new items are being added.
        /// </summary>
        System.Timers.Timer _checkTimer = null;

		/// <summary>
		/// Used to synchronize the ProcessPatientQueue event so only one queue is processed at a time
		/// </summary>
		private Object _singleUpdateSync = new Object();

		/// <summary>
		/// Used to lock all local variables in this object independent of the ProcessPendingData event that must be synchronized so one server thread is only processing
		/// one queue at a time
		/// </summary>
		public Object EditLockSync = new Object();

		//------------------------------------------------------------------------------------------

		/// <summary>
		/// Hashtable storeage for  to the UpdatePatientQueue class instances indexed by FacilityId, PatientId
		/// </summary>
		Dictionary<string, UpdatePatientQueue> _patientQueues = new Dictionary<string, UpdatePatientQueue>();

        /// <summary>
        /// Delay in seconds to set the queue to process
        /// </summary>
        int _delaySeconds;


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="delaySeconds">The number of seconds to keep data in queue for processing</param>
		public UpdatePatientListQueue(int delaySeconds)
		{
			// Any value is kept as given; zero or negative makes every queue due on the next timer
			// tick.
			_delaySeconds = delaySeconds;

            // Polls every 5 seconds (5 * 1000 ms), so a queue may wait up to about the delay plus
            // 5 seconds before it is released.
            _checkTimer = new System.Timers.Timer(1000 * 5);        // 5 seconds
            _checkTimer.Elapsed += new ElapsedEventHandler(_checkTimer_Elapsed);
            _checkTimer.Start();
		}

		/// <summary>
		/// Checks the queue list data to see if any pending data is ready to process yet, in case there are no new items being added to the queue to call ProcessPendingData()
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void _checkTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				// Stopping the timer first keeps a slow pass from overlapping the next Elapsed
				// callback, which System.Timers raises on pool threads.
				_checkTimer.Stop();
				ProcessPendingData(false);
			}
			catch (Exception ex)
			{
                // Exceptions are logged and swallowed so the restart in the finally block still
                // runs and polling keeps going.
                ActivityLog.Trace(0, "Unable to process pending Patient Queues with Error:" + ex.ToString());
			}
			finally
			{
				// Dispose sets the field to null, so this check keeps a tick that finishes after
				// disposal from restarting the timer.
				if (_checkTimer != null)
					_checkTimer.Start();
			}
		}

		//==========================================================================================


		/// <summary>
		/// The number of queued patients remembered by this class instance.
		/// </summary>
		public int Count
		{
			// Read without taking EditLockSync, so the value can be stale while other threads add
			// or remove queues.
			get { return _patientQueues.Count; }
		}

		//------------------------------------------------------------------------------------------


		public void AddOrderMessage(string facilityId, string patientId, string orderId, TreatmentData orderData, object msgObject, string rawMessage)
		{
			// The list lock is held while the queue is fetched and filled, so no other thread can
			// remove and process it in between.
			lock (EditLockSync)
			{
			UpdatePatientQueue queue = GetOrCreateQueue(facilityId, patientId, false);

            // Also locks this patient's queue; the list lock is taken again inside
            // GetOrCreateQueue and FireProcessPatientQueueEvent.
            lock (queue.EditLockSync)
            {
                // Make sure we have a non-null order id index
                orderId = orderId ?? "";

                // If the same order id already exists, we need to remove the original queue and add a new one
                if (queue.ContainsOrder(orderId))
                {
                    // Force queue to process
                    FireProcessPatientQueueEvent(facilityId, patientId);

                    // Create a separate queue for the second order change for this patient, since it has
                    // the same order id as the first queued item.
                    queue = GetOrCreateQueue(facilityId, patientId, true);
                }

                // Add the d to the queue
                queue.AddOrder(orderId, orderData, msgObject, rawMessage);
            }
			}
		}

		//------------------------------------------------------------------------------------------

		private void FireProcessPatientQueueEvent(string facilityId, string patientId)
		{
            // Removing before firing means new messages for this patient arriving during
            // processing land in a fresh queue.
            UpdatePatientQueue queue = RemoveQueue(facilityId, patientId);

            // A null here means another thread already removed and processed the queue; nothing is
            // fired then.
            if (queue != null)
            {
                // Handlers run one at a time across all patients, and they run while any caller's
                // locks are still held.
                lock (_singleUpdateSync)
                {
                    // With no handler attached the queue has already been removed, so its orders
                    // are dropped when the exception is thrown.
                    if (ProcessPatientQueue != null)
                        ProcessPatientQueue(this, queue);
                    else
                        throw new NotImplementedException("The ProcessPatientQueue event must be handled.");
                }
            }
		}

		//------------------------------------------------------------------------------------------

        public UpdatePatientQueue GetOrCreateQueue(string facilityId, string patientId, bool isPartial)
        {
            // A null order id skips the duplicate check in the overload below.
            return GetOrCreateQueue(facilityId, patientId, null, isPartial);
        }


		/// <summary>
		/// Passing an order id that is already queued forces that queue to process and returns a
		/// new, partial queue in its place.
		/// </summary>
		public UpdatePatientQueue GetOrCreateQueue(string facilityId, string patientId, string orderId, bool isPartial = false)
		{
			// Key is "facility|patient"; a "|" inside either id can make two different pairs share
			// a key, e.g. "A|B"+"C" and "A"+"B|C".
			string idx = facilityId + "|" + patientId;
            UpdatePatientQueue qItem;

			lock (EditLockSync)
			{
				// There's no patient queue, create a new one
				if (!_patientQueues.ContainsKey(idx))
				{
					// The third constructor argument is always 0 here.
					qItem = new UpdatePatientQueue(facilityId, patientId, 0);
					_patientQueues.Add(idx, qItem);

                    // A forced replacement leaves IsTriggeredByTimer false; a normal new queue
                    // leaves it unset so the timer pass can set it to true.
                    if (isPartial)
                        // Flag it so it'll process immediately since it was forced
                        qItem.IsTriggeredByTimer = false;
				}
				else
				{
					qItem = _patientQueues[idx];

                    // need to see if we are using the wrong queue
                    if (!string.IsNullOrEmpty(orderId) && qItem.ContainsOrder(orderId))
                    {
                        // Force queue to process
                        FireProcessPatientQueueEvent(facilityId, patientId);

                        // The recursive call runs while EditLockSync is held; the monitor lock is
                        // reentrant, so this thread does not block itself.
                        qItem = GetOrCreateQueue(facilityId, patientId, true);
                    }
				}

				// Returned while still referenced in the list, so the caller may add to a queue
				// the timer is about to remove.
				return qItem;
			}
		}

		//------------------------------------------------------------------------------------------

		/// <summary>
		/// Removes the a queue from the list if it exists
		/// </summary>
        /// <param name="facilityId"></param>
        /// <param name="patientId"></param>
        private UpdatePatientQueue RemoveQueue(string facilityId, string patientId)
		{
            // Must build the key the same way as GetOrCreateQueue or the queue is never found.
            string idx = facilityId + "|" + patientId;

			lock (EditLockSync)
			{
                // A missing key only writes a trace line and returns null; callers treat that as
                // already processed.
                UpdatePatientQueue pItem = _patientQueues.ContainsKey(idx) ? _patientQueues[idx] : null;
                
                if (pItem != null)
                    _patientQueues.Remove(idx);
                else
                    Trace.WriteLine("Queue not found for facility " + facilityId + ", Patient " + patientId);

                // Ownership passes to the caller once the queue is off the list.
                return pItem;
            }
		}

		//------------------------------------------------------------------------------------------

        /// <summary>
        /// Executes all internally queued data events immediately, regardless of the delay.
        /// </summary>
        public void ProcessAllPendingData()
        {
            // Holding EditLockSync here means handlers run with the list lock held, blocking all
            // adds until every queue is processed.
            lock (EditLockSync)
            {
                // Process all queued data
                ProcessPendingData(true);
            }
        }

        /// <summary>
        /// Executes the specified patient and facility queue immediately and removes it from the pendning queue
        /// </summary>
        /// <param name="facilityId"></param>
        /// <param name="patientId"></param>
        public void ProcessAllPendingData(string facilityId, string patientId)
        {
            FireProcessPatientQueueEvent(facilityId, patientId);
        }

        /// <summary>
        /// Review all queues, and execute any queues that are timed out and removes it from the internal patient queue list.  optionally process all
        /// </summary>
        /// <param name="processAll"></param>
        public void ProcessPendingData(bool processAll)
        {
            // Due queues are gathered under the lock and fired afterwards, because firing removes
            // them from the dictionary being enumerated.
            List<UpdatePatientQueue> _toRemove = new List<UpdatePatientQueue>();

            // check to see each queue, if it's ready for processing
            lock (EditLockSync)
            {
                foreach (UpdatePatientQueue queue in _patientQueues.Values)
                {
                    // Due when last activity plus the delay is in the past, e.g. activity at
                    // 10:00:00 with a 30 second delay is due after 10:00:30.
                    if (processAll || queue.LastActivityDateTime.AddSeconds(_delaySeconds) < DateTime.Now)
                    {
                        // Remove the item from the internal storage so it'll no longer be referenced for
                        // future plieup calls
                        _toRemove.Add(queue);

                        // Keeps a false set for forced queues; only an unset value becomes true.
                        queue.IsTriggeredByTimer = queue.IsTriggeredByTimer ?? true;
                    }
                }
            }

            // A queue removed meanwhile by another thread is skipped, since RemoveQueue returns
            // null.
            foreach (UpdatePatientQueue removeQueue in _toRemove)
            {
                // Removed by key, so if the queue was replaced meanwhile the newer queue for that
                // patient is the one that gets processed.
                FireProcessPatientQueueEvent(removeQueue.FacilityId, removeQueue.PatientId);
            }
        }

		//------------------------------------------------------------------------------------------

		/// <summary>
		/// Clean up this object
		/// </summary>
		public void Dispose()
		{
			// Calling Dispose more than once is harmless because the field is set to null.
			if (_checkTimer != null)
			{
				_checkTimer.Stop();
				_checkTimer.Dispose();
				_checkTimer = null;
			}
		}

		//------------------------------------------------------------------------------------------
    }
}
