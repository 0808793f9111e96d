/*
 * Runs the upload for each facility of one pharmacy that has AutoUpload on and is Active or New.
 * For each facility it loads the import settings, clears CurrentStats, runs ProcessFacility and
 * then adds the stats into TotalStats. ProcessFacility takes every provider listed in the settings
 * and sets it up from the organization's config XML. It switches the thread's server group to the
 * facility's and runs, as the provider's interfaces allow, an optional response query, four upload
 * steps, packaging import and a delayed response query. A finally block undoes the per-provider
 * setup.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Collections;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using System.Threading;
using GalsaNex.Pharmacy.DataInterface.Processors;

namespace GalsaNex.Pharmacy.DataInterface.Engines
{
    public class RxUploadEngine : BaseEngine
    {
        /// <summary>
        /// When set, GetALCList keeps only the facility whose GUID equals this value; when null,
        /// every qualifying facility is processed.
        /// </summary>
        public Guid? AlcGuidFilter { get; set; } // test mode purposes ONLY...off by default

        public RxUploadEngine()
        {
            this.ProviderName = "RX_Upload";
        }

        public override void OnBeginProcessing()
        {
            // The pharmacy and its organization's interface config are read once per run, and the
            // same config XML is loaded into every provider for every facility.
            var pharmacy = UploadSupportDataCache.GetPharmacy(this.PharmacyId);
            var org = PharmacyInterfaceConfigCommand.GetConfig(pharmacy.OrganizationGUID);
            var configXml = org.InterfaceConfigXml;

            foreach (var alc in this.GetALCList())
            {
                try
                {
                    // The import log's pharmacy and facility are set again at the start of each
                    // facility, before any of its processing runs.
                    this.ImportLog.PharmacyId = this.PharmacyId;
                    this.ImportLog.AssistedLivingCenterGUID = alc.GUID;

                    var settings = UploadSupportDataCache.GetImportSettings(pharmacy.OrganizationGUID, alc.GUID, alc.Id);
                    // Each facility counts in CurrentStats, which the run's totals (the import log's counts) then take in.
                    this.CurrentStats.Clear();
                    ProcessFacility(alc, settings, configXml);
                    this.TotalStats.Add(this.CurrentStats);
                }
                catch (Exception ex)
                {
                    // A failure here is reported as critical and the loop goes on to the next
                    // facility; because TotalStats.Add comes after ProcessFacility, the failed
                    // facility's stats are not added.
                    FireStatusException(string.Format("Failed to process {0} with error: {1}", alc.Name, GetExceptionDescription(ex)), ex, 0, StatusType.Critical);
                }
            }
        }

        public override void OnEndProcessing()
        {

        }

        private void ProcessFacility(AssistedLivingCenterInfo alc, ImportSettings settings, string configXml)
        {
            // The full facility record is loaded here; it is what the processors receive, and it
            // supplies ServicingPharmacyCode and EnableOrderRequests.
            var setting = UploadSupportDataCache.GetALC(alc.Id);

            // Saved before the provider loop so the finally block can put the thread's server
            // group back after each provider.
            var origServerGroup = AppConfig.CurrentThreadServerGroup;

            TraceMessage(0, 0, string.Format("** {0} **", alc.Name));

            foreach (var pInfo in settings.Providers)
            {
                // A new provider instance is loaded for each entry, then given the shared config
                // XML and pointed at this facility before any call is made on it.
                var provider = UploadScheduler.LoadProvider<ICoreProvider>(pInfo.ProviderName);
                provider.Config.LoadXml(configXml);
                provider.Config.CurrentFaciltiyId = alc.Id;

                TraceMessage(0, 1, string.Format("[{0}]", provider.Title));

                try
                {
                    this.SetCustomTraceLevels(settings);
                    // Removing before adding keeps the handler attached only once, even if this
                    // instance already had it.
                    provider.TraceMessage -= provider_TraceMessage;
                    provider.TraceMessage += provider_TraceMessage;

                    // The server group stays switched to the facility's while this provider runs;
                    // the finally block restores the saved value.
                    DortaRex.GalsaNex.Core.AppConfig.CurrentThreadServerGroup = alc.ServerGroup;

                    // The pre-query runs only when the provider asks for it with QueryBefore. Each
                    // facility code is queried, and a null servicing pharmacy code is sent as an
                    // empty string. Errors are traced and do not stop the upload steps.
                    try
                    {
                        // query async responses, to get up-to-date statuses
                        if (provider is IUploadResponseProvider && ((IUploadResponseProvider)provider).QueryBefore)
                        {
                            foreach (var facCode in alc.PharmacyALCCodeArray)
                            {
                                this.TraceMessage(
                                    2,
                                    null,
                                    "Retrieving Async Responses for '" + facCode + "' ...");

                                (((IUploadResponseProvider)provider)).ProcessResponses(setting.ServicingPharmacyCode ?? "", facCode);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceMessage(0, null, "Error RxUploadEngine: ProcessResponses:" + ex.Message);
                    }

                    // The four upload steps run in a fixed order: reorders, patient changes, order
                    // changes, then requests. Each has its own catch, so a failure in one is
                    // traced and the next one still runs.
                    if (provider is IUploadDataProvider)
                    {
                        var dataProvider = (IUploadDataProvider)provider;

                        try
                        {
                            ProcessFacilityReorders(setting, dataProvider, pInfo);
                        }
                        catch (Exception ex)
                        {
                            TraceMessage(0, null, "ProcessFacilityReorders:" + ex.Message);
                        }
                        try
                        {
                            ProcessFacilityPatientChanges(setting, dataProvider, pInfo);
                        }
                        catch (Exception ex)
                        {
                            TraceMessage(0, null, "ProcessFacilityPatientChanges:" + ex.Message);
                        }
                        try
                        {
                            ProcessFacilityOrderChanges(setting, dataProvider, pInfo);
                        }
                        catch (Exception ex)
                        {
                            TraceMessage(0, null, "ProcessFacilityOrderChanges:" + ex.Message);
                        }
                        try
                        {
                            ProcessFacilityRequests(setting, dataProvider, pInfo);
                        }
                        catch (Exception ex)
                        {
                            TraceMessage(0, null, "ProcessFacilityRequests:" + ex.Message);
                        }
                    }

                    if (provider is IImportDataProvider)
                    {
                        // Packaging has no catch of its own. An exception here runs the finally
                        // block and then reaches OnBeginProcessing's catch, which skips the
                        // facility's remaining providers.
                        ProcessFacilityPackaging(setting, (IImportDataProvider)provider, pInfo);
                    }

                    if (provider is IUploadResponseProvider && ((IUploadResponseProvider)provider).QueryAfter)
                    {
                        // Blocks the thread for 10 seconds (10000 ms) before the post-query.
                        // Unlike the pre-query, errors from these calls are not caught here.
                        Thread.Sleep(10000);

                        // get statuses on anything that was just sent
                        foreach (var locationCode in alc.PharmacyALCCodeArray)
                        {
                            // query async responses...
                            ((IUploadResponseProvider)provider).ProcessResponses(setting.ServicingPharmacyCode ?? "", locationCode);
                        }
                    }
                }
                finally
                {
                    // Runs whether the steps succeed or throw, so every provider is disposed and
                    // unhooked and the thread state is restored before the next provider.
                    if (provider is IDisposable)
                    {
                        ((IDisposable)provider).Dispose();
                    }
                    if (provider != null)
                    {
                        provider.TraceMessage -= provider_TraceMessage;
                    }

                    AppConfig.CurrentThreadServerGroup = origServerGroup;

                    // Pairs with the SetCustomTraceLevels call made before each provider's steps.
                    RestoreTraceLevels();
                }
            }
        }

        /// <summary>
        /// Swallows any exception thrown while tracing, so a logging failure never reaches the
        /// provider that raised the event.
        /// </summary>
        private void provider_TraceMessage(ICoreProvider sender, int level, string traceMessage)
        {
            try
            {
                this.TraceMessage(level, null, traceMessage);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Of the upload steps, this is the only one that traces a message when the provider does
        /// not support it; the others skip silently.
        /// </summary>
        private void ProcessFacilityReorders(AssistedLivingCenter alc, IUploadDataProvider provider, ImportProvider providerInfo)
        {
            // write reorders...
            var reorderProcessor = new ReorderProcessor(
                provider,
                this,
                alc,
                (UploadMethods)providerInfo.SupportedMethods
            );

            if (!reorderProcessor.Supports((UploadMethods)providerInfo.SupportedMethods))
            {
                this.TraceMessage(
                    2,
                    null,
                    "Reorders... not supported by: " + providerInfo.ProviderName);
            }
            else
            {
                this.TraceMessage(
                    2,
                    null,
                    "Processing Reorders...");

                // Whether the processor saves follows the engine's SaveValid flag; the other
                // processors use the same setting.
                reorderProcessor.SaveData = this.SaveValid;
                reorderProcessor.ProcessData();
            }
        }

        private void ProcessFacilityRequests(AssistedLivingCenter alc, IUploadDataProvider provider, ImportProvider providerInfo)
        {
            // Requests run only for facilities with EnableOrderRequests; otherwise no processor is
            // built.
            if (alc.EnableOrderRequests)
            {
                // write requests...
                var orderReqProcessor = new OrderRequestProcessor(
                    provider,
                    this,
                    alc,
                    (UploadMethods)providerInfo.SupportedMethods
                );

                if (orderReqProcessor.Supports((UploadMethods)providerInfo.SupportedMethods))
                {
                    this.TraceMessage(
                        2,
                        null,
                        "Processing Order Requests...");

                    orderReqProcessor.SaveData = this.SaveValid;
                    orderReqProcessor.ProcessData();
                }
            }
        }

        private void ProcessFacilityPackaging(AssistedLivingCenter alc, IImportDataProvider provider, ImportProvider providerInfo)
        {
            // Runs for any provider that implements IImportDataProvider, and only if the processor
            // supports the methods listed for this provider.
            var packProcessor = new PackagingProcessor(provider, this, alc, (UploadMethods)providerInfo.SupportedMethods);

            if (packProcessor.Supports((UploadMethods)providerInfo.SupportedMethods))
            {
                this.TraceMessage(2, null, "Processing Packaging Data...");

                packProcessor.SaveData = this.SaveValid;
                packProcessor.ProcessData();
            }
        }

        private void ProcessFacilityOrderChanges(AssistedLivingCenter alc, IUploadDataProvider provider, ImportProvider providerInfo)
        {
            // write changes...
            var changeProcessor = new OrderChangeProcessor(
                provider,
                this,
                alc,
                (UploadMethods)providerInfo.SupportedMethods
            );

            if (changeProcessor.Supports((UploadMethods)providerInfo.SupportedMethods))
            {
                this.TraceMessage(
                    2,
                    null,
                    "Processing Order Changes...");

                changeProcessor.SaveData = this.SaveValid;
                // The change processor shares the engine's CurrentStats object, so its counts land
                // in this facility's stats. OrderFieldFilter takes the provider's configured order
                // fields.
                changeProcessor.Stats = this.CurrentStats;
                changeProcessor.OrderFieldFilter = providerInfo.OrderFields;
                changeProcessor.ProcessData();
            }
        }

        private void ProcessFacilityPatientChanges(AssistedLivingCenter alc, IUploadDataProvider provider, ImportProvider providerInfo)
        {
            // write changes...
            var changeProcessor = new PatientChangeProcessor(
                provider,
                this,
                alc,
                (UploadMethods)providerInfo.SupportedMethods
            );

            if (changeProcessor.Supports((UploadMethods)providerInfo.SupportedMethods))
            {
                this.TraceMessage(2, null, "Processing Patient Changes...");

                changeProcessor.SaveData = this.SaveValid;
                changeProcessor.Stats = this.CurrentStats;
                // Same pattern as order changes: it shares the facility stats and is limited to
                // the provider's configured patient fields.
                changeProcessor.PatientFieldFilter = providerInfo.PatientFields;
                changeProcessor.ProcessData();
            }
        }

        /// <summary>
        /// Builds the full list before any processing starts, from the pharmacy's facilities read
        /// by AssistedLivingCenterList.Get.
        /// </summary>
        private IEnumerable<AssistedLivingCenterInfo> GetALCList()
        {
            var results = new List<AssistedLivingCenterInfo>();

            foreach (var alc in AssistedLivingCenterList.Get(this.PharmacyId, false))
            {
                // Facilities without AutoUpload are always skipped, whatever their status or the
                // filter.
                if (!alc.AutoUpload)
                {
                    continue;
                }

                // New facilities are uploaded as well as Active ones; any other status is left
                // out.
                if (alc.Status == OrganizationStatus.Active ||
                    alc.Status == OrganizationStatus.New)
                {
                    // For example, with the filter set to facility B's GUID and facilities A and B
                    // both Active with AutoUpload, only B is returned.
                    if (this.AlcGuidFilter != null)
                    {
                        if (this.AlcGuidFilter.Value != alc.GUID)
                        {
                            continue;
                        }
                    }

                    results.Add(alc);
                }
            }
            return results;
        }
    }
}
