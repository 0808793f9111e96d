/*
 * Carries everything needed to submit, update or confirm one lab result: patient and lab text,
 * treatment and result Guids, collection and result times, notes, an optional attachment, the lab
 * treatment details and a list of component results. The public constructor takes the create-new
 * flag, creates an empty component list and records the logged-in user's contact Guid. Components
 * and UserId have no setter, so callers fill the existing list rather than replace it. The user id
 * cannot be changed after construction. RegisterState carries all fifteen fields, including the
 * nested objects and the list, across a transfer.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using System;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// DataObject for lab result submission, updating, and confirming.
    /// </summary>
    [Serializable]
    public class LabResultInfoForUpdate : MobileObject
    {

        #region Fields

        string _residentInfo;

        string _labName;

        Guid _treatmentGuid;

        Guid _treatmentResultGuid;

        DateTime _collectedTime;

        string _notes;

        DateTime _resultDateTime;

        Guid _labResultId;

        /// <summary>
        /// Not set by either constructor, so it stays null until a caller assigns it or
        /// RegisterState supplies it.
        /// </summary>
        AttachmentInfo _attachmentInfo;

        Guid _patientGuid;

        LabTreatmentInfo _labTreatmentInfo;

        /// <summary>
        /// Created empty by the public constructor; with the private constructor it is null until
        /// RegisterState fills it.
        /// </summary>
        MobileList<ComponentsInfo> _components;


        /// <summary>
        /// Taken once at construction on the side that builds the object, then carried by
        /// RegisterState; no setter exists.
        /// </summary>
        Guid _userId;

        /// <summary>
        /// Passed to the public constructor and kept as given; this class attaches no behaviour to
        /// it.
        /// </summary>
        bool _createNew;

        /// <summary>
        /// Guid.Empty by default; no other meaning is attached to it here.
        /// </summary>
        Guid _deletedAttachmentGuid;


        #endregion



        #region Properties



        public string ResidentInfo
        {
            get { return _residentInfo; }
            set { _residentInfo = value; }
        }

        public string LabName
        {
            get { return _labName; }
            set { _labName = value; }
        }


        public Guid TreatmentGuid
        {
            get { return _treatmentGuid; }
            set { _treatmentGuid = value; }
        }


        public Guid TreatmentResultGuid
        {
            get { return _treatmentResultGuid; }
            set { _treatmentResultGuid = value; }
        }


        public DateTime CollectedTime
        {
            get { return _collectedTime; }
            set { _collectedTime = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public DateTime ResultDateTime
        {
            get { return _resultDateTime; }
            set { _resultDateTime = value; }
        }

        public Guid LabResultId
        {
            get { return _labResultId; }
            set { _labResultId = value; }
        }
        /// <summary>
        /// Read-only reference: components are added to this list, and a null list can only come
        /// from the private constructor.
        /// </summary>
        public MobileList<ComponentsInfo> Components
        {
            get { return _components; }
        }

        public bool CreateNew
        {
            get { return _createNew; }
            set { _createNew = value; }
        }

        public Guid UserId
        {
            get { return _userId; }
        }

        public Guid DeletedAttachmentGuid
        {
            get { return _deletedAttachmentGuid; }
            set { _deletedAttachmentGuid = value; }
        }

        public AttachmentInfo AttachmentInfo
        {
            get { return _attachmentInfo; }
            set { _attachmentInfo = value; }
        }



        public Guid PatientGuid
        {
            get { return _patientGuid; }
            set { _patientGuid = value; }
        }

        #endregion



        /// <summary>
        /// Creation of LabResult is not allowed externally
        /// </summary>
        private LabResultInfoForUpdate()
        {
        } // end constructor

        /// <summary>
        /// Null until assigned, since neither constructor creates it.
        /// </summary>
        public LabTreatmentInfo LabTreatmentInfo
        {
            get { return _labTreatmentInfo; }
            set { _labTreatmentInfo = value; }
        }

        /// <summary>
        /// The only public constructor, so every externally built instance has a non-null component
        /// list and a user id.
        /// </summary>
        public LabResultInfoForUpdate(bool createNew)
        {
            _components = new MobileList<ComponentsInfo>();

            CreateNew = createNew;

            // UserIdentity.LoggedInUser is dereferenced, so a user must be logged in when the
            // object is built; otherwise this throws.
            _userId = UserIdentity.LoggedInUser.ContactGUID;


        }



        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_residentInfo", ref _residentInfo, getState);
            GetOrSet(info, "_labName", ref _labName, getState);

            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_treatmentResultGuid", ref _treatmentResultGuid, getState);
            GetOrSet(info, "_collectedTime", ref _collectedTime, getState);
            GetOrSet(info, "_notes", ref _notes, getState);
            GetOrSet(info, "_resultDateTime", ref _resultDateTime, getState);
            GetOrSet(info, "_labResultId", ref _labResultId, getState);
            GetOrSet(info, "_attachmentInfo", ref _attachmentInfo, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_labTreatmentInfo", ref _labTreatmentInfo, getState);
            // The component list and the nested attachment and treatment objects are passed as
            // whole values under their own keys.
            GetOrSet(info, "_components", ref _components, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
            GetOrSet(info, "_createNew", ref _createNew, getState);
            GetOrSet(info, "_deletedAttachmentGuid", ref _deletedAttachmentGuid, getState);

        }
    }
}
