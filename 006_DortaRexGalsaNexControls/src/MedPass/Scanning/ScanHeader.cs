/*
 * Holds the parsed header of one scan: either an error message alone, or patient, administration
 * date and time, facility and the scanned items. Constructors set the header fields once. Items
 * are appended through AddItem or AddRange. Items returns a new array each time, so changing that
 * array leaves the header untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.MedPass.Scanning
{
    class ScanHeader
    {
        public ScanHeader()
        {

        }
        public ScanHeader(string error)
        {
            ScanError = error;
        }
        public ScanHeader(string patientId, DateTime adminDate, DateTime adminTime, string facilId = null)
        {
            PatientId = patientId;
            AdminDate = adminDate;
            AdminTime = adminTime;
            FacilityId = facilId;
        }

        /// <summary>
        /// If we could not parse the barcode correctly, this holds the error message
        /// (and the remaining fields are not valid).
        /// </summary>
        public string ScanError { get; private set; }
        public string PatientId { get; private set; }
        /// <summary>
        /// Date and time stay null when the parameterless or error constructor is used.
        /// </summary>
        public DateTime? AdminDate { get; private set; }
        public DateTime? AdminTime { get; private set; }
        public string FacilityId { get; private set; }
        public bool UsePreciseTime { get; set; }
        public bool IsPRN { get; set; }


        private List<ScanItem> _items = new List<ScanItem>();
        public void AddRange(IEnumerable<ScanItem> items)
        {
            _items.AddRange(items);
        }
        public void AddItem(ScanItem item)
        {
            _items.Add(item);
        }
        public ScanItem[] Items
        {
            get
            {
                return _items.ToArray();
            }
        }
    }
}
