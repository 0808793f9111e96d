/*
 * Parses a text block of records into MedPackItem objects, lets callers update, add, look up and
 * trim them by barcode, and writes the block back in the same layout. Records are separated by
 * carriage returns, and each record has the form barcode|date|time|codes, with the codes separated
 * by commas. MedPackItem.FromString and MedPackItem.ToString are the two halves of that per-record
 * format.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class MedPackItemList
    {
        private List<MedPackItem> _items;

        #region Constructors
        /// <summary>
        /// Constructs a list of packed item based on the RawData
        /// </summary>
        /// <param name="rawData">Raw data in the MedPackItem format</param>
        public MedPackItemList(string rawData)
        {
            _items = new List<MedPackItem>();
            if (!string.IsNullOrWhiteSpace(rawData))
            {
                // Any line that FromString rejects, because it is blank or has fewer than four
                // fields, is dropped without an error.
                string[] items = rawData.Split('\r');
                foreach (string i in items)
                {
                    MedPackItem m = MedPackItem.FromString(i);
                    if (m != null)
                        _items.Add(m);
                }
            }
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            // Joins with the same '\r' the constructor splits on, so the output can be parsed back
            // into an equal list.
            return string.Join("\r", _items.Select(x => x.ToString()).ToArray());
        }

        public void UpdateItem(string barCode, DateTime? adminDate, DateTime? adminTime, IEnumerable<string> containedCodes)
        {
            // Only the first item with a matching barcode is changed; later duplicates that came
            // from the raw data stay as they were.
            var currentItem = _items.FirstOrDefault(x => x.Barcode == barCode);
            if (currentItem != null)
            {
                currentItem.AdminDate = adminDate;
                currentItem.AdminTime = adminTime;
                // ToArray enumerates the codes immediately, so later changes to the caller's
                // sequence do not reach the item.
                currentItem.ContainedBarCodes = containedCodes.ToArray();
            }
            else
            {
                MedPackItem newItem = new MedPackItem()
                {
                    Barcode = barCode,
                    AdminDate = adminDate,
                    AdminTime = adminTime,
                    ContainedBarCodes = containedCodes.ToArray()
                };
                // New items go to the end, which makes them the last ones TruncateList removes.
                _items.Add(newItem);
            }
        }

        public MedPackItem LookupItem(string barCode)
        {
            return _items.FirstOrDefault(x => x.Barcode == barCode);
        }

        public void TruncateList(int maxCount)
        {
            while (_items.Count > maxCount)
            {
                // Removes from the front, so the oldest items go first; for example, five items
                // with maxCount 3 loses the first two. A maxCount of zero or less empties the
                // list.
                _items.RemoveAt(0);
            }
        }
        #endregion

    } //MedPackItemList

    /// <summary>
    /// A data structure used to store information about the pack that the user might have scanned (visually)
    /// </summary>
    public class MedPackItem
    {
        #region Fields
        private string _barcode;
        private DateTime? _adminDate;
        private DateTime? _adminTime;
        private string[] _containedCodes;
        #endregion

        #region Properties
        public string Barcode
        {
            get { return _barcode; }
            internal set { _barcode = value; }
        }

        public DateTime? AdminDate
        {
            get { return _adminDate; }
            internal set { _adminDate = value; }
        }

        public string[] ContainedBarCodes
        {
            get { return _containedCodes; }
            internal set { _containedCodes = value; }
        }

        public DateTime? AdminTime
        {
            get { return _adminTime; }
            internal set { _adminTime = value; }
        }
        #endregion

        #region Helpers
        public static MedPackItem FromString(string rawString)
        {
            if (!string.IsNullOrWhiteSpace(rawString))
            {
                string[] splitStr = rawString.Split('|');
                // Any fields past the fourth are ignored.
                if (splitStr.Length >= 4)
                {
                    MedPackItem item = new MedPackItem();
                    item._barcode = splitStr[0];
                    if (!string.IsNullOrWhiteSpace(splitStr[1]))
                        item._adminDate = DateTime.Parse(splitStr[1]);
                    if (!string.IsNullOrWhiteSpace(splitStr[2]))
                        item._adminTime = DateTime.Parse(splitStr[2]);
                    // With RemoveEmptyEntries, an empty field gives an empty array, and "a,,b"
                    // gives two codes.
                    item._containedCodes = splitStr[3].Split(new char[]{',' }, StringSplitOptions.RemoveEmptyEntries);
                    return item;
                }
            }
            return null;
        }

        public override string ToString()
        {
            // The date is written as yyyy-MM-dd and the time as HH:mm, so a round trip drops the
            // date's time part and the time's seconds.
            return string.Format("{0}|{1}|{2}|{3}", _barcode, _adminDate == null ? "" : _adminDate.Value.ToString("yyyy-MM-dd"), _adminTime == null ? "" : _adminTime.Value.ToString("HH:mm"), string.Join(",", _containedCodes));
        }
        #endregion

    } //MedPackItem
} //END namespace
