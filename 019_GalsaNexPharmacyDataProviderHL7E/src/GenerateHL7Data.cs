/*
 * Builds an initial facility export from two CSV files named in the form's text boxes and writes
 * it as XML to a file the user picks. The click handler indexes the DataWarehouse rows by Rx
 * number, then walks the AS400 rows in order. It starts a new patient whenever the first or last
 * name changes and attaches one treatment per row. Each treatment is matched to a warehouse row,
 * either by the Rx taken from its barcode or by resident and generic name. Schedules come from the
 * HOA text through CalculateAdminTime, which adds fallback codes to ProviderUtils. GetRxFromAS400
 * supplies the Rx values for both the index and the matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface;
using System.ServiceModel.Syndication;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;


namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra
{
    public partial class GenerateHL7Data : Form
    {
        public GenerateHL7Data()
        {
            InitializeComponent();
        }

        

        /// <summary>
        /// Nothing is read or written unless the save dialog returns OK. The patient only changes
        /// when the name differs from the previous AS400 row, so a patient's rows must be
        /// consecutive, or the same person is added again as a second patient.
        /// </summary>
        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = @"XML Files (*.xml)|*.xml";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                CSVReader reader = new CSVReader(txtWarehouse.Text, true);
                CSVReader as400Reader = new CSVReader(txtAS400.Text, true);

                // The index covers every warehouse row, while warehouseRows keeps only rows whose
                // discontinue date is the "0001-01-01" sentinel or later than today. A row dated
                // today or earlier is dropped from the list, and DateTime.Parse throws on a date
                // it cannot read.
                var indexed = IndexRxNumber(reader);
                var warehouseRows = new List<CSVReader.CSVRow>(reader.GetRows().Where(x => x.GetValue("DRUG_DISCONTINUE_DATE", "0001-01-01") == "0001-01-01" || DateTime.Parse(x.GetValue("DRUG_DISCONTINUE_DATE", "1900-01-01")) > DateTime.Today));

                UpdateFacilityCommand facCmd = new UpdateFacilityCommand(txtFacilId.Text);

                // Carried across loop iterations so that consecutive rows for the same name share
                // one patient.
                PatientData patData = null;
                foreach(CSVReader.CSVRow orderRow in as400Reader.GetRows())
                {

                    string fName = orderRow.GetValue("First", "");
                    string lName = orderRow.GetValue("Last", "");

                    // This check is case-sensitive, but the warehouse lookup below compares
                    // upper-cased names.
                    if (patData == null || patData.FirstName != fName || patData.LastName != lName)
                    {
                        // Searches all warehouse rows, including discontinued ones, and takes the
                        // first name match. If no row matches, the whole run stops with an
                        // exception and no file is written.
                        CSVReader.CSVRow patRow = reader.GetRows().FirstOrDefault(x =>
                            x.GetValue("LAST_NAME", "").ToUpper() == lName.ToUpper() &&
                                        x.GetValue("RES_FIRST_NAME", "").ToUpper() == fName.ToUpper());

                        string residentId = null;
                        if (patRow != null)
                        {
                            residentId = patRow.GetValue("RESIDENT", "");
                        }
                        else
                        {
                            throw new ArgumentException("Patient not found");
                        }
                        patData = facCmd.Facility.PatientList.CreateNew();
                        patData.PatientID = residentId;
                        patData.FirstName = fName;
                        patData.LastName = lName;
                        patData.SSNLast4 = patRow.GetValue("SSNUM", "");
                        patData.DOB = DateTime.Parse(patRow.GetValue("DOB","1900-01-01"));
                        patData.Gender = "M";
                        facCmd.Facility.PatientList.Add(patData);
                        patData.InitTreatmentsNode();
                    }

                    CSVReader.CSVRow as400DataRow = null;

                    // Dropping the last two digits turns barcode 1234567 into Rx 12345. If the
                    // barcode is not an integer, as400Rx stays -1, and the index, which holds only
                    // positive keys, cannot match it.
                    int barcode = -1;
                    int as400Rx = -1;
                    if (Int32.TryParse(orderRow.GetValue("Barcode", "NULL"), out barcode))
                    {
                        as400Rx = (int)Math.Floor((decimal)barcode / 100);

                    }
                    if (indexed.ContainsKey(as400Rx))
                    {
                        as400DataRow = indexed[as400Rx];
                    }
                    else
                    {
                        // Fallback match, limited to non-discontinued rows for this resident with
                        // the same generic name. The differing defaults "abc" and "xyz" keep two
                        // missing names from matching each other. Zero or several candidates leave
                        // the order unmatched.
                        var multiples = new List<CSVReader.CSVRow>
                            (
                                from x in warehouseRows
                                where x.GetValue("RESIDENT", "ab") == patData.PatientID && x.GetValue("DISPENSED_GENERIC_NAME","abc") == orderRow.GetValue("Generic Name", "xyz") 
                                select x
                            );
                        if (multiples.Count == 1)
                        {
                            as400DataRow = multiples[0];
                        }

                    }
                        

                    TreatmentData trt = patData.Treatments.CreateNew();

                    trt.Title = orderRow.GetValue("Trade Name", "");
                    trt.GenericEquivalent = orderRow.GetValue("Generic Name", "");
                    trt.Instructions = orderRow.GetValue("Directions", "-- Instructions not found --");

                    // A literal "NULL" in the AS400 generic name becomes an empty string.
                    trt.GenericEquivalent = trt.GenericEquivalent == "NULL" ? "" : trt.GenericEquivalent;

                    // A title containing this marker makes the item a treatment whose title can be
                    // edited.
                    if (trt.Title.Contains("TREATMENT/PROCEDURE"))
                    {
                        trt.IsTreatment = true;
                        trt.IsTitleEditable = true;
                    }
                    // The id is a hex hash of name, title and instructions with a "99_" prefix, so
                    // rows that repeat all four within a run get the same id.
                    string hashCode = "99_" + (patData.FirstName + patData.LastName + trt.Title + trt.Instructions).GetHashCode().ToString("X");
                    trt.UniqueId = hashCode;

                    // A positive barcode Rx takes priority even when the match came from the
                    // fallback search. The matched row's RX_NUM is used only when the barcode gave
                    // nothing, and BarCode simply copies whichever value was set.
                    if (as400Rx > 0)
                    {
                        trt.RXCode = as400Rx.ToString();
                    }
                    else if (as400DataRow != null)
                    {
                        int rx = GetRxFromAS400(as400DataRow);
                        if (rx > 0)
                        {
                            trt.RXCode = rx.ToString();
                        }
                    }

                    trt.BarCode = trt.RXCode;

                    if (as400DataRow != null)
                    {
                        trt.NDCNumber = as400DataRow.GetValue("DISPENSED_NDC_NUM", "");
                        // NDCs of 5 to 10 characters are zero-padded to 11, so "1234567890"
                        // becomes "01234567890". Shorter or longer values are kept as they are.
                        if (trt.NDCNumber.Length > 4 && trt.NDCNumber.Length < 11)
                        {
                            trt.NDCNumber = trt.NDCNumber.PadLeft(11, '0');
                        }
                        string discontinueDate = as400DataRow.GetValue("DRUG_DISCONTINUE_DATE", "0001-01-01");
                        string startDate = as400DataRow.GetValue("DATE_OF_SERVICE", "2012-12-11");

                        // An unparsable service date falls back to yesterday.
                        DateTime dtStart = DateTime.Today.AddDays(-1);
                        if (!DateTime.TryParse(startDate, out dtStart))
                        {
                            dtStart = DateTime.Today.AddDays(-1);
                        }
                        trt.StartDate = dtStart;
                        // The sentinel means there is no end date. A row reached through the
                        // unfiltered index can carry a past discontinue date, and that date is
                        // pushed ten years past today.
                        if (discontinueDate != "0001-01-01")
                        {
                            trt.EndDate = DateTime.Parse(discontinueDate);
                            if (trt.EndDate < DateTime.Today)
                            {
                                trt.EndDate = DateTime.Today.AddYears(10);
                            }
                        }
                    }
                    else
                    {
                        // Unmatched orders get a cycle start of yesterday instead of a start and
                        // end date.
                        trt.CycleStartDate = DateTime.Today.AddDays(-1);
                    }

                    String tradeName = "";
                    String trtStrength = "";

                    // The two out values parsed from the title are stored as the unit type and
                    // unit size.
                    ProviderUtils.CalculateDrugStrengthAndForm(trt.Title, "", true, out tradeName, out trtStrength);
                    trt.UnitType = tradeName;
                    trt.UnitSize = trtStrength;

                    String frequency = orderRow.GetValue("Frequency", "").Trim();
                    String frequencyData = orderRow.GetValue("Frequency Data", "").Trim();
                    String hoa = orderRow.GetValue("HOA","").Trim();
                    // PRN orders get no schedules. Apart from PRN, only the frequencies "Daily"
                    // and "Weekly" produce schedules; any other frequency leaves the treatment
                    // with none.
                    if (hoa == "As Needed")
                    {
                        trt.IsPRN = true;
                    }
                    else
                    {
                        if (frequency == "Daily")
                        {
                            // Each comma-separated HOA entry becomes one schedule. An entry that
                            // cannot be parsed adds an error issue and is not added to the
                            // schedule list.
                            String[] adminTimes = hoa.Split(new char[] { ',' });
                            foreach (String adminTimeStringRaw in adminTimes)
                            {
                                var sd = trt.Schedules.CreateNew();
                                sd.Daily = true;
                                String error = "";

                                DateTime? endTime = null;
                                DateTime? adminTime = CalculateAdminTime(adminTimeStringRaw, ref error, ref endTime);

                                if (!adminTime.HasValue)
                                {
                                    trt.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unrecognized Admin Time Specified: " + adminTimeStringRaw);
                                }
                                else
                                {
                                    sd.TimeOfDay = adminTime.Value;
                                    sd.TimeOfDayEnd = endTime;
                                    trt.Schedules.Add(sd);
                                }
                            }
                        }

                        if (frequency == "Weekly")
                        {
                            String[] adminTimes = hoa.Split(new char[] { ',' });
                            foreach (String adminTimeStringRaw in adminTimes)
                            {
                                var sd = trt.Schedules.CreateNew();
                                sd.Daily = true;
                                String error = "";

                                DateTime? endTime = null;
                                DateTime? adminTime = CalculateAdminTime(adminTimeStringRaw, ref error, ref endTime);

                                if (!adminTime.HasValue)
                                {
                                    trt.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unrecognized Admin Time Specified: " + adminTimeStringRaw);
                                }
                                else
                                {
                                    sd.TimeOfDay = adminTime.Value;
                                    sd.TimeOfDayEnd = endTime;
                                    // Weekday names must match exactly. "Monday, Tuesday" splits
                                    // into "Monday" and " Tuesday", and only Monday gets set
                                    // because the second part keeps its leading space.
                                    foreach(String weekday in frequencyData.Split(new char[]{','}))
                                    {
                                        switch(weekday)
                                        {
                                            case "Monday":
                                                sd.Monday = true;
                                                break;
                                            case "Tuesday":
                                                sd.Tuesday = true;
                                                break;
                                            case "Wednesday":
                                                sd.Wednesday = true;
                                                break;
                                            case "Thursday":
                                                sd.Thursday = true;
                                                break;
                                            case "Friday":
                                                sd.Friday = true;
                                                break;
                                            case "Saturday":
                                                sd.Saturday = true;
                                                break;
                                            case "Sunday":
                                                sd.Sunday = true;
                                                break;

                                        }
                                    }

                                    trt.Schedules.Add(sd);
                                }
                            }
                        }

                    }


                    patData.Treatments.Add(trt);
                }


                // The file is written only after every row has been processed, so an exception on
                // any row leaves no output.
                File.WriteAllText(sfd.FileName, facCmd.ToXMLString());
            }
            
        }

        /// <summary>
        /// Strips "NURSE" first, so "NURSE 900" is parsed as "900", then tries ProviderUtils. Fixed
        /// codes are checked only when that returns no time. All times fall on today's date. The TX
        /// codes also set an end time, for example TX EVE runs 15:00 to 23:00. Single-hour codes
        /// such as "800" give 8:00 and leave endTime as it was.
        /// </summary>
        public static DateTime? CalculateAdminTime(String adminTimeStringRaw, ref String formattingError, ref DateTime? endTime)
        {
            DateTime? adminTime = null;
            if (adminTimeStringRaw.Contains("NURSE"))
            {
                adminTimeStringRaw = adminTimeStringRaw.Replace("NURSE", "").Trim();                
            }

            adminTime = ProviderUtils.CalculateAdminTime(adminTimeStringRaw, ref formattingError, ref endTime);
            if (!adminTime.HasValue)
            {
                // The first error is kept so it can be restored if no fallback code matches, and
                // it is cleared when one does.
                String originalError = formattingError;
                formattingError = "";
                switch (adminTimeStringRaw)
                {
                    case "TX NOC": adminTime = DateTime.Today; endTime = DateTime.Today.AddHours(7); break;
                    case "TX EVE": adminTime = DateTime.Today.AddHours(15); endTime = DateTime.Today.AddHours(23); break;
                    case "TX DAY": adminTime = DateTime.Today.AddHours(7); endTime = DateTime.Today.AddHours(15); break;
                    case "900": adminTime = DateTime.Today.AddHours(9); break;
                    case "800": adminTime = DateTime.Today.AddHours(8); break;
                    case "700": adminTime = DateTime.Today.AddHours(7); break;
                    case "600": adminTime = DateTime.Today.AddHours(6); break;
                    case "O600": adminTime = DateTime.Today.AddHours(6); break;
                    case "O6:00": adminTime = DateTime.Today.AddHours(6); break;


                    default: 
                        formattingError = originalError; 
                        break;
                }
            }

            return adminTime;
        }


        /// <summary>
        /// Floors a decimal RX_NUM, so "12345.00" gives 12345. An empty or unparsable value returns
        /// -1, which callers treat as no Rx.
        /// </summary>
        int GetRxFromAS400(CSVReader.CSVRow row)
        {
            String s = row.GetValue("RX_NUM", "");
            decimal d;
            if (!String.IsNullOrEmpty(s) && Decimal.TryParse(s, out d))
            {
                return (int)Math.Floor(d);
            }

            return -1;
        }


        /// <summary>
        /// Maps each positive Rx to the first row that carries it. Later duplicates and rows with
        /// no Rx are skipped.
        /// </summary>
        Dictionary<int,CSVReader.CSVRow> IndexRxNumber(CSVReader reader)
        {
            var dict = new Dictionary<int, CSVReader.CSVRow>();
            foreach (CSVReader.CSVRow row in reader.GetRows())
            {
                int rx = GetRxFromAS400(row);
                if (rx > 0)
                {
                    if (!dict.ContainsKey(rx))
                    {
                        dict.Add(rx, row);
                    }
                }
            }

            return dict;

        }


    }


    /// <summary>
    /// Gives the base list the name "HOAScheduleList". Each item it builds from an XML node is an
    /// HOASchedule constructed with the name "Code".
    /// </summary>
    class HOAScheduleList : GalsaNex.Pharmacy.DataInterface.Data.HOAScheduleList
    {
        

        internal HOAScheduleList(System.Xml.XmlNode node)
            : base(node, "HOAScheduleList")
        {
        }

        protected override GalsaNex.Pharmacy.DataInterface.Data.HOASchedule OnCreateObject(System.Xml.XmlNode node)
        {
            return new GalsaNex.Pharmacy.DataInterface.Data.HOASchedule(node, "Code");
        }

    }


}
