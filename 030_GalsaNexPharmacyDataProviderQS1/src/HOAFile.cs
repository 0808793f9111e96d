/*
 * Loads an HOA schedule file, a comma-separated text file with a header row, into a dictionary of
 * HOARecord objects keyed by each record's "group|wing|code" string. Open checks that the file
 * exists and calls ReadFile. ReadFile fills the static column map from the header before it builds
 * any records, because each HOARecord looks up its column positions in that shared map while it
 * parses. Opening another HOA file therefore replaces the map for every instance. GetRecord
 * resolves a code by falling back from the exact wing to the whole group, then to a global entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace GalsaNex.Pharmacy.DataProvider.QS1
{
    public class HOAFile : Dictionary<string, HOARecord>
    {
        #region Properties

        /// <summary>
        /// Maps each header name to its column index. It is shared by all instances and read by
        /// HOARecord during parsing, and SetColumns clears and refills it on every file read.
        /// </summary>
        private static Dictionary<string, int> _columnDefs = new Dictionary<string, int>();

        /// <summary>
        /// Gets a Dictionary of the columns names and column numbers for HOA Files.
        /// </summary>
        public static Dictionary<string, int> HOAColumnDefs
        {
            get { return _columnDefs; }
        }

        public string _fileName;

        #endregion

        #region Access Methods

        /// <summary>
        /// Parses a HOA File.
        /// </summary>
        /// <param name="file">The file to parse.</param>
        /// <returns>An HOAFile Object containing the parse data.</returns>
        public static HOAFile Open(string file)
        {
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("The file " + file + " does not exist.");
            }

            HOAFile myFile = new HOAFile();
            myFile._fileName = file;
            myFile.ReadFile();

            return myFile;
        }
        public bool ContainsCode(string GroupCode, string hoaWing, string hoaCode, bool useGlobal)
        {
            return GetRecord(GroupCode, hoaWing, hoaCode, useGlobal) != null;
        }

        /// <summary>
        /// Tries three keys in order and returns the first hit, or null if none match: the exact
        /// group and wing, then the group with "*" as wing, then "*|*|code" only when useGlobal is
        /// true. For group "A1", wing "W2" and code "BID" the keys are "A1|W2|BID", "A1|*|BID" and
        /// "*|*|BID". A blank group becomes "*" only in the first key.
        /// </summary>
        public HOARecord GetRecord(string GroupCode, string hoaWing, string hoaCode, bool useGlobal)
        {
            string fullString = (string.IsNullOrWhiteSpace(GroupCode) ? "*" : GroupCode) + "|" + hoaWing + "|" + hoaCode;
            string facilityOnlyString = GroupCode + "|*|" + hoaCode;
            string globalString = "*|*|" + hoaCode;

            if (this.ContainsKey(fullString))
            {
                return this[fullString];
            }

            if (this.ContainsKey(facilityOnlyString))
            {
                return this[facilityOnlyString];
            }

            if (useGlobal && this.ContainsKey(globalString))
            {
                return this[globalString];
            }

            return null;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Reads the file contents into memory.
        /// </summary>
        private void ReadFile()
        {
            using (FileStream stream = File.Open(_fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line = reader.ReadLine();
                    SetColumns(line);

                    while ((line = reader.ReadLine()) != null)
                    {
                        HOARecord record = new HOARecord(line);

                        // Keys come from HOARecord.ToString, so two lines with the same group,
                        // wing and code stop the whole load with an exception rather than one
                        // replacing the other.
                        if (!this.ContainsKey(record.ToString()))
                        {
                            this.Add(record.ToString(), record);
                        }
                        else
                        {
                            throw new Exception(string.Format("Duplicate HOA Code '{0}' found for Facility '{1}'", record.HOACode, record.HOAGroup));
                        }
                    }
                }
            }
        }

        private void SetColumns(string line)
        {
            _columnDefs.Clear();

            // Each match is taken as one CSV field in order, so a column's number is its match
            // index.
            Regex rex = new Regex(@"(?<=,)\s*(?=,)|^(?=,)|[^\""]{2,}(?=\"")|[^\"",]{1,}(?=\"")|([^,\""]+(?=,|$))|\""\""");


            if (line != null && rex.IsMatch(line))
            {

                MatchCollection matches = rex.Matches(line);

                for (int n = 0; n < matches.Count; n++)
                {
                    Match match = matches[n];
                    // Add throws on a repeated header name, so a header with duplicate column
                    // names fails here.
                    _columnDefs.Add(match.Value, n);
                }

                // A header with fewer than 12 matched fields, or a missing or unmatched header
                // line, rejects the file.
                if (_columnDefs.Count < 12)
                {
                    throw new ApplicationException("Record does not meet standard HOA format: " + line);
                }
            }
            else
            {
                throw new ApplicationException("Record does not meet standard HOA format: " + line);
            }
        }

        #endregion
    }
}
