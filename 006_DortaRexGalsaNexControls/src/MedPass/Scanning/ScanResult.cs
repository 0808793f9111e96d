using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.MedPass.Scanning
{
    /// <summary>
    /// Represents the result of processing a bar code scan (i.e. a scan event from Scanning).
    /// </summary>
    class ScanResult
    {
        public bool IsError;
        public bool PartialSuccess;
        /// <summary>
        /// Returns a copy. Errors can be added only through AddError.
        /// </summary>
        public ScanError[] ScanErrors
        {
            get
            {
                return _errors.ToArray();
            }
        }
        /// <summary>
        /// Errors keep the order they were added in. Duplicates are not merged.
        /// </summary>
        public void AddError(string scanValue, string errText, string orderTitle)
        {
            _errors.Add(new ScanError() { ScanValue = scanValue, ErrorText = errText, OrderTitle = orderTitle });
        }
        public string ScanErrorMessage;
        public string ScanErrorDetails;
        private List<ScanError> _errors = new List<ScanError>();
    }
}
