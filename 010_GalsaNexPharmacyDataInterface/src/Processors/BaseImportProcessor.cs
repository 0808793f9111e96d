using System;
using System.Collections.Generic;
using System.Linq;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Processors.Base;
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataInterface.Processors
{

	/// <summary>
	/// Base for inbound processors. The provider pushes each message back through the ImportData
	/// event while ProcessData runs, and the processor returns the reply XML.
	/// </summary>
	internal abstract class BaseImportProcessor<C>
		where C : class, IImportDataProvider
	{
		//reference of engine that spawned this instance
		private ITraceProvider _trace;
		//note: _supported vs _enabled is used for control as to what messaging will be processed in a batch or full engine instance
		// for example, there may be a batch instance of Packaging Processor setup that only looks for pacakging files - and formats that support PackagingBarCodes - no DC or OrderChanges or NewRx
		// but for batch even process this believes it supports PackagingBarCode methods - but if we wanted to ensure onyly a certain type or type & division of logic was used
		// then we build differnet batch instances - note batch instance and engine both have same structure with list of processors - this is how we span break down what logic is applicable for INBOUND
		// also note: less coding for batch instance since by default we will setup DcProcessor & OrderChangeProcessor and RejectProcessor to report new and org changes and rejects
		private UploadMethods _supportedMethods;
		private UploadMethods _enabledMethods;

        /// <summary>
        /// Is used to communicate what type of messaging and methods occur for the current provider/client in tracing and reporting format
        /// </summary>
        protected abstract string ProcessItemType { get; }

		/// <summary>
		/// Common method that process each import instance based on provider - returns proper result for the processor
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
		protected abstract UpdateDataResult ProcessCommand(UpdateDataCommand cmd);

		/// <summary>
		/// This is the provider that will receive messages
		/// </summary>
		public C Provider { get; private set; }
		
		/// <summary>
		/// Use this to anchor the indent wereever this processor instance waasinstnaited so messagign for batches and services starts witht he correct index
		/// </summary>
		public int TraceIndent { get; set; }
		/// <summary>
		/// App use only for testing indent indicates if we should actually save to the database or not
		/// </summary>
		public bool SaveData { get; set; }
		/// <summary>
		/// This is the assisted living center that messages will be processed for
		/// </summary>
		public AssistedLivingCenter ALC { get; private set; }

        /// <summary>
        /// This is a Mutable object uses in outbound logic to set a counter log how many items are in review VS being proccesed so once we send down to the provider we can anchor telemetry and report ratio on success to total items sent
        /// </summary>
		public UploadStatsCounter Stats { get; set; }

		/// <summary>
		/// standardd ctor
		/// </summary>
		/// <param name="trace"></param>
		/// <param name="dataProv"></param>
		/// <param name="alc"></param>
		/// <param name="supportedMethods"></param>
		/// <param name="enabledMethods"></param>
		public BaseImportProcessor(ITraceProvider trace, C dataProv, AssistedLivingCenter alc, UploadMethods supportedMethods, UploadMethods enabledMethods)
		{
			_trace = trace;
			this.Provider = dataProv;
            this.ALC = alc;
			_supportedMethods = supportedMethods;
			_enabledMethods = enabledMethods;
		}

		private void Provider_TraceMessage(ICoreProvider sender, int level, string traceMessage)
		{
			this.Trace(level, this.TraceIndent, traceMessage);
		}

		/// <summary>
		/// permits processing engine to determine if it supports a given methd or method - if the method is configured in confibg and is of types supported by methods then its true
		/// </summary>
		/// <param name="methods"></param>
		/// <returns></returns>
		public bool Supports(UploadMethods methods)
		{
			// The processor's supported and enabled sets must each share a flag with methods. When
			// a provider exists, it must also support the method.
			if (this.Provider != null)

                //checks suppored/support/enabled
				return this.Provider.SupportsMethod(methods) && ((methods & _supportedMethods) != 0) && ((methods & _enabledMethods) != 0);
			else
                //checks suppored/support/enabled
				return (methods & _supportedMethods) != 0 && ((methods & _enabledMethods) != 0);
		}

		/// <summary>
		///  central point for entire process ( get all data available and send to the provider and wait for an inbound repsonse as all of these are COMMAND type messages (not common def notifictions) - once we have response we check for success and log based upon
		///  stats object that is being held by caller
		/// </summary>
		public void ProcessData()
		{
			// The handler is attached inside the try and removed in finally, so a failure or a
			// repeated run never leaves it attached twice. Removing a new delegate works because
			// delegates compare by target and method.
			try
			{
				((IImportDataProvider)this.Provider).ImportData += new ImportDataEventHandler(Provider_ImportData);

				string[] patientList = new string[0];
				// Only patients with a non-empty pharmacy code are sent. Providers that do not ask
				// get an empty array, not null.
				if (this.Provider.RequiresPatientList())
				{
					//we implement here once since all inbound services need pat list if patcode exists - since they all need to search   cs.FacilityId == alcId && cs.PharmacyPatientCode == patientId);
					// and i did not want ot have to implement this centrally in each piece - although it may not make sense to do that ($$$)
					patientList = ALC.GetPatientList(PatientList.Filter.Active).Where(p => !string.IsNullOrEmpty(p.PharmacyPatientCode)).Select(p => p.PharmacyPatientCode).ToArray();
				}

				// PharmacyALCCode is split on commas without trimming, so "A, B" passes " B". An
				// exception for one code skips the codes after it.
				foreach (var pharmCode in this.ALC.PharmacyALCCode.Split(','))
					this.Provider.ProcessData(pharmCode, patientList);

			}
			catch (Exception ex)
			{
				this.FireStatusException(string.Format("Failed to process {0}:", this.ProcessItemType), ex, 0, StatusType.Critical);
				this.Trace(2, 0, string.Format("Error Stack Trace:{0}", ex.StackTrace));
			}
			finally
			{
				((IImportDataProvider)this.Provider).ImportData -= new ImportDataEventHandler(Provider_ImportData);
			}
		}

		private string Provider_ImportData(ICoreProvider sender, string messageType, string message)
		{
			// A parse failure here propagates to the provider. Failures inside ProcessCommand come
			// back as a result status instead.
			UpdateDataCommand cmd = UpdateDataCommand.LoadCommandData(message);

			return ProcessCommand(cmd).ToXMLString();
		}

		#region Tracing 

		protected void Trace(int level, int indentLevel, string msg)
		{
			if (_trace != null)
				_trace.TraceMessage(level, this.TraceIndent + indentLevel, msg);
		}
		protected void FireStatusEvent(string msg, int indentLevel, StatusType statusType)
		{
			if (_trace != null)
				_trace.FireStatusEvent(msg, this.TraceIndent + indentLevel, statusType);
		}
		protected void FireStatusException(string msgFmt, Exception ex, int indentLevel, StatusType statusType)
		{
			if (_trace != null)
				_trace.FireStatusException(msgFmt, ex, this.TraceIndent + indentLevel, statusType);
		}
        #endregion Tracing

        #region Increment Counters (for reporting)

        /// <summary>
        /// Increments count or updated patient changes in upload stats for outbound logging and reviewing
        /// </summary>
        /// <param name="amt"></param>
        protected void IncrementPatChangeCount(int amt)
		{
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
			UploadStatsCounter vs = this.Stats;
			if (vs != null)
			{
				//we dont track problems in stats - we track IntegrityIssues
			}
		}
        #endregion Increment Counters (for reporting)
    }

    /// <summary>
    /// Used to handle barcodes that have been scanned in AND uploaded via an IMport Service
    /// </summary>
	internal class PackagingProcessor : BaseImportProcessor<IImportDataProvider>
	{
		/// <summary>
		/// standard CTOR
		/// </summary>
		/// <param name="provider"></param>
		/// <param name="trace"></param>
		/// <param name="alc"></param>
		/// <param name="enabledMethods"></param>
		internal PackagingProcessor(IImportDataProvider provider, ITraceProvider trace, AssistedLivingCenter alc, UploadMethods enabledMethods)
			: base(trace, provider, alc, UploadMethods.PackageBarCode, enabledMethods)
		{
		}

        /// <summary>
        /// Used to indicate the process that will be handled to uniquely show meesages to user and in logs
        /// </summary>
        protected override string ProcessItemType
        {
            get { return "Package Barcode"; }
        }

		/// <summary>
		/// used to call into provider - uses the result of the commadn to distinuish what should be communicated back to the provider - note that for each type ngeed  to return a success or error notice otherewise it will ahcnge to a timout
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
		protected override UpdateDataResult ProcessCommand(UpdateDataCommand cmd)
		{
			// The result is created up front so every path, including errors, returns a reply to
			// the provider.
			UpdateDataResult result = cmd.CreateResults();
			try
			{
				if (cmd is UpdateBarcodesCommand)
				{
					// Only active patients can match. Others are traced as not found.
					PatientList pats = this.ALC.GetPatientList(PatientList.Filter.Active);
					
                    UpdateBarcodesCommand bcCmd = (UpdateBarcodesCommand)cmd;
					foreach (PatientPackageList patPkgList in bcCmd.PatientPackages)
					{
						// A match needs both the facility code and the patient code. The first
						// match wins.
						PatientInfo pat = pats.FirstOrDefault(x => x.PharmacyFacilCode == bcCmd.FacilityId && x.PharmacyPatientCode == patPkgList.PatientId);
						if (pat != null)
						{
							this.Trace(2, this.TraceIndent, string.Format("Processing patient [{0}]-{1} {2}", pat.PharmacyPatientCode, pat.FirstName, pat.LastName));

							MedPackItemList medPkgList = pat.MedPackageList;
							foreach (PackageData pkgData in patPkgList)
							{
								medPkgList.UpdateItem(pkgData.PackageId, pkgData.AdminDate, pkgData.AdminTime, pkgData.Pills.Select(x => x.Barcode));
							}
							// After the updates, the list is kept to at most 500 items before
							// saving.
							medPkgList.TruncateList(500);
                            DortaRex.GalsaNex.Objects.Commands.UpdatePatientPackagesCommand.UpdatePackList(pat.PatientGUID, medPkgList.ToString());

							// Counts one per patient, however many packages were updated.
							this.IncrementPatChangeCount(1);
						}
						else
							this.Trace(1, this.TraceIndent, string.Format("Patient {0} not found.", patPkgList.PatientId));
					}

					//set status to success
					result.SetStatus(StatusCodeEnum.Success, null, null, null);

					// Reports success even when some patients were not found.
					return result;
				}

				// Any other command type ends up as a CriticalAppErrors result carrying the
				// exception details; nothing is thrown to the provider.
				throw new NotSupportedException("Command of type " + cmd.GetType().Name + " not supported.");
			}
			catch (Exception ex)
			{
				result.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
			}
			return result;
		}
	}

}
