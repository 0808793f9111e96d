/*
 * Wraps a MedCheckDelivery as a display row whose only changeable state is an inclusion flag. The
 * constructor copies the delivery's identifier, supplier, owner and medication count once, and
 * turns the start date into text. Setting Include to a new value raises IncludeChanged with the
 * row itself, so a listener can track which deliveries are selected.
 */
using System;

using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    public class MedCheckDeliveryInfo
    {
        /// <summary>
        /// On inclusion change
        /// </summary>
        /// <param name="included">the delivery whose inclusion changed</param>
        public delegate void IncludeChangedHandler(MedCheckDeliveryInfo included);

        public event IncludeChangedHandler IncludeChanged;

        private Guid _guid = Guid.Empty;
        private string _startDate = string.Empty;
        private string _owner = string.Empty;
        private string _source = string.Empty;
        private int _medCount = 0;
        private bool _include;

        public MedCheckDeliveryInfo(MedCheckDelivery item)
        {
            _guid = item.GUID;
            _startDate = item.StartDateTime.ToString();
            _source = item.SupplierName;
            _owner = item.Owner;
            _medCount = item.MedCount;
            // Every row starts out excluded; this assignment goes straight to the field, so
            // building a row never raises IncludeChanged.
            _include = false;
        }

        public bool Include
        {
            get => _include;

            set
            {
                // Only a real change raises the event, so assigning the current value again does
                // nothing.
                if (_include != value)
                {
                    _include = value;
                    IncludeChanged?.Invoke(this);
                }
            }
        }

        public string Date => _startDate;

        public string Source => _source;

        public int MedCount => _medCount;

        public string Owner => _owner;
        public Guid GetGUID()
        {
            return _guid;
        }

    }
}
