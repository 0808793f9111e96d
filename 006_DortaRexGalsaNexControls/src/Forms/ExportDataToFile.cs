/*
 * Lets the user choose resident or order data and an active-only or full scope, asks for a file
 * name, and writes the data as a CSV file. The export click handler drives the whole run on the UI
 * thread. It calls one of the two export methods, each of which builds one dictionary of column
 * name to value per row and passes the list to WriteValuesToCSV, then logs the activity.
 * WriteValuesToCSV takes its header from the first row's keys, so every row must carry the same
 * keys. formatAsCSV turns each value into a quoted field, and ShowStatus keeps a label updated
 * while the run proceeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using System.IO;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class ExportDataToFile : BaseForms.SkinnedFormBase
    {

        public ExportDataToFile()
        {
            this.InitializeComponent();

            
        }

        private void optDataToExport_CheckedChanged(object sender, EventArgs e)
        {
            // Both data radio buttons share this handler, so it fires for each change; order
            // options appear only for the Orders choice, while the resident options stay visible
            // because both exports filter residents by them.
            pnlOrderOptions.Visible = optOrders.Checked;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "CSV Files (*.csv)|*.csv|ALL Files (*.*)|*.*";
            try
            {
                // The wait cursor is set before the save dialog opens and is restored in finally,
                // so it is reset even when an export throws.
                this.Cursor = Cursors.WaitCursor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    var currentFacility = DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentFacility;
                    // With no current facility, the activity log receives an empty Guid and an
                    // empty name instead of failing here.
                    var cfGuid = currentFacility?.OrganizationGUID ?? Guid.Empty;
                    var cfName = currentFacility?.Name ?? "";

                    if (optOrders.Checked)
                    {
                        // Order export also honours the resident scope, so Active Residents with
                        // All Orders exports every order, but only for active residents.
                        ExportOrderData(dlg.FileName, optActivePatients.Checked, optActiveOrders.Checked);
                        UserActivityLogger.LogActivity(ScreenNames.ADM_EXPORT_ORDERS, cfGuid, cfName);
                    }
                    else if (optPatients.Checked)
                    {
                        ExportPatientData(dlg.FileName, optActivePatients.Checked);
                        UserActivityLogger.LogActivity(ScreenNames.ADM_EXPORT_PATIENTS, cfGuid, cfName);
                    }
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch(Exception ex)
            {
                // An exception from the export or the logging is shown to the user, and the form
                // stays open because the Close call is never reached.
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void ShowStatus(string status)
        {
            lblProcessStatus.Text = status;
            lblProcessStatus.Visible = true;

            // The export runs synchronously on the UI thread, and DoEvents lets the label repaint
            // between steps.
            Application.DoEvents();
        }

        private PatientList GetPatients(bool activeOnly)
        {
            var filter = activeOnly ? PatientList.Filter.Active : PatientList.Filter.All;
            var patients = EnvironmentInfo.CurrentFacility.GetPatientList(filter);

            return patients;
        }

        private TreatmentInfo[] GetOrders(Guid patientGuid, bool activeOnly)
        {
            var allOrders = TreatmentList.Get(patientGuid, true);

            if (activeOnly)
                return allOrders.Where(x => !x.IsDiscontinued)
                    .ToArray();
            else
                return allOrders.ToArray();
        }

        private void ExportOrderData(string destFileName, bool activePatientsOnly, bool activeOrdersOnly)
        {
            this.ShowStatus("Exporting Orders...");

            var patients = this.GetPatients(activePatientsOnly);

            var valuesToWrite = new List<Dictionary<string, object>>();
            foreach (var pat in patients.OrderBy(x => x.PatientFullName))
            {
                this.ShowStatus("Exporting " + pat.PatientFirstLast + "...");
                // When activeOrdersOnly is false the condition is always true; otherwise only
                // orders whose actual end is later than now are kept.
                foreach (var order in Treatments.Get(pat.PatientGUID).Where(x => x.EndDateActual > DateTime.Now || !activeOrdersOnly))
                {
                    Dictionary<string, object> dict = new Dictionary<string, object>();

                    dict.Add("PatientId", pat.PatientGUID);
                    dict.Add("OrderId", order.GUID);
                    dict.Add("LastName", pat.LastName);
                    dict.Add("FirstName", pat.FirstName);
                    dict.Add("PatientActive", pat.IsActive);
                    dict.Add("Title", order.Description);
                    dict.Add("OrderType", order.OrderTypeCode);
                    // Orders that are not medication orders always get false here.
                    dict.Add("IsControlled", order is MedicationTreatment && ((MedicationTreatment)order).IsControlled);
                    dict.Add("RXNumber", order.PharmacyRXCode);

                    // A split order yields one row per split, each copying the shared columns and
                    // adding its own; a split with no start or end of its own takes the order's
                    // dates.
                    if (order.IsSplitted)
                    {
                        foreach (TreatmentSplit split in order.TreatmentSplits)
                        {
                            var splitValue = new Dictionary<string, object>();

                            foreach (var pair in dict)
                            {
                                splitValue.Add(pair.Key, pair.Value);
                            }

                            splitValue.Add("Instructions", split.Instructions);
                            splitValue.Add("PRN", split.PRN);
                            splitValue.Add("SplitNo", split.SequenceNo);
                            splitValue.Add("StartDate", split.StartDateTime ?? order.StartDateActual);
                            splitValue.Add("EndDate", split.EndDateTime ?? order.EndDateActual);

                            valuesToWrite.Add(splitValue);
                        }
                    }
                    else
                    {
                        dict.Add("Instructions", order.Instructions);
                        dict.Add("PRN", order.PRN);
                        // Unsplit rows carry the same keys as split rows, with SplitNo left empty,
                        // because the CSV header is built from the first row's keys.
                        dict.Add("SplitNo", null);
                        dict.Add("StartDate", order.StartDateActual);
                        dict.Add("EndDate", order.EndDateActual);

                        valuesToWrite.Add(dict);
                    }
                }
                // This runs inside the resident loop, so after each resident the file is rewritten
                // from the start with every row gathered so far.
                this.ShowStatus("Exporting to File...");

                this.WriteValuesToCSV(valuesToWrite, destFileName);
            }
        }

        private void ExportPatientData(string destFileName, bool activePatientsOnly)
        {
            this.ShowStatus("Exporting Patients...");

            var patients = this.GetPatients(activePatientsOnly);
            var valuesToWrite = new List<Dictionary<string, object>>();

            // Carts are loaded once before the loop and each resident's cart is looked up in this
            // list; a resident with no matching cart gets an empty Cart column.
            var carts = DataCache.GetCartList(EnvironmentInfo.CurrentFacility, Objects.Business.Facility.CartGroup.Med);

            foreach (var pat in patients.OrderBy(x => x.PatientFullName))
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();

                dict.Add("Id", pat.PatientGUID);
                dict.Add("LastName", pat.LastName);
                dict.Add("FirstName", pat.FirstName);
                dict.Add("PreferredName", pat.NickName);
                dict.Add("Room", pat.RoomNumber);
                dict.Add("PharmacyId", pat.PharmacyPatientCode);
                dict.Add("IsActive", pat.IsActive);
                dict.Add("DOB", pat.DateOfBirth);
                dict.Add("AdmitDate", pat.ArrivalDate);
                dict.Add("DischargeDate", pat.DepartureDate);
                dict.Add("Allergies", pat.Allergies);
                dict.Add("Diagnoses", pat.Diagnoses);

                var cart = carts.FirstOrDefault(x => x.CartGuid == pat.CartGuid);
                dict.Add("Cart", cart == null ? "" : cart.CartName);

                valuesToWrite.Add(dict);
            }

            this.WriteValuesToCSV(valuesToWrite, destFileName);

            this.ShowStatus("Export Done!");
        }

        private void WriteValuesToCSV(List<Dictionary<string, object>> allValues, string fileName)
        {
            // An empty list writes nothing, so no file is created or overwritten when no rows were
            // found.
            if (allValues.Count > 0)
            {
                // Passing false makes the writer overwrite an existing file instead of appending
                // to it.
                using (var sw = new StreamWriter(fileName, false))
                {
                    //write header
                    string[] keys = allValues[0].Keys.ToArray();
                    for (int i = 0; i < keys.Length; i++)
                    {
                        if (i > 0)
                            sw.Write(",");

                        sw.Write(formatAsCSV(keys[i]));
                    }

                    sw.Write(Environment.NewLine);

                    //write rows
                    foreach (var values in allValues)
                    {
                        for (int i = 0; i < keys.Length; i++)
                        {
                            if (i > 0)
                                sw.Write(",");

                            // Each row is read through the header's keys, so fields stay in header
                            // order; a row that lacks one of those keys would throw
                            // KeyNotFoundException.
                            sw.Write(formatAsCSV(values[keys[i]]));
                        }

                        sw.Write(Environment.NewLine);
                    }

                    sw.Flush();
                    sw.Close();
                }
            }
        }

        private string formatAsCSV(object val)
        {
            string newVal = "";

            if (val == null)
            {
                newVal = "";
            }
            else if (val is string)
            {
                newVal = (string)val ?? "";
            }
            else if (val is DateTime)
            {
                // Seconds are dropped, so a time of 14:05:37 is written as 14:05 after the date.
                newVal = ((DateTime)val).ToString("yyyy-MM-dd HH:mm");
            }
            else if (val is bool)
            {
                // Booleans are written as Y or N.
                newVal = ((bool)val) ? "Y" : "N";
            }
            else
            {
                newVal = (val ?? "").ToString();
            }

            //fix for CSV format
            newVal = "\"" + newVal.Replace("\"", "\"\"") + "\"";
            // The line above quotes the field and doubles inner quotes, so He said "hi" becomes
            // "He said ""hi""". Line breaks are then replaced with spaces so that each record
            // stays on one line.
            newVal = newVal.Replace(Environment.NewLine, " ");
            newVal = newVal.Replace("\r", " ");
            newVal = newVal.Replace("\n", " ");

            return newVal;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
