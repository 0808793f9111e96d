/*
 * Records the result of a signature pad or fingerprint step as a business object that can be saved
 * locally while offline. The constructor gives every field a non-null default and a fresh Id.
 * RegisterState lists the same fields for the mobile serializer, and ToLocalItemCache copies them
 * into a BiometricResultData cache record. Save writes the object to the offline local repository,
 * keyed by Id, while SaveNormal and DataPortal_Insert both pass it straight to the
 * InsertBiometricResult command. Referenced items are kept as one comma-separated string of GUIDs,
 * built up through AddToRefItemObjects or the RefItemObjectsArray setter.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    [OfflineClass(CanCreate = true, PreferSaveLocal = true)]
    [Serializable]
    public class BiometricResult : BusinessBase<BiometricResult>, ISaveLocal<BiometricResult>
    {
        /// <summary>
        /// Primary key: the constructor assigns a new GUID, GetIdValue returns it as the object's
        /// identity, and Save uses it as the repository key.
        /// </summary>
        private Guid _id;

        private Guid _sigPadUsageId;

        private string _signatureData;

        /// <summary>
        /// Raw image bytes; it starts as a zero-length array rather than null.
        /// </summary>
        private byte[] _signatureImage;

        private string _referenceType;

        private Guid _referenceId;

        private int _organizationId;

        private Guid _createdByUserId;

        private string _tabletModel;

        private string _tabletSerial;

        /// <summary>
        /// Set from DateTime.Now, which is local time rather than UTC, and copied unchanged into
        /// the cache record.
        /// </summary>
        private DateTime _createdDateTime;

        private string _referenceItemType;

        /// <summary>
        /// Comma-separated GUID strings in Guid.ToString() form, with no leading or trailing comma.
        /// AddToRefItemObjects appends to it and skips values already present.
        /// </summary>
        private string _referenceItemIds;

        private bool _fingerprintValidated;

        private bool _signatureAccepted;

        private bool _fingerprintEnrolled;

        private bool _operatorCancelledWithContinue;

        private bool _userClickedAccept;

        /// <summary>
        /// Initializes a new instance of the <see cref="BiometricResult"/> class.
        /// </summary>
        public BiometricResult()
        {
            // Each new instance gets its own Id. Restoring state through RegisterState replaces it
            // with the stored one.
            Id = Guid.NewGuid();
            SigPadUsageId = Guid.Empty;
            SignatureData = string.Empty;
            SignatureImage = new byte[0];
            ReferenceType = string.Empty;
            ReferenceId = Guid.Empty;
            OrganizationId = 0;
            CreatedByUserId = Guid.Empty;
            TabletModel = "";
            TabletSerial = "";
            CreatedDateTime = DateTime.Now;
            ReferenceItemType = string.Empty;
            // This must stay non-null, because AddToRefItemObjects calls IndexOf on it without a
            // null check; a caller that sets it to null makes the next add throw.
            ReferenceItemIds = string.Empty;
            FingerprintValidated = false;
            SignatureAccepted = false;
            FingerprintEnrolled = false;
            OperatorCancelledWithContinue = false;
            UserClickedAccept = false;
        }

        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public Guid SigPadUsageId
        {
            get
            {
                return _sigPadUsageId;
            }
            set
            {
                _sigPadUsageId = value;
            }
        }

        public string SignatureData
        {
            get
            {
                return _signatureData;
            }
            set
            {
                _signatureData = value;
            }
        }

        public byte[] SignatureImage
        {
            get
            {
                return this._signatureImage;
            }
            set
            {
                this._signatureImage = value;
            }
        }

        public string ReferenceType
        {
            get
            {
                return _referenceType;
            }
            set
            {
                _referenceType = value;
            }
        }

        public Guid ReferenceId
        {
            get
            {
                return _referenceId;
            }
            set
            {
                _referenceId = value;
            }
        }

        public int OrganizationId
        {
            get
            {
                return _organizationId;
            }
            set
            {
                _organizationId = value;
            }
        }

        public Guid CreatedByUserId
        {
            get
            {
                return _createdByUserId;
            }
            set
            {
                _createdByUserId = value;
            }
        }

        public string TabletModel
        {
            get
            {
                return _tabletModel;
            }
            set
            {
                _tabletModel = value;
            }
        }

        public string TabletSerial
        {
            get
            {
                return _tabletSerial;
            }
            set
            {
                _tabletSerial = value;
            }
        }

        public DateTime CreatedDateTime
        {
            get
            {
                return _createdDateTime;
            }
            set
            {
                _createdDateTime = value;
            }
        }

        /// <summary>
        /// Gets or Sets the ReferenceItemType .
        /// </summary>
        public string ReferenceItemType
        {
            get
            {
                return _referenceItemType;
            }

            set
            {
                _referenceItemType = value;
            }
        }

        /// <summary>
        /// Gets or Sets the ReferenceItemIds .
        /// </summary>
        public string ReferenceItemIds
        {
            get
            {
                return _referenceItemIds;
            }

            set
            {
                _referenceItemIds = value;
            }
        }

        public bool FingerprintValidated
        {
            get
            {
                return _fingerprintValidated;
            }

            set
            {
                _fingerprintValidated = value;
            }
        }

        public bool SignatureAccepted
        {
            get
            {
                return _signatureAccepted;
            }

            set
            {
                _signatureAccepted = value;
            }
        }

        public bool FingerprintEnrolled
        {
            get
            {
                return _fingerprintEnrolled;
            }

            set
            {
                _fingerprintEnrolled = value;
            }
        }

        public bool OperatorCancelledWithContinue
        {
            get
            {
                return _operatorCancelledWithContinue;
            }

            set
            {
                _operatorCancelledWithContinue = value;
            }
        }

        public bool UserClickedAccept
        {
            get
            {
                return _userClickedAccept;
            }

            set
            {
                _userClickedAccept = value;
            }
        }

        /// <summary>
        /// The same list of GetOrSet calls serves both directions of serialization, chosen by
        /// getState, and the base state is handled first.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // There is one entry per field, keyed by the field name. A new field needs a matching
            // line here, and one in ToLocalItemCache, for it to be carried along.
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_sigPadUsageId", ref _sigPadUsageId, getState);
            GetOrSet(info, "_signatureData", ref _signatureData, getState);
            GetOrSet(info, "_signatureImage", ref _signatureImage, getState);
            GetOrSet(info, "_referenceType", ref _referenceType, getState);
            GetOrSet(info, "_referenceId", ref _referenceId, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_tabletModel", ref _tabletModel, getState);
            GetOrSet(info, "_tabletSerial", ref _tabletSerial, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_referenceItemType", ref _referenceItemType, getState);
            GetOrSet(info, "_referenceItemIds", ref _referenceItemIds, getState);
            GetOrSet(info, "_fingerprintValidated", ref _fingerprintValidated, getState);
            GetOrSet(info, "_signatureAccepted", ref _signatureAccepted, getState);
            GetOrSet(info, "_fingerprintEnrolled", ref _fingerprintEnrolled, getState);
            GetOrSet(info, "_operatorCancelledWithContinue", ref _operatorCancelledWithContinue, getState);
            GetOrSet(info, "_userClickedAccept", ref _userClickedAccept, getState);
        }

        /// <summary>
        /// Inserts the business object.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            // This is the data portal insert path; it runs the same command that SaveNormal runs.
            InsertBiometricResult.Execute(this);
        }

        /// <summary>
        /// Saves the business object to the local repository.
        /// </summary>
        public override BiometricResult Save()
        {
            // Save does not call the base implementation; it only writes to the local repository
            // under this.Id. With no repository available it returns null rather than this, so
            // callers must not assume a non-null result.
            var repo = OfflineMonitor.LocalRepository;
            BiometricResult res = null;
            if (repo != null)
            {
                res = repo.SaveItem(this, this.Id);
            }
            return res;
        }

        public void AddToRefItemObjects(Guid value)
        {
            // Duplicates are found by an ordinal substring search over the whole string. For
            // example, starting empty, adding g1 gives "g1", adding g2 gives "g1,g2", and adding
            // g1 again changes nothing. Because the search is ordinal, an upper-case GUID string
            // stored directly would not match the lower-case form produced by ToString.
            if (ReferenceItemIds.IndexOf(value.ToString(), StringComparison.Ordinal) == -1)
            {
                // The comma is added only between entries, so a single entry is stored bare.
                if (!string.IsNullOrEmpty(ReferenceItemIds))
                {
                    ReferenceItemIds += ("," + value);
                }
                else
                {
                    ReferenceItemIds = value.ToString();
                }
            }
        }

        /// <summary>
        /// This property is write-only. It appends each GUID through AddToRefItemObjects and never
        /// clears existing entries; a null or empty array leaves the list unchanged.
        /// </summary>
        public Guid[] RefItemObjectsArray
        {
            set
            {
                if (value != null && value.Length > 0)
                {
                    foreach (Guid rio in value)
                    {
                        AddToRefItemObjects(rio);
                    }
                }
            }
        }

        /// <summary>
        /// The base business class takes this object's identity from Id.
        /// </summary>
        protected override object GetIdValue()
        {
            return this.Id;
        }

        /// <summary>
        /// Builds one BiometricResultData that mirrors every property and is flagged IsNew = true,
        /// then returns it as a one-element array.
        /// </summary>
        public ICachedItem[] ToLocalItemCache()
        {
            var bioData = new BiometricResultData()
            {
                Id = this.Id,
                SigPadUsageId = this.SigPadUsageId,
                SignatureData = this.SignatureData,
                SignatureImage = this.SignatureImage,
                ReferenceType = this.ReferenceType,
                ReferenceId = this.ReferenceId,
                OrganizationId = this.OrganizationId,
                CreatedByUserId = this.CreatedByUserId,
                TabletModel = this.TabletModel,
                TabletSerial = this.TabletSerial,
                CreatedDateTime = this.CreatedDateTime,
                ReferenceItemType = this.ReferenceItemType,
                ReferenceItemIds = this.ReferenceItemIds,
                FingerprintValidated = this.FingerprintValidated,
                SignatureAccepted = this.SignatureAccepted,
                FingerprintEnrolled = this.FingerprintEnrolled,
                OperatorCancelledWithContinue = this.OperatorCancelledWithContinue,
                UserClickedAccept = this.UserClickedAccept,
                IsNew = true
            };
            return new System.Collections.Generic.List<ICachedItem> { bioData }.ToArray();
        }

        /// <summary>
        /// Skips the local repository: it runs the insert command at once and returns this same
        /// instance, whereas Save returns whatever the repository hands back.
        /// </summary>
        public BiometricResult SaveNormal()
        {
            Commands.InsertBiometricResult.Execute(this);
            return this;
        }

        public BiometricResult FromLocalItemCache(ICachedItem item)
        {
            return null;
        }
    }
}
