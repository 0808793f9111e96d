/*
 * Keeps the reference list for one attachment together with that attachment's GUID. GetReferences
 * fetches the references filtered by AttachmentGuid through DataPortal and then stores the GUID in
 * the list. Add(referenceId, refType) stamps that GUID on each new child. SetAttachmentGuid swaps
 * the GUID on the list and on every existing child. RegisterState carries the GUID and type across
 * mobile serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core = DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using Blaze = DortaRex.GalsaNex.Core.NHibernate;
using NHibernate.Criterion;
using Expression = DortaRex.GalsaNex.Core.Sql.Filtration;
using NHibernate.Criterion.Lambda;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class DocumentAttachmentReferences : Base.BusinessListBase<DocumentAttachmentReferences, DocumentAttachmentReference>
    {
        #region Fields

        /// <summary>
        /// GetReferences and SetAttachmentGuid set this value. A list built with the public
        /// constructor holds Guid.Empty until SetAttachmentGuid runs, so Add(referenceId, refType)
        /// would stamp Guid.Empty on its children.
        /// </summary>
        private Guid _attachmentGuid;
        private DocumentReferenceType _type;

        #endregion

        public DocumentAttachmentReference Add()
        {
            return (DocumentAttachmentReference)AddNewCore();
        }

        public DocumentAttachmentReference Add(Guid referenceId, DocumentReferenceType refType)
        {
            var newRef = DocumentAttachmentReference.CreateChild(_attachmentGuid, referenceId, refType);
            this.Add(newRef);
            return newRef;
        }

        public DocumentAttachmentReferences()
        {
            AllowEdit = AllowNew = AllowRemove = true;
        }

        public static DocumentAttachmentReferences GetReferences(Guid attachmentGuid)
        {
            var retVal = Core.DataPortal.Fetch<DocumentAttachmentReferences>(
                new Core.ListCriteria(typeof(DocumentAttachmentReferences))
                {
                    Filter = Expression.ExtraFilter.Equals<Guid>("AttachmentGuid", attachmentGuid)
                });
            // This is stored after the fetch so that later Add calls give new children the same
            // GUID the fetched children were filtered by.
            retVal._attachmentGuid = attachmentGuid;
            return retVal;
        }

        /// <summary>
        /// This rewrites existing children and stores the GUID in _attachmentGuid, so references
        /// added afterwards use the new value.
        /// </summary>
        internal void SetAttachmentGuid(Guid guid)
        {
            _attachmentGuid = guid;
            foreach (var att in this)
            {
                att.AttachmentGUID = guid;
            }
        }

        public void Remove(Guid refGuid)
        {
            // Only the first child with this ReferenceId is removed. Any other children that share
            // the id stay in the list.
            this.Remove(this.FirstOrDefault(x => x.ReferenceId == refGuid));
        }

        #region SerializationInfo
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // The key strings must be identical when saving and restoring state, or the field does
            // not survive the transfer.
            GetOrSet(info, "_attachmentGuid", ref _attachmentGuid, getState);
            GetOrSet(info, "_type", ref _type, getState);
        }
        #endregion
    }
}
