using System;
using System.Collections.Generic;
using System.Linq;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Processors.Base;
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataInterface.Processors
{
	/// <summary>
	/// Template for outbound processing. ProcessData retrieves items, splits them into batches,
	/// hands each batch to ProcessItems, then records status.
	/// </summary>
	internal abstract class BaseProcessor<T, C>
		where C : class, IUploadDataProvider
	{
		//reference to where processor is being run...could be a batch instance or engine
		// used to techincally call base functions within engine
		private ITraceProvider _trace;
		//note: _supported vs _enabled is used for control as to what messaging will be processed in a batch or full engine instance
		// for example, there may be a batch instance of DcProcessor setup that only looks for new dc forms - no reorders or order changes or anything else
		// but for batch even process this believes it supports all DC methods - but if we wanted to ensure onyly a certain type or type & division of logic was used
		// then we build differnet batch instances - note batch instance and engine both have same structure with list of processors - this is how we span break down what logic is applicable for UPLOADs
		// also note: less coding for batch instance since by default we will setup DcProcessor & OrderChangeProcessor and RejectProcessor to report new and org changes and rejects
		private UploadMethods _supportedMethods;
		private UploadMethods _enabledMethods;

        //Set within the Supports method after it has been called by chanining down through the engine or batch instance processors
        // if a provider is batched or combined this controls how things are grouped - default is generally per facility or patient
        // but if we want to combine all DC or OrderChanges or ReOrders into a single upload file instead of an overall upload we would set group to ALL
        // and then someone would call SupportsCombiningFor to determine id the provider allows this and if so ALL would be passed - otherwise a single facility would be passed by default
        private UploadGroup _group;

        /// <summary>
        /// Used to generically refer to items in logging
        /// </summary>
        protected abstract string ProcessItemType { get; }

		/// <summary>
		/// Returns a collection of items to process in a general format
		/// </summary>
		/// <param name="alc"></param>
		/// <returns></returns>
		protected abstract List<ProcessItem<T>> GetItemsToProcess(AssistedLivingCenter alc);
       
		/// <summary>
		/// Executes the processing of the items
		/// </summary>
		/// <param name="items"></param>
		protected abstract void ProcessItems(IEnumerable<ProcessItem<T>> items);
        /// <summary>
        /// Updates the status of the source items indicating whether they were processed or not
        /// </summary>
        /// <param name="items"></param>
        protected abstract void UpdateStatus(IEnumerable<ProcessItem<T>> items);
        /// <summary>
        /// Sets the status of a single items indicating whether it was processed or not
        /// </summary>
        /// <param name="item"></param>
        /// <param name="success"></param>
        /// <param name="errMsg"></param>
        protected abstract void SetItemStatus(ProcessItem<T> item, bool success, string errMsg);

        /// <summary>
		/// Provider the data will be uploaded to - also gets data from provider if required
		/// </summary>
		public C Provider { get; private set; }
		/// <summary>
		/// Indicates if the data has to be processed in batches (an ALL upload)
		/// </summary>
		public bool ProcessInBatches { get; private set; }

		/// <summary>
		/// Used to control (changed) the indent level for messages sent for tracing
		/// </summary>
		public int TraceIndent { get; set; }
		/// <summary>
		/// Indicates whether data should be saved or not - application set this during testing to avoid large amounts of DB changes
		/// </summary>
		public bool SaveData { get; set; }
		/// <summary>
		/// The AssistedLivingCenter that the uploads will be uploaded for
		/// </summary>
		public AssistedLivingCenter ALC { get; private set; }

		/// <summary>
		/// Stats counter object that gets passed in by engine to hold counts of processed items - this is applicable for outbound logic - does not apply to inbound engines
		/// </summary>
		public UploadStatsCounter Stats { get; set; }

        /// <summary>
        /// Gets the Impolg log associated with the engine calling m this instance
        /// </summary>
        public ImportLog ImportLog
        {
            // Null when the trace provider is not an engine, such as a batch instance.
            get { return this.Engine?.ImportLog; }
        }

        /// <summary>
        /// Gets the Engine instance associated with this instance
        /// </summary>
        public BaseEngine Engine
        {
            // Null whenever the trace provider is not a BaseEngine.
            get { return _trace as BaseEngine; }
        }

		/// <summary>
		/// standard ctor
		/// </summary>
		/// <param name="trace"></param>
		/// <param name="dataProv"></param>
		/// <param name="alc"></param>
		/// <param name="supportedMethods"></param>
		/// <param name="enabledMethods"></param>
		/// <param name="group"></param>
		public BaseProcessor(ITraceProvider trace, C dataProv, AssistedLivingCenter alc, UploadMethods supportedMethods, UploadMethods enabledMethods, UploadGroup group)
		{
			_trace =trace;
			this.Provider = dataProv;
			this.ALC = alc;
			_supportedMethods = supportedMethods;
			_enabledMethods = enabledMethods;
			_group = group;
		}


        /// <summary>
        /// Used to let applciation know what methods this processor nstance supports
        /// </summary>
        /// <param name="methods"></param>
        /// <returns></returns>
        public bool Supports(UploadMethods methods)
		{
			// The processor's supported and enabled sets must each share at least one flag with
			// methods. When a provider exists, it must also support the method.
			if (this.Provider != null)
				//checks suppoted and enabled - note: enabled gets checked agaisnt support as well
				return this.Provider.SupportsMethod(methods) && ((methods & _supportedMethods) != 0) && ((methods & _enabledMethods) != 0);
			else
				//checks suppoted and enabled - note: enabled gets checked agaisnt support as well
				return (methods & _supportedMethods) != 0 && ((methods & _enabledMethods) != 0);
		}


        /// <summary>
        /// Orchestrates the entire process of retrieval, insert to provider and status updating of source items
        /// </summary>
        public void ProcessData()
		{
			List<ProcessItem<T>> itemsToProcess = null;

			try
			{
				//get items to process
				itemsToProcess = _GetItemsToProcess(this.ALC);

                // A null list means retrieval failed and was already reported by
                // _GetItemsToProcess. It is traced the same way as an empty list.
                if (itemsToProcess == null || itemsToProcess.Count == 0)
                    this.Trace(1, 1, string.Format("No {0} to process.", ProcessItemType));
                else
                {

                    Trace(1, 1, string.Format("{0} {1} to process", itemsToProcess.Count, ProcessItemType));

                    // Combining sends every item as one batch named "-ALL-". Otherwise there is
                    // one batch per BatchGroup.
                    if (Provider != null && Provider.SupportsCombiningFor(_group))
                        this._ProcessBatchItems("-ALL-", itemsToProcess);
                    else
                    {
                        // A failing batch does not stop later batches, because _ProcessBatchItems
                        // catches its own exceptions.
                        foreach (KeyValuePair<string, List<ProcessItem<T>>> group in GetGroups(itemsToProcess))
                        {
                            _ProcessBatchItems(group.Key, group.Value);
                        }
                    }

                    // Runs once after all batches, including batches whose items were already
                    // marked failed.
                    UpdateStatus(itemsToProcess);
                }
            }
			catch (Exception ex)
			{
				// Reached on failures in grouping or UpdateStatus. Items not yet processed are
				// marked failed with the exception message; processed items keep their status.
				this.FireStatusException(string.Format("Failed to process {0}:", this.ProcessItemType), ex, 0, StatusType.Critical);
				this.Trace(2, 0, string.Format("Error Stack Trace:{0}", ex.StackTrace));
				if (itemsToProcess != null)
				{
					foreach (ProcessItem<T> item in itemsToProcess)
					{
						if (!item.Processed)
						{
							this.SetItemStatus(item, false, ex.Message);
						}
					}
				}
			}
		}

        /// <summary>
        /// used to spit item into dictionary: key is a facil code or unit Code or "ALL" and Value is List of matchers (DC Forms or Order Changes etc)
        /// </summary>
        /// <param name="allItems"></param>
        /// <returns></returns>
        private Dictionary<string, List<ProcessItem<T>>> GetGroups(IEnumerable<ProcessItem<T>> allItems)
        {
            Dictionary<string, List<ProcessItem<T>>> groups = new Dictionary<string, List<ProcessItem<T>>>();
            foreach (var item in allItems)
            {
                // A null BatchGroup falls into the same "" group as an empty one.
                string groupName = item.BatchGroup ?? "";
                if (!groups.ContainsKey(groupName))
                {
                    groups.Add(groupName, new List<ProcessItem<T>>());
                }
                groups[groupName].Add(item);
            }
            return groups;
        }

        /// <summary>
        /// used to orchestrate centralized retrieval instead of each processor doing it to allow better encapsulated checking and tracing 
        /// </summary>
        /// <param name="alc"></param>
        /// <returns></returns>
        private List<ProcessItem<T>> _GetItemsToProcess(AssistedLivingCenter alc)
		{
			try
			{
                this.Trace(1, 1, string.Format("Retrieving {0}...", ProcessItemType));
                // Exceptions are reported here and turned into null, so ProcessData then traces
                // "No ... to process".
                return GetItemsToProcess(alc);

			}
			catch (Exception ex)
			{
				this.FireStatusException(string.Format("Failed to Retrieve {0}:", this.ProcessItemType), ex, 0, StatusType.Critical);
				this.Trace(2, 0, string.Format("Error Stack Trace:{0}", ex.StackTrace));
			}
			return null;
		}

		/// <summary>
		/// private process items - uses centralized logic during process batches - used as a central landing when there are batches to process with exception catching and tracing in place
		/// </summary>
		/// <param name="batchName"></param>
		/// <param name="items"></param>
		private void _ProcessBatchItems(string batchName, IEnumerable<ProcessItem<T>> items)
		{
           this.Trace(2, 2, string.Format("Processing group {0}...", batchName));
           try
           {
               // Any exception is confined to this batch. Only its unprocessed items are marked
               // failed.
               this.ProcessItems(items);
           }
           catch (Exception ex)
           {
               this.FireStatusException(string.Format("Failed to Process Batch of {0}:", this.ProcessItemType), ex, 0, StatusType.Critical);
               this.Trace(2, 0, string.Format("Error Stack Trace:{0}", ex.StackTrace));
               if (items != null)
               {
                   foreach (ProcessItem<T> item in items)
                   {
                       if (!item.Processed)
                       {
                           this.SetItemStatus(item, false, ex.Message);
                       }
                   }
               }

           }

        }

        #region Tracing 

        /// <summary>
        /// calls central trace within engine to allow processor to trace messaging within logs
        /// </summary>
        /// <param name="level"></param>
        /// <param name="indentLevel"></param>
        /// <param name="msg"></param>
        protected void Trace(int level, int indentLevel, string msg)
		{
			// The indent passed in is added to TraceIndent, so nested messages line up under the
			// processor's anchor.
			if (_trace != null)
				_trace.TraceMessage(level, this.TraceIndent + indentLevel, msg);
		}
		/// <summary>
		/// calls central statusevent within engine to allow processor to show busy and status during run
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="indentLevel"></param>
		/// <param name="statusType"></param>
		protected void FireStatusEvent(string msg, int indentLevel, StatusType statusType)
		{
			if (_trace != null)
				_trace.FireStatusEvent(msg, this.TraceIndent + indentLevel, statusType);
		}
		/// <summary>
		/// calls central exception mesage within engine to allow processor to show busy and status during run w/ an exception
		/// </summary>
		/// <param name="msgFmt"></param>
		/// <param name="ex"></param>
		/// <param name="indentLevel"></param>
		/// <param name="statusType"></param>
		protected void FireStatusException(string msgFmt, Exception ex, int indentLevel, StatusType statusType)
		{
			if (_trace != null)
				_trace.FireStatusException(msgFmt, ex, this.TraceIndent + indentLevel, statusType);
		}
        #endregion Tracing

        /// <summary>
        /// Get's the associated UploadMethod for a particular reason type for searching (note: Uploadmethods are flagsenum -also a single review type sometimes spans more than 1 upload type for better specs)
        /// </summary>
        /// <param name="reviewType"></param>
        /// <returns></returns>
        protected static UploadMethods UploadMethodFromReviewType(DataReviewType reviewType)
		{
			// Review types not listed here throw ArgumentException.
			switch (reviewType)
			{
				case DataReviewType.PatientChangeAdmissionFile:
					return UploadMethods.Admit;
				case DataReviewType.PatientChangeDischargeFile:
					return UploadMethods.Discharge;
				case DataReviewType.PatientChangeReAdmissionFile:
					return UploadMethods.ReAdmit;
				case DataReviewType.PatientChangeLeaveFile:
					return UploadMethods.PatientLeave;
				case DataReviewType.PatientChangeReturnFile:
					return UploadMethods.PatientReturn;
				case DataReviewType.PatientChangeDemoFile:
					return UploadMethods.PatientDataChange;
				case DataReviewType.DcImported:
					return UploadMethods.DcImported;
				case DataReviewType.NewManual:
					return UploadMethods.NewManual;
				case DataReviewType.RejectedNewImported:
					return UploadMethods.RejectedNewImported;
				case DataReviewType.SchedChangeImported:
					return UploadMethods.SchedChangeImported;
				case DataReviewType.OrderChangeImported:
					return UploadMethods.OrderChangeImported;
				case DataReviewType.RedFlaggedOrder:
					return UploadMethods.RedFlaggedOrder;
				default:
					throw new ArgumentException("No mapping exists for DataReviewType of " + reviewType.ToString());
			}
		}

        #region Increment Counters (for reporting)

        /// <summary>
        /// Increments count or updated patient changes in upload stats for outbound logging and reviewing
        /// </summary>
        /// <param name="amt"></param>
        protected void IncrementPatChangeCount(int amt)
		{
			// Updated and Saved both grow by amt.
			if (this.Stats != null)
			{
				//note: we do not increment skipped, we incremenet comments etc
				this.Stats.Patients.Updated += amt;
				this.Stats.Patients.Saved += amt;
			}
		}
		/// <summary>
		/// Increments count or updated order changes in upload stats for outbound logging and reviewing
		/// </summary>
		/// <param name="amt"></param>
		protected void IncrementOrderChangeCount(int amt)
		{
			if (this.Stats != null)
			{
				//note: we do not increment skipped, we incremenet comments etc
				this.Stats.Orders.Updated += amt;
				this.Stats.Orders.Saved += amt;
			}
		}

		/// <summary>
		/// Increments count or errors in upload stats for outbound logging and reviewing
		/// </summary>
		/// <param name="amt"></param>
		protected void IncrementErrorCount(int amt)
		{
			// Changes no counter.
			UploadStatsCounter vs = this.Stats;
			if (vs != null)
			{
				//we dont track problems in stats - we track IntegrityIssues
			}
		}
        #endregion Increment Counters (for reporting)
    }
}
