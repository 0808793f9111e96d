using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// This class allows any object to have document (attachments) associated with it.
    /// </summary>
    [Class(Table = "tblDocumentAttachmentReference", Lazy = false)]
    [Serializable]
    public class DocumentAttachmentReference : BusinessBase<DocumentAttachmentReference>
    {
        #region Properties
        /// <summary>
        /// Primary key, generated with guid.comb. An all-zero value marks an unsaved reference.
        /// </summary>
        [Id(0, Name = nameof(_guid), Access = "field", Type = "Guid", Column = "GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _guid;

        [Property(Access = "field", Type = "Guid", Column = "ReferenceId")]
        private Guid _referenceId;

        /// <summary>
        /// Holds the DocumentReferenceType name as text, up to 100 characters.
        /// </summary>
        [Property(Access = "field", Type = "String", Length=100, Column = "ReferenceType")]
        private string _referenceType;

        [Property(Access = "field", Type = "Guid", Column = "AttachmentGUID")]
        private Guid _attachmentGuid;

        #endregion

        #region Constructors & Factory Methods

        /// <summary>
        /// Internal: creation goes through CreateChild.
        /// </summary>
        internal DocumentAttachmentReference() { }

        protected override object GetIdValue()
        {
            return _guid;
        }

        /// <summary>
        /// Gets the GUID.
        /// </summary>
        /// <value>The GUID.</value>
        public Guid GUID
        {
            get
            {
                // this is only for read, don't use GetProperty
                return _guid;
            }
        }

        /// <summary>
        /// Gets the id of the referencing object.
        /// </summary>
        /// <value>The reference id.</value>
        public Guid ReferenceId
        {
            get
            {
                return GetPropertyValue(_referenceId);
            }
        }

        /// <summary>
        /// Gets the type of the referencing object.
        /// </summary>
        /// <value>The reference type.</value>
        public string ReferenceType
        {
            get
            {
                return GetPropertyValue(_referenceType);
            }
        }

        /// <summary>
        /// Gets or sets the attachment GUID.
        /// </summary>
        /// <value>The attachment GUID.</value>
        public Guid AttachmentGUID
        {
            get
            {
                return GetPropertyValue(_attachmentGuid);
            }
            set
            {
                SetPropertyValue(ref _attachmentGuid, value, false);
            }
        }

        /// <summary>
        /// Creates the child.
        /// </summary>
        /// <returns></returns>
        internal static DocumentAttachmentReference CreateChild(Guid attachmentGuid, Guid referenceId, DocumentReferenceType type)
        {
            // Fields are assigned directly after MarkAsChild, bypassing SetPropertyValue. The
            // child is saved through its parent.
            DocumentAttachmentReference child = DataPortal.Create<DocumentAttachmentReference>();
            child.MarkAsChild();
            // Stored as the enum name, so renaming an enum member breaks matching of existing
            // rows.
            child._referenceType = type.ToString();
            child._attachmentGuid = attachmentGuid;
            child._referenceId = referenceId;
            return child;
        }

        /// <summary>
        /// Deletes by id without loading the object first.
        /// </summary>
        public static void Delete(Guid id)
        {
            IdentityCriteria crit = new IdentityCriteria(typeof(DocumentAttachmentReference),id);
            DataPortal.Delete(crit);
        }

        #endregion

        #region DataPortal add/update/remove methods
        /// <summary>
        /// This is the DataPortal method to initialize this object as a 'new' instance.
        /// It is invoked from the Create() factory method since DataPortal.Create() is called from within that method.
        /// </summary>
        protected override void DataPortal_Create()
        {
            // nothing much to do here  
        }
        #endregion

        #region Data Access & Database
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_referenceId), ref _referenceId, getState);
            GetOrSet(info, nameof(_referenceType), ref _referenceType, getState);
            GetOrSet(info, nameof(_attachmentGuid), ref _attachmentGuid, getState);
        }
        #endregion
    }
}
