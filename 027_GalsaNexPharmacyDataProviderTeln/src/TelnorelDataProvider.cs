/*
 * Import provider that picks up "EMAR*.txt" files from a configured monitor folder and splits them
 * by facility into XML work files. It then sends each work file for the requested facility to the
 * host as an UpdateBarcodesCommand through the ImportData event. ProcessData runs two phases in
 * order: CopyFilesToWorkDir converts new or changed source files, then ProcessPendingWorkFiles
 * imports the matching work files, renames successes to .bak and now and then purges old files.
 * The record of converted files and the last cleanup time are static fields, shared by every
 * instance in the process and lost when it ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Providers;

namespace GalsaNex.Pharmacy.DataProvider.Telnorel
{
    public class TelnorelDataProvider : BaseUploadProvider, IImportDataProvider, ICoreProvider
    {
        private const string FILE_NAME_FILTER = "EMAR*.txt";
        private const String DATE_FORMAT = "yyyy-MM-dd";
        private ConfigurationPanel _configPanel;
        /// <summary>
        /// Set when the type is first used, so the first cleanup happens only once the process has
        /// been running for more than 60 minutes.
        /// </summary>
        private static DateTime _lastFileCleanup = DateTime.Now; //Tracks last time found files were removed
        //* Last write time of each processed file is stored in static dictionary so that it is only processed once per change
        private static Dictionary<String, DateTime> _processedFileTimeStamps = new Dictionary<String, DateTime>();

        /// <summary>
        /// The handler's return value is the host's response, which ProcessSingleFile parses as a
        /// CommandResult.
        /// </summary>
        public event ImportDataEventHandler ImportData;
        public event LogExceptionEventHandler LogException;

        #region Constructors
        public TelnorelDataProvider()
            : base("Telnorel Provider", UploadMethods.PackageBarCode)
        {
        }
        #endregion

        #region Public Properties
        public string MonitorFolder
        {
            // Stored in the base provider's config under "MonitorFolder"; this is the value
            // ConfigurationPanel edits.
            get { return base.Config.GetValue("MonitorFolder", ""); }
            set { base.Config.SetValue("MonitorFolder", value); }
        }
        #endregion

        #region IImportDataProvider Members

        public override UserControl UploadConfigPanel
        {
            get
            {
                // Created once and reused, so the panel's DataReset subscription is made only once
                // per provider.
                if (_configPanel == null)
                {
                    _configPanel = new ConfigurationPanel(this);
                }
                return _configPanel;
            }
        }

        public bool RequiresPatientList()
        {
                //Will copy all patient files from Data.Monitor directory so no need to get list of patientIds
            return false;
        }

        public void ProcessData(string facilityId, string[] patientIds)
        {
            // Conversion covers every facility in the source files, while the import below is
            // limited to facilityId. Work files for other facilities wait until ProcessData is
            // called with their id.
            this.CopyFilesToWorkDir(this.MonitorFolder);
            this.ProcessPendingWorkFiles(ActivityLog.WorkDirectory, facilityId);
        }

        #endregion

        /// <summary>
        /// Copy files from Monitor folder into Work directory
        /// </summary>
        private void CopyFilesToWorkDir(string monitorDir)
        {
            if (!Directory.Exists(ActivityLog.WorkDirectory))
            {
                Trace(ActivityLog.LogLevel.Disabled, "Creating work directory '" + ActivityLog.WorkDirectory + "'...");
                Directory.CreateDirectory(ActivityLog.WorkDirectory);
            }

            //Go through all files that may have been updated since last time through
            //  Copy them into processing directory to use for processing.

            DirectoryInfo dir = new DirectoryInfo(monitorDir);
            foreach (FileInfo file in dir.GetFiles(FILE_NAME_FILTER))
            {
                // Only files last written after midnight 30 days before today are considered.
                if (file.LastWriteTime > DateTime.Today.AddDays(-30))
                {
                    // A file is converted if it has not been seen yet or was rewritten since its
                    // recorded time. The timestamp is recorded only after GenerateFacilityXmlFiles
                    // returns, so a file whose conversion throws is tried again on the next call.
                    if (!_processedFileTimeStamps.ContainsKey(file.Name) || _processedFileTimeStamps[file.Name] < file.LastWriteTime)
                    {
                        Trace(ActivityLog.LogLevel.Verbose, "Copying File '" + file.Name + "' to working directory.");
                        GalsaNex.Pharmacy.DataProvider.Telnorel.Processing.ProcessingFileGenerator gen = new GalsaNex.Pharmacy.DataProvider.Telnorel.Processing.ProcessingFileGenerator();
                        gen.GenerateFacilityXmlFiles(file, ActivityLog.WorkDirectory);
                        _processedFileTimeStamps[file.Name] = file.LastWriteTime;
                    }
                }
            }
        }

        /// <summary>
        /// Processes files that have already been moved to the working folder for importing
        /// </summary>
        /// <param name="sourceFolder"></param>
        private void ProcessPendingWorkFiles(String sourceFolder, string facilityId)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceFolder);
            // Example: facility "A:1" searches for "*.A_1.xml", so work files already renamed to
            // .bak are not imported again.
            FileInfo[] files = dir.GetFiles(GalsaNex.Pharmacy.DataProvider.Telnorel.Processing.ProcessingFileGenerator.GetFacilityFilefilter(facilityId));
            if (files.Length == 0)
            {
                Trace(ActivityLog.LogLevel.Verbose, "No files found to process for facility " + facilityId);
            }

            foreach (FileInfo file in files)
            {
                this.Trace(ActivityLog.LogLevel.Basic, "Processing file " + file.Name);
                this.ProcessSingleFile(file, facilityId);
            }

            this.CleanupWorkFiles(31);
        }

        private void ProcessSingleFile(FileInfo sourceFile, String facilityId)
        {
            try
            {
                GalsaNex.Pharmacy.DataProvider.Telnorel.Processing.ProcessingFileGenerator gen = new GalsaNex.Pharmacy.DataProvider.Telnorel.Processing.ProcessingFileGenerator();
                GalsaNex.Pharmacy.DataInterface.Commands.UpdateBarcodesCommand cmd = new DataInterface.Commands.UpdateBarcodesCommand(facilityId);
                gen.FillBarcodeCommand(cmd, sourceFile.FullName);

                if (this.ImportData != null)
                {
                    // Only a Success status leads to the rename; any other status leaves the .xml
                    // file to be imported again on the next call.
                    GalsaNex.Pharmacy.DataInterface.Commands.CommandResult result = new DataInterface.Commands.CommandResult(this.ImportData(this, "UpdateBarcodesCommand", cmd.ToXMLString()));
                    if (result.Status == DataInterface.Commands.StatusCodeEnum.Success)
                    {
                        this.Trace(ActivityLog.LogLevel.Basic, "File Successfully processed.  renaming file");
                        // Replace changes every ".xml" in the full path, not just the extension;
                        // e.g. "EMAR1.txt.A1.xml" becomes "EMAR1.txt.A1.bak", and an existing .bak
                        // with that name is deleted first.
                        RenameFile(sourceFile.FullName, sourceFile.FullName.Replace(".xml", ".bak"), true);
                    }
                    else
                    {
                        this.Trace(ActivityLog.LogLevel.Disabled, "File NOT Successful. Leaving it alone.");
                    }

                }
                else
                {
                    // With no handler attached, the file stays as .xml and is retried on the next
                    // call.
                    this.Trace(ActivityLog.LogLevel.Disabled, "ImportData event is not registered!");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a malformed Data element or a failed rename, is logged
                // and passed to LogException, and the caller continues with the next file.
                this.Trace(ActivityLog.LogLevel.Disabled, "Failed to process file with error: " + ex.Message);
                FireExceptionEvent(ex);
            }
        }

        private void CleanupWorkFiles(int daysBack)
        {
            //Don't process too often
            if (DateTime.Now.Subtract(_lastFileCleanup).TotalMinutes > 60)
            {
                DirectoryInfo dir = new DirectoryInfo(ActivityLog.WorkDirectory);
                if (dir.Exists)
                {
                    // With daysBack 31, any work-directory file, .xml or .bak, last written before
                    // midnight 31 days ago is deleted.
                    DateTime fileCutoff = DateTime.Today.AddDays(-daysBack);

                    foreach (FileInfo file in dir.GetFiles())
                    {
                        if (file.LastWriteTime < fileCutoff)
                        {
                            try
                            {
                                file.Delete();
                            }
                            catch (Exception ex)
                            {
                                this.Trace(ActivityLog.LogLevel.Verbose, "Unable to Delete file " + file.Name + " with error: " + ex.Message);
                            }
                        }
                    }
                }
                // Set even when the directory is missing, so the next attempt waits another hour.
                _lastFileCleanup = DateTime.Now;
            }
        }

        private void RenameFile(String oldFile, String newFile, bool deleteExisting)
        {
            if (File.Exists(newFile) & deleteExisting)
            {
                File.Delete(newFile);
            }

            // File.Move throws if newFile still exists, which can happen when deleteExisting is
            // false.
            File.Move(oldFile, newFile);
        }

        private void FireExceptionEvent(Exception ex)
        {
            if (this.LogException != null)
            {
                // With no handler attached, the exception goes no further than the trace already
                // written by the caller.
                LogException(this, ex);
            }
        }
    }
}
