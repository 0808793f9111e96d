/*
 * Turns one data line of an RX file into an RXPatient and an RXTreatment. The constructor splits
 * the line into fields with the same pattern RXFile applies to the header, so field positions line
 * up with RXFile.RXColumnDefs; it then fills the patient before the treatment. Required columns
 * are read through getColumnIndex, which throws when the header lacks them, while optional ones go
 * through ColumnExists or GetColumnValue with a default. GetSplit builds the sig text, HOA code,
 * frequency, dose and dates for either the main prescription line or one of up to four extra
 * splits.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GalsaNex.Pharmacy.DataProvider.QS1
{
    public class RXRecord
    {
        #region Private Variables
        private RXFile _file;
        private RXPatient _patient;
        private RXTreatment _treatment;
        private List<string> _splits = new List<string>();
        #endregion

        #region Constructors
        public RXRecord(string line, RXFile file)
        {
            _file = file;

            // An empty line returns before any field is read, leaving Patient and Treatment null
            // so that RXFile drops the record.
            if (line.Length == 0)
            {
                return;
            }

            Regex rex = new Regex(@"(?<=,)\s*(?=,)|^(?=,)|[^\""]{2,}(?=\"")|[^\"",]{1,}(?=\"")|([^,\""]+(?=,|$))|\""\""");

            if (rex.IsMatch(line))
            {
                foreach (Match match in rex.Matches(line))
                {
                    // A bare "" pair is an empty quoted field and is stored as empty text.
                    if (match.Value != "\"\"")
                    {
                        _splits.Add(match.Value);
                    }
                    else
                    {
                        _splits.Add(string.Empty);
                    }
                }
            }
            else
            {
                throw new ApplicationException("Record does not meet standard RX format: " + line);
            }

            SetRXPatient();
            SetRXTreatment();
        }

        #endregion

        #region Public Properties
        public RXPatient Patient
        {
            get { return _patient; }
            set { _patient = value; }
        }
        public RXTreatment Treatment
        {
            get { return _treatment; }
            set { _treatment = value; }
        }
        #endregion

        #region Private Methods
        private void SetRXPatient()
        {
            _patient = new RXPatient();
            _patient.QS1PatientGroupCode = _splits[getColumnIndex("PT-Patient Group")];
            // The PD column is used whenever it exists, even when its cell is empty. The PT column
            // is read only if the header lacks the PD column.
            _patient.QS1PatientCode = GetColumnValue("PD-Patient Code", null) ?? _splits[getColumnIndex("PT-Patient Code")];
            _patient.FirstName = _splits[getColumnIndex("PD-Patient First Nme")];
            _patient.LastName = _splits[getColumnIndex("PD-Patient Last Name")];

            DateTime birthDate;
            if (DateTime.TryParse(_splits[getColumnIndex("PD-Patient Birthdate")], out birthDate))
            {
                _patient.BirthDate = birthDate;
            }

            _patient.Sex = _splits[getColumnIndex("PD-Patient Sex")];
            // Headers that contain "CL-Allg Desc 01" use two-digit names such as "CL-Allg Desc
            // 07". Otherwise, names in the form "AL-Allergy Cd Desc 7" are tried. Any of the
            // numbers 1 to 16 without a column is skipped.
            var format = ColumnExists("CL-Allg Desc 01") ? "CL-Allg Desc {0:00}" : "AL-Allergy Cd Desc {0}";
            for (int i = 1; i <= 16; i++)
            {
                var key = string.Format(format, i);
                if (ColumnExists(key))
                {
                    _patient.Alergies += (i > 1 ? " " : "") + _splits[getColumnIndex(key)];
                }
            }
            _patient.Alergies = _patient.Alergies.Trim();
            _patient.Phone = _splits[getColumnIndex("DR-Main Phone")];
            _patient.Fax = _splits[getColumnIndex("DR-Fax Phone")];
            _patient.Room = _splits[getColumnIndex("PT-Patient Room")];
            _patient.Wing = GetColumnValue("PT-Patient Wing", null);
            _patient.Physician = GetColumnValue("DR-Doctor Name", null);
        }
        private void SetRXTreatment()
        {
            _treatment = new RXTreatment();
            _treatment.RXNumber = _splits[getColumnIndex("RX-Rx Number")];
            _treatment.RXMNed = _splits[getColumnIndex("RX-MNed To Rx#")];
            if (ColumnExists("DG-NDC Nbr"))
            {
                var idx = getColumnIndex("DG-NDC Nbr");
                _treatment.RXNDC = _splits[idx];
            }

            // An empty cell leaves StartDate unset. Text that does not parse as a date falls back
            // to 1/1/1900.
            if (_splits[getColumnIndex("RX-Rx# Original Date")] != string.Empty)
            {
                try
                {
                    var value = _splits[getColumnIndex("RX-Rx# Original Date")];
                    _treatment.StartDate = ParseDateTimeValue(value, "1/1/1900");
                }
                catch { }
            }

            if (_splits[getColumnIndex("RX-Rx Stop Date")] != string.Empty)
            {
                try
                {
                    _treatment.EndDate = ParseDateTimeValue(_splits[getColumnIndex("RX-Rx Stop Date")], "1/1/1900");
                }
                catch { }
            }

            _treatment.DrugName = GetColumnValue("DG-Drug Name 27", null) ?? _splits[getColumnIndex("DG-Drug Name")];
            _treatment.UnitType = _splits[getColumnIndex("DG-Drug Unit")];
            RXSplit split = GetSplit(1);
            _treatment.Instructions = split.Instructions;
            _treatment.IsPRN = split.IsPRN;
            _treatment.Dosage = split.Dosage;
            _treatment.Instructions = _treatment.Instructions.Trim();
            _treatment.QS1PatientGroupCode = _splits[getColumnIndex("PT-Patient Group")];
            _treatment.QS1PatientCode = GetColumnValue("PD-Patient Code", null) ?? _splits[getColumnIndex("PT-Patient Code")];
            _treatment.HOACode = _splits[getColumnIndex("RX-HOA Code")];
            _treatment.UnitSize = _splits[getColumnIndex("DG-Drug Strength")];
            _treatment.BrandNameEquivalent = _splits[getColumnIndex("DG-Brand Drug Name")];
            _treatment.Wing = GetColumnValue("PT-Patient Wing", null);

            string drugClass = _splits[getColumnIndex("DG-Drug Class")];
            // The trimmed class must be exactly two characters ending in "C". So "XC" marks the
            // drug controlled, while "C" and "XCC" do not.
            if (!string.IsNullOrEmpty(drugClass) && drugClass.Trim().Length == 2 && drugClass.Trim().EndsWith("C"))
            {
                _treatment.IsControlled = true;
            }

            // Date and time are joined before parsing. If both are empty, the text is a single
            // space, which fails to parse and gives 1/1/1900.
            var updateDate = _splits[getColumnIndex("RX-Last Date Updated")] + " " + _splits[getColumnIndex("RX-Last Time Updated")];
            _treatment.RXUpdateDate = ParseDateTimeValue(updateDate, "1/1/1900");

            if (ColumnExists("RX-Start Date (PC)"))
            {
                var rxStartDate = ParseDateTimeValue(_splits[getColumnIndex("RX-Start Date (PC)")], "1/1/1900");
                // The year test discards the 1/1/1900 fallback, so an unparsable start date leaves
                // RXStartDate null.
                if (rxStartDate.Year > 1900)
                {
                    _treatment.RXStartDate = rxStartDate;
                }
            }

            // Extra splits 2 to 5 are kept only if they carry an HOA code or sig text. A "T"
            // frequency on any kept split marks the whole treatment as a treatment.
            for (int n = 2; n <= 5; n++)
            {
                RXSplit splitEntry = GetSplit(n);

                if (!string.IsNullOrEmpty(splitEntry.HOACode) || !string.IsNullOrEmpty(splitEntry.Instructions))
                {
                    _treatment.Splits.Add(splitEntry);

                    if (splitEntry.HOAFreq == "T") //Treatment override
                    {
                        _treatment.IsTreatment = true;
                    }
                }
            }

            //if file specifies more than one split, the Sig/HOA/Freq on the the RX itself is prepended
            if (_treatment.Splits.Count > 0)
            {
                // Splits ends up either empty or with the main split first, followed by the kept
                // extra splits. For example, extra splits 2 and 4 in use give SeqNo 1, 2 and 4.
                _treatment.Splits.Insert(0, split);
            }

        }

        /// <summary>
        /// Returns the parsed value, or else the default text parsed with DateTime.Parse, which
        /// throws if the default is itself not a valid date.
        /// </summary>
        private DateTime ParseDateTimeValue(string value, string defaultDate)
        {
            DateTime parsedDate;

            if (DateTime.TryParse(value, out parsedDate))
            {
                return parsedDate;
            }

            return DateTime.Parse(defaultDate);
        }

        private int getColumnIndex(string colName)
        {
            try
            {
                return _file.RXColumnDefs[colName];
            }
            catch (KeyNotFoundException)
            {
                throw new KeyNotFoundException("Could not find the column named \"" + colName + "\" in the RX file.");
            }
        }

        private bool ColumnExists(string colName)
        {
            return _file.RXColumnDefs.ContainsKey(colName);
        }

        private RXSplit GetSplit(int idx)
        {
            string prefix = idx == 1 ? "SG" : "S{0}";
            string sig = "RX-Sig {0}";
            string freqCol = idx == 1 ? "RX-Frequency Code" : "RX-Freq for HOA {0}";
            string hoaCol = idx == 1 ? "RX-HOA Code" : "RX-HOA for Sig {0}";
            string qdCol = idx == 1 ? "SG-Sig Qty / Dose" : "S{0}-Sig Qty / Dose";
            prefix = string.Format(prefix, idx);
            sig = string.Format(sig, idx);
            hoaCol = string.Format(hoaCol, idx);
            freqCol = string.Format(freqCol, idx);
            qdCol = string.Format(qdCol, idx);
            RXSplit split = new RXSplit();
            split.SeqNo = idx;

            for (var i = 1; i <= 8; i++)
            {
                split.Instructions += GetColumnValue($"{prefix}-Sig Line {i}", "") + " ";
            }
            split.Instructions = split.Instructions.Trim();
            split.HOACode = GetColumnValue(hoaCol, "");
            split.HOAFreq = GetColumnValue(freqCol, "");

            decimal dosage;
            // A missing dose column gives 1.0. A cell that is present but does not parse, such as
            // an empty one, gives 0, because TryParse sets 0 on failure.
            decimal.TryParse(GetColumnValue(qdCol, "1.0"), out dosage);
            split.Dosage = dosage;

            // A missing date column yields "00/00/0000", which the StartsWith checks below treat
            // as no date. The time, if present, is appended after a space.
            var start = GetColumnValue(sig + " Start Date", "00/00/0000") + " " + GetColumnValue(sig + " Start Time", "");
            var end = GetColumnValue(sig + " Stop Date", "00/00/0000") + " " + GetColumnValue(sig + " Stop Time", "");

            DateTime parsedDate;
            if (!start.StartsWith("00/00/0000") && DateTime.TryParse(start, out parsedDate))
            {
                split.StartDate = parsedDate;
            }
            if (!end.StartsWith("00/00/0000") && DateTime.TryParse(end, out parsedDate))
            {
                split.EndDate = parsedDate;
            }

            // Only HOA code "PR" with frequency "T" or "P" sets IsPRN here. Every other
            // combination leaves it as it was.
            if (split.HOACode == "PR")
            {
                if (split.HOAFreq == "T" || split.HOAFreq == "P")
                {
                    split.IsPRN = true;
                }
            }

            return split;
        }

        /// <summary>
        /// Returns the default only when the header lacks the column. An existing empty cell
        /// returns empty text.
        /// </summary>
        private string GetColumnValue(string colName, string defaultValue)
        {
            if (ColumnExists(colName))
            {
                return _splits[getColumnIndex(colName)];
            }

            return defaultValue;
        }

        #endregion
    }
}
