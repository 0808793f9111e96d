/*
 * Holds one link between a document attachment and another object: the link's own GUID, plus the
 * referenced object's id, type and display title. DocumentAttachmentReferenceList builds it from a
 * reader row through the internal constructor. The values are read-only afterwards, the link GUID
 * serves as the identity, and RegisterState carries all four fields for serialization.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class DocumentAttachmentReferenceInfo : Core.ReadOnlyBase<DocumentAttachmentReferenceInfo>
    {
        private Guid _guid;
        private Guid _referenceId;
        private string _referenceType;
        private string _referenceTitle;

        private DocumentAttachmentReferenceInfo() { }
        /// <summary>
        /// The columns are read by name, so the list's query must return GUID, ReferenceId,
        /// ReferenceType and ReferenceTitle.
        /// </summary>
        internal DocumentAttachmentReferenceInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _referenceId = dr.GetGuid("ReferenceId");
            _referenceType = dr.GetString("ReferenceType");
            _referenceTitle = dr.GetString("ReferenceTitle");
        }
        /// <summary>
        /// Identity is the link row's GUID, not ReferenceId, so two links to the same object remain
        /// separate items.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        public Guid GUID { get { return _guid; } }
        public Guid ReferenceId { get { return _referenceId; } }
        public string ReferenceType { get { return _referenceType; } }

        /// <summary>
        /// The title if the referenced object
        /// </summary>
        /// <remarks>e.g. for a patient, title = PatintIdentifier (which might be an account number or MRN)</remarks>
        public string ReferenceTitle { get { return _referenceTitle; } }

        /// <summary>
        /// All four fields are registered so a serialized copy keeps every value.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _guid), ref _guid, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _referenceId), ref _referenceId, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _referenceType), ref _referenceType, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _referenceTitle), ref _referenceTitle, getState);
        }
    }
}
