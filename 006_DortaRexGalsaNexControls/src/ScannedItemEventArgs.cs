/*
 * Event data for a scanned string, split into trimmed parts once, in the constructor.
 */
using System;

namespace DortaRex.GalsaNex.Controls
{
    public class ScannedItemEventArgs:EventArgs
    {
        public ScannedItemEventArgs(string scannedString)
        {
            _scannedString = scannedString;
            if (!string.IsNullOrEmpty(_scannedString))
            {
                // If the text contains any comma, commas are the separator; otherwise semicolons
                // are. "A, B,,C" gives A, B and C.
                char sep = (_scannedString.Contains(",")) ? ',' : ';';
                // Empty entries are dropped before trimming, so a whitespace-only part such as " "
                // survives and becomes an empty string.
                _scannedArray = _scannedString.Split(new char[] { sep }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < _scannedArray.Length; i++)
                {
                    _scannedArray[i] = _scannedArray[i].Trim();
                }
            }
        }

        public string ScannedStringRaw
        {
            // Setting the raw text does not re-split it. ScannedStrings keeps the constructor's
            // result, which is an empty array for null or empty input.
            set {_scannedString = value;}
            get { return _scannedString; }
        }
        public string[] ScannedStrings
        {
            get { return _scannedArray; }
        }

        public bool Stop
        {
            get { return _stop; }
            set { _stop = value; }
        }

        public bool Handled { set; get; }

        private bool _stop = false;
        private string[] _scannedArray = new string[] { };
        private string _scannedString = string.Empty;
    }
}
