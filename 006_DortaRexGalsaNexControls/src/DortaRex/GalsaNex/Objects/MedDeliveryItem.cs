/*
 * Wraps one MedTreatmentInfo for display in delivery lists, passing most values straight through
 * and turning others into strings and status icons. Received and RelatedObject are the only state
 * the wrapper holds itself; WrapMedTreatmentList builds the wrappers for a whole treatment list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects
{
    public class MedDeliveryItem
    {
        #region Fields
        private readonly MedTreatmentInfo info;
        private bool received;
        private object relatedObject;
        #endregion

        #region Constructor
        internal MedDeliveryItem(MedTreatmentInfo medTreatmentInfo)
        {
            info = medTreatmentInfo;
        }
        #endregion
        #region Properties
        public Guid? CartGuid => info.CartGUID;

        public string Description => info.Description;

        public string DrugStrength => info.DrugStrength;

        public string GiveUnits => info.GiveUnits;

        /// <summary>
        /// Checks run in priority order and the first match wins: NeedsReview, then the review
        /// flags when the current facility has review enabled, then discontinued, requested, new,
        /// expiring; null when none apply.
        /// </summary>
        public Image StatusFlag
        {
            get
            {
                if(info.NeedsReview)
                    return Resources.Flag;

                if(EnvironmentInfo.CurrentFacility.ReviewEnabled && info.ReviewNeeded)
                    return info.IsDiscontinued ? Resources.YellowFlag : Resources.GreenFlag;

                if(info.IsDiscontinued)
                    return Resources.discontinued_smallicon;

                if(info.IsPendingRequest)
                    return Resources.requested_smallicon;

                // A new order shows the new icon only while its actual end date is after today;
                // otherwise it falls through to the expiring check.
                if(info.IsNewOrder)
                    if(info.EndDateActual.Date > DateTime.Today)
                        return Resources.new_smallicon;

                if(info.IsExpiring)
                    return Resources.expiring_smallicon;

                return null;
            }
        }

        public Image FlagPicture => Received ? Resources.small_check : null;

        public string Resident
        {
            get
            {
                if(string.IsNullOrEmpty(info.RoomNumber))
                    return info.Name;

                // For name A in room 12 this gives "A  Room [ 12 ]"; a null or empty room gives
                // just the name.
                return info.Name + "  Room [ " + info.RoomNumber + " ]";
            }
        }

        public string RoomAndResident
        {
            get
            {
                if(string.IsNullOrEmpty(info.RoomNumber))
                    return info.Name;

                return "Room [ " + info.RoomNumber + " ], " + info.Name;
            }
        }

        /// <summary>
        /// Room sort key first, then name, so residents sharing a room sort by name.
        /// </summary>
        public string RoomForSorting => Patient.GetRoomSortString(info.RoomNumber) + info.Name;

        public Guid PatientGuid => info.PatientGuid;

        public string RXCode => info.PharmacyRXCode;

        public bool Received
        {
            get => received;
            set => received = value;
        }

        public object RelatedObject
        {
            get => relatedObject;
            set => relatedObject = value;
        }

        public string SupplierName => info.SupplierName;

        public Guid TreatmentGuid => info.GUID;

        public DateTime? LastOrderedDate => info.LastOrderedDate;

        public string LastOrderedQtyString
        {
            get
            {
                if(!info.LastOrderedQuantity.HasValue)
                    return "-";
                // At least one decimal and at most three, in the current culture's separator: 3
                // gives "3.0", 0.125 gives "0.125".
                return info.LastOrderedQuantity.Value.ToString("0.0##");
            }
        }

        public MedTreatmentInfo WrappedMedTreatmentInfo => info;
        #endregion

        #region Methods
        /// <summary>
        /// Keys by treatment GUID, so the result is ordered by GUID; SortedList.Add throws if two
        /// treatments share a GUID.
        /// </summary>
        public static SortedList<Guid, MedDeliveryItem> WrapMedTreatmentList(MedTreatmentList treatmentList)
        {
            var returnList = new SortedList<Guid, MedDeliveryItem>();
            foreach(var info in treatmentList)
            {
                returnList.Add(info.GUID, new MedDeliveryItem(info));
            }
            return returnList;
        }
        #endregion

    }
}
