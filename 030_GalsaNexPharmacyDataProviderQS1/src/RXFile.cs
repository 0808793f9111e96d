/*
 * Reads a QS1 RX export, a comma-separated file with a header row, into a list of treatments and a
 * dictionary of patients. Open checks that the file exists, keeps the given HOAFile for callers,
 * calls ReadRXFile and then records the file's last write time. ReadRXFile maps header names to
 * indexes first, because every RXRecord built from a later line looks up its columns through
 * RXColumnDefs on this instance. Each kept line adds one treatment, while each patient is stored
 * once per PatientHash.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

namespace GalsaNex.Pharmacy.DataProvider.QS1
{
    public class RXFile
    {
        #region Private Variables
        private HOAFile _hoaFile;
        private DateTime _dataDateTime;
        private string _fileName;
        private Dictionary<string, int> _columnDefs = new Dictionary<string, int>();
        private List<RXTreatment> _treatments = new List<RXTreatment>();
        private Dictionary<string, RXPatient> _patients = new Dictionary<string, RXPatient>();

        #endregion

        #region Constructors

        private RXFile()
        {
        }

        ~RXFile()
        {
        }

        public static RXFile Open(string file, HOAFile hoaFile)
        {
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("The file " + file + " does not exist.");
            }

            RXFile myFile = new RXFile();
            myFile._fileName = file;
            myFile._hoaFile = hoaFile;
            myFile.ReadRXFile();
            myFile._dataDateTime = File.GetLastWriteTime(file);

            return myFile;
        }

        #endregion

        #region Public Properties

        public List<RXTreatment> Treatments
        {
            get { return _treatments; }
        }

        public Dictionary<string, RXPatient> Patients
        {
            get { return _patients; }
        }

        public Dictionary<string, int> RXColumnDefs
        {
            get { return _columnDefs; }
        }

        public HOAFile CurrentHOAFile
        {
            get { return _hoaFile; }
        }

        /// <summary>
        /// Opens the file again on every read and counts the lines after the header, so the count
        /// reflects the file on disk, not the parsed lists. A header-only file gives 0.
        /// </summary>
        public int RXCount
        {
            get
            {
                int recordCount = 0;

                using (FileStream stream = File.Open(_fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string line = reader.ReadLine();

                        while ((line = reader.ReadLine()) != null)
                        {
                            recordCount++;
                        }
                    }
                }

                return recordCount;
            }
        }

        #endregion

        #region Internal Methods

        public void ReadRXFile()
        {
            using (FileStream stream = File.Open(_fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line = reader.ReadLine();
                    SetColumns(line);

                    while ((line = reader.ReadLine()) != null)
                    {
                        ReadRXLine(line);
                    }
                }
            }
        }

        private void SetColumns(string line)
        {
            _columnDefs.Clear();

            // Uses the same field pattern as RXRecord, so a column's match index here is the index
            // of its value in each data line.
            Regex rex = new Regex(@"(?<=,)\s*(?=,)|^(?=,)|[^\""]{2,}(?=\"")|[^\"",]{1,}(?=\"")|([^,\""]+(?=,|$))|\""\""");

            if (rex.IsMatch(line))
            {
                MatchCollection matches = rex.Matches(line);

                for (int n = 0; n < matches.Count; n++)
                {
                    Match match = matches[n];

                    // On a repeated header name the first position is kept and later ones are
                    // ignored.
                    if (!_columnDefs.ContainsKey(match.Value))
                    {
                        _columnDefs.Add(match.Value, n);
                    }
                }
            }
            else
            {
                throw new ApplicationException("Record does not meet standard RX format: " + line);
            }
        }

        private void ReadRXLine(string line)
        {
            RXRecord record = new RXRecord(line, this);

            // An empty line builds a record with neither part set, so it is skipped here.
            if (record.Patient != null && record.Treatment != null)
            {
                // The first line seen for a patient supplies the stored patient details. Later
                // lines for the same group and code only add treatments.
                if (!_patients.ContainsKey(record.Patient.PatientHash))
                {
                    _patients.Add(record.Patient.PatientHash, record.Patient);
                }

                _treatments.Add(record.Treatment);
            }
        }

        #endregion
    }
}
