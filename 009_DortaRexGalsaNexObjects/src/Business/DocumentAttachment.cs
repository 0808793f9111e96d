/*
 * Defines a persisted document attachment and a list of them. NHibernate attributes map the
 * attachment's metadata to a table, but the file bytes travel separately. SetData holds them in
 * memory, Save writes the record first and then passes the bytes to UploadDownloadDocumentCommand
 * under the saved GUID, and DownloadData fetches and caches them when asked. Related references
 * load lazily and are saved in the same session after the attachment. The list class adds child
 * attachments and fetches either non-deleted attachments or just their titles for one reference id
 * and type.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate;
using NHibernate.Mapping.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Only the metadata lives in the mapped table. The file contents sit in _uploadData or
    /// _downloadData and never go through the NHibernate mapping.
    /// </summary>
    [Serializable]
    [Class(Table = "tblDocumentAttachment", Lazy = false)]
    public class DocumentAttachment : BusinessBase<DocumentAttachment>
    {
        /// <summary>
        /// Realized that we could have had a Max for the size of the document.
        /// Now up to bigger systems to decide and do validation. 
        /// </summary>
        public const int MAX_DOC_SIZE = 10 * 1024 * 1024; // 10MB Setting
        /// <summary>
        /// Used only in the SetData error message, so it must be kept in step with MAX_DOC_SIZE by
        /// hand.
        /// </summary>
        public const string MAX_SIZE_DESC = "10MB";

        /// <summary>
        /// The guid.comb generator assigns the key when the record is first inserted. Until then
        /// GUID holds the default value, so code that needs the real id must read it after saving.
        /// </summary>
        [Id(0, Name = "_guid", Column = "GUID", Access = "field", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _guid;

        [Property(Column = "DocumentType", Access = "field", Type = "String", Length = 50)]
        private string _documentType;

        [Property(Column = "MimeType", Access = "field", Type = "String", Length = 20)]
        private string _mimeType;

        [Property(Column = "Title", Access = "field", Type = "String", Length = 100)]
        private string _title;

        [Property(Column = "Description", Access = "field", Type = "String", Length = 2000)]
        private string _description;

        [Property(Column = "SizeInKilobytes", Access = "field", Type = "Int32", NotNull = true)]
        private int _sizeInKilobytes;

        [Property(Column = "ContactGUID", Access = "field", Type = "Guid")]
        private Guid _contactGUID;

        [Property(Column = "CreatedDateTime", Access = "field", Type = "DateTime")]
        private DateTime _createdDateTime;

        [Property(Column = "CreatedByContactGUID", Access = "field", Type = "Guid")]
        private Guid _createdByContactGUID;

        [Property(Column = "IsDeleted", Access = "field", Type = "Boolean", NotNull = true)]
        private bool _isDocDeleted;

        [Property(Column = "FileName", Access = "field", Type = "String", Length = 255)]
        private string _fileName;

        [Property(Column = "UpdatedDateTime", Access = "field", Type = "DateTime")]
        private DateTime _updatedDateTime;

        #region Related to Virus Scanning

        [Property(Column = "IsScanned", Access = "field", Type = "Boolean", NotNull = true)]
        private bool _isScanned;

        [Property(Column = "ScanStatus", Access = "field", Type = "String", Length = 50)]
        private string _scanStatus;

        [Property(Column = "ScanDetails", Access = "field", Type = "String", Length = 1000)]
        private string _scanDetails;

        [Property(Column = "ScanDateTimeUTC", Access = "field", Type = "DateTime")]
        private DateTime? _scanDateTimeUTC;

        [Property(Column = "ScanEngine", Access = "field", Type = "String", Length = 100)]
        private string _scanEngine;

        #endregion

        #region File Properties and related
        // Check Virus Scanning Properties above for Engine Scan related properties.

        private DocumentAttachmentReferences _references;

        /// <summary>
        /// Holds the bytes fetched from the server, or the upload bytes once DownloadData has run.
        /// It is filled on the first DownloadData call and never cleared here.
        /// </summary>
        private byte[] _downloadData;
        /// <summary>
        /// Holds bytes given to SetData that have not been sent yet. Save uploads them only when
        /// the array is non-empty.
        /// </summary>
        private byte[] _uploadData;

        /// <summary>
        /// Caches the enum parsed from _scanStatus so the string is parsed once per instance.
        /// </summary>
        private VirusScanStatus? _virusScanStatus;

        #endregion

        #region Construction

        internal DocumentAttachment()
        {
        }

        public static DocumentAttachment CreateNew()
        {
            // Returns an unsaved attachment whose defaults come from DataPortal_Create.
            return DataPortal.Create<DocumentAttachment>();
        }

        public static DocumentAttachment Get(System.Guid attachmentGuid)
        {
            // Looks the attachment up by its GUID key through the data portal.
            return DataPortal.Fetch<DocumentAttachment>(new IdentityCriteria(typeof(DocumentAttachment),
                attachmentGuid));
        }

        protected override object GetIdValue()
        {
            return _guid;
        }

        #endregion

        #region Properties

        public Guid GUID
        {
            get { return _guid; }
        }

        public string DocumentType
        {
            get { return GetPropertyValue<string>(_documentType); }
            set { SetPropertyValue(ref _documentType, value, "DocumentType"); }
        }

        public string MimeType
        {
            get { return GetPropertyValue<string>(_mimeType); }
            set { SetPropertyValue(ref _mimeType, value, "MimeType"); }
        }

        public string Title
        {
            get { return GetPropertyValue<string>(_title); }
            set { SetPropertyValue(ref _title, value, "Title"); }
        }

        public string Description
        {
            get { return GetPropertyValue<string>(_description); }
            set { SetPropertyValue(ref _description, value, "Description"); }
        }

        public int SizeInKilobytes
        {
            get { return _sizeInKilobytes; }
        }

        public void SetData(byte[] data)
        {
            // Checks before anything is stored, so an oversized array leaves the object unchanged.
            // The test uses greater-than, so exactly 10,485,760 bytes is accepted. A null array
            // throws a NullReferenceException here.
            if (data.Length > MAX_DOC_SIZE)
            {
                throw new InformationalException(
                    string.Format("Documents larger than {0} are not supported.", MAX_SIZE_DESC));
            }

            // The final false argument is passed on to SetPropertyValue; it is not shown here what
            // that flag changes compared with the other setters, which omit it.
            SetPropertyValue(ref _uploadData, data, "Data", false);

            // Integer division truncates, so a partial kilobyte is lost. For example, 1500 bytes
            // gives 1 and 2047 bytes also gives 1.
            var len = (data.Length / 1024);
            // Rounds any non-empty file under 1024 bytes up to 1 KB. For example, 500 bytes gives
            // 0 and is then set to 1, while an empty array stays 0.
            if (len == 0 && _uploadData.Length > 0)
                len = 1;

            SetPropertyValue(ref _sizeInKilobytes, len, "SizeInKilobytes"); // Bytes so /1024

        }

        public string GetDataAsText()
        {
            // Reads through DownloadData, so the first call may fetch the file from the server.
            // The true flag tells StreamReader to detect the encoding from a byte-order mark;
            // without one it falls back to its default UTF-8.
            using (var ms = GetDataAsMemoryStream())

            using (var sr = new StreamReader(ms, true))

                return sr.ReadToEnd();

        }

        // Throws Exceptions
        public MemoryStream GetDataAsMemoryStream()
        {
            return new MemoryStream(DownloadData());
        }

        // Throws Exceptions
        public Image GetDataAsImage()
        {
            // The bytes come from DownloadData, so this can fetch from the server, and
            // Image.FromStream throws if the bytes are not a supported image format.
            var ms = GetDataAsMemoryStream();
            {
                // The stream is left open, since GDI+ expects the stream of an image built from a
                // stream to stay open for the image's lifetime; later use of the returned image
                // may depend on that.
                return Image.FromStream(ms);
            }
        }

        public byte[] DownloadData()
        {
            // Fetches at most once per instance. If upload bytes exist they are cached instead of
            // calling the server, so a new, unsaved attachment never triggers a download.
            if (_downloadData == null)
                _downloadData = _uploadData ?? UploadDownloadDocumentCommand.DownloadDocument(GUID);

            // Upload bytes take priority, so after a later SetData the caller sees the new data
            // rather than the earlier cached download.
            return _uploadData ?? _downloadData;
        }

        public Guid ContactGUID
        {
            get { return GetPropertyValue<Guid>(_contactGUID); }
        }

        public DateTime CreatedDateTime
        {
            get { return GetPropertyValue<DateTime>(_createdDateTime); }
        }

        public DateTime UpdatedDateTime
        {
            get { return GetPropertyValue<DateTime>(_updatedDateTime); }
        }

        public Guid CreatedByContactGuid
        {
            get { return GetPropertyValue<Guid>(_createdByContactGUID); }
        }

        public bool IsDocDeleted
        {
            // Marks the attachment as deleted while the row stays in the table; GetActiveDocuments
            // filters these rows out by the IsDeleted column.
            get { return GetPropertyValue<bool>(_isDocDeleted); }
            set { SetPropertyValue(ref _isDocDeleted, value, "IsDocDeleted"); }
        }

        public string FileName
        {
            get { return GetPropertyValue<string>(_fileName); }
            set { SetPropertyValue(ref _fileName, value, "FileName"); }
        }

        public bool IsScanned
        {
            // Read-only here; this class never sets the scan fields, and they arrive only through
            // the mapping or RegisterState.
            get { return _isScanned; }
        }

        public VirusScanStatus ScanStatus
        {
            get
            {
                // Parses _scanStatus into the enum on first read, passing Pending to TryParse, and
                // keeps the result. Later changes to _scanStatus are not seen by this instance.
                if (!_virusScanStatus.HasValue)
                    return (_virusScanStatus = _scanStatus.TryParse(VirusScanStatus.Pending)).Value;
                else
                    return _virusScanStatus.Value;
            }
        }

        public string ScanDetails
        {
            get { return GetPropertyValue<string>(_scanDetails); }
        }

        public DocumentAttachmentReferences References
        {
            // Loads the references for this GUID on first access only, so IsDirty and
            // Save(ISession) ignore references that were never touched.
            get { return _references ?? (_references = DocumentAttachmentReferences.GetReferences(_guid)); }
        }

        #endregion

        #region Factory Methods

        internal static DocumentAttachment CreateChild()
        {
            var item = DataPortal.Create<DocumentAttachment>();
            // Marking the item as a child lets it be managed through the DocumentAttachments list
            // that creates it in AddNewCore.
            item.MarkAsChild();
            return item;
        }

        #endregion

        #region Overrides, Save and Data Portals

        public override bool IsDirty
        {
            get
            {
                // Counts changes in references only once they have been loaded, so reading
                // References can make an otherwise clean attachment report dirty after edits.
                return base.IsDirty ||
                    (_references != null && _references.IsDirty);
            }
        }

        public override DocumentAttachment Save()
        {
            // Sets the timestamps and contact before base.Save so they are written with the
            // record.
            _updatedDateTime = DateTime.Now;
            // A DateTime that was never set has year 1, so this gives such records a creation time
            // on their first save while keeping real earlier values.
            if (_createdDateTime.Year < 2000)
            {
                _createdDateTime = DateTime.Now;
            }
            // Overwrites the contact with the current user on every save, while
            // _createdByContactGUID keeps the creator set in DataPortal_Create.
            _contactGUID = UserIdentity.LoggedInUser.ContactGUID;
            DocumentAttachment retVal = base.Save();

            // If there is data, then call the full GalsaNex call
            // to update the document
            if (_uploadData != null && _uploadData.Length > 0)
            {
                // Runs only after the record save succeeds and uses the GUID of the returned
                // object, so the bytes are stored under the key the generator assigned. If the
                // upload throws, the metadata record has already been saved.
                UploadDownloadDocumentCommand.UploadDocument(retVal.GUID, _uploadData);
            }

            return retVal;
        }

        public override void Save(ISession session)
        {
            try
            {
                // The attachment is saved first so its generated GUID exists before the references
                // are pointed at it.
                base.Save(session);

                if (_references != null && _references.IsDirty)
                {
                    // Copies the possibly just-generated GUID into the references so they link to
                    // this attachment in the same session.
                    _references.SetAttachmentGuid(GUID);
                    _references.Save(session);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void DataPortal_Create()
        {
            // Sets the defaults for a new attachment. The logged-in user is recorded as both
            // current contact and creator, and Save later updates only the contact.
            _isDocDeleted = false;
            _createdDateTime = DateTime.Now;
            _sizeInKilobytes = 0;
            _contactGUID = UserIdentity.LoggedInUser.ContactGUID;

            _createdByContactGUID = UserIdentity.LoggedInUser.ContactGUID;
        }
        #endregion

        #region Mobile Object Overrides

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Every field, including the caches (_downloadData, _uploadData, _virusScanStatus,
            // _references), travels with the object. Dropping one would lose unsent bytes or force
            // a reload on the other side. The keys must match between the get and set passes.
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_guid", ref _guid, getState);
            this.GetOrSet(info, "_documentType", ref _documentType, getState);
            this.GetOrSet(info, "_mimeType", ref _mimeType, getState);
            this.GetOrSet(info, "_title", ref _title, getState);
            this.GetOrSet(info, "_description", ref _description, getState);
            this.GetOrSet(info, "_sizeInKilobytes", ref _sizeInKilobytes, getState);
            this.GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            this.GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            this.GetOrSet(info, "_createdByContactGUID", ref _createdByContactGUID, getState);
            this.GetOrSet(info, "_isDocDeleted", ref _isDocDeleted, getState);
            this.GetOrSet(info, "_fileName", ref _fileName, getState);
            this.GetOrSet(info, "_updatedDateTime", ref _updatedDateTime, getState);
            this.GetOrSet(info, "_isScanned", ref _isScanned, getState);
            this.GetOrSet(info, "_scanStatus", ref _scanStatus, getState);
            this.GetOrSet(info, "_scanDetails", ref _scanDetails, getState);
            this.GetOrSet(info, "_scanDateTimeUTC", ref _scanDateTimeUTC, getState);
            this.GetOrSet(info, "_scanEngine", ref _scanEngine, getState);
            this.GetOrSet(info, "_references", ref _references, getState);
            this.GetOrSet(info, "_downloadData", ref _downloadData, getState);
            this.GetOrSet(info, "_uploadData", ref _uploadData, getState);
            this.GetOrSet(info, "_virusScanStatus", ref _virusScanStatus, getState);
        }

        #endregion
    }

    #region DocumentAttachments List

    /// <summary>
    /// Holds attachments for one reference. The reference id and type are remembered so the list
    /// knows what it belongs to.
    /// </summary>
    [Serializable]
    public class DocumentAttachments : BusinessListBase<DocumentAttachments, DocumentAttachment>
    {
        #region Factory Methods

        public DocumentAttachment Add()
        {
            // Adds through AddNewCore so the item is created as a child and placed in the list
            // before it is returned.
            return (DocumentAttachment)AddNewCore();
        }

        // Microsoft override
        protected override object AddNewCore()
        {
            DocumentAttachment item = DocumentAttachment.CreateChild();
            // Adds the item to the list before returning it, so a binding control that calls
            // AddNewCore also gets a tracked child.
            Add(item);
            return item;
        }

        public DocumentAttachments()
        {
            AllowEdit = true;
            AllowNew = true;
            // Removing is turned off, so attachments are expected to be retired through
            // IsDocDeleted rather than removed from the list.
            AllowRemove = false;
        }

        public static DocumentAttachments GetActiveDocuments(Guid referenceId, DocumentReferenceType type)
        {
            ListCriteria criteria = new ListCriteria(typeof(DocumentAttachments));
            // Combines three equality tests with And. The reference type is matched by its enum
            // name, so renaming an enum member would stop matching stored rows.
            criteria.Filter = ExtraFilter.And
                (
                    ExtraFilter.Equals("ReferenceId", referenceId),
                    ExtraFilter.Equals("ReferenceType", type.ToString()),
                    ExtraFilter.Equals("IsDeleted", false)
                );

            DocumentAttachments list = DataPortal.Fetch<DocumentAttachments>(criteria);
            // Stores the query context on the list after fetching, so later refreshes or additions
            // know which reference the list belongs to.
            list._referenceId = referenceId;
            list._type = type;

            return list;
        }

        /// <summary>
        /// Method Added to return a query to SQL taht will return the Titles 
        /// of the Attachments for the reference ID.
        /// </summary>
        /// <param name="referenceId">Reference ID to query</param>
        /// <param name="type">Type of Object it is related to, client/Provider/.... Enum namespace.</param>
        /// <returns>A List of string values from the Title fields of the DocumentAttachment</returns>
        public static List<string> GetTitlesForAttachedDocuments(Guid referenceId, DocumentReferenceType type)
        {
            List<string> titles = new List<string>();

            try
            {

                // Any failure while connecting or reading is passed on to the caller, so a
                // returned list is always complete.
                using (IDbConnection cnn = DBMgr.GetDBConnection(true))
                {
                    using (IDbCommand cmd = cnn.CreateCommand())
                    {
                        // The SQL text comes from the resource file and takes @Id and the enum
                        // name as @Type, the same way GetActiveDocuments filters.
                        cmd.CommandText = Resources.SQLGetTitlesOfAttachedDoc;

                        Database.BuildCommandParameters(cmd, new object[]
                        {
                            "@Id", referenceId,
                            "@Type", type.ToString()
                        }, true);

                        cmd.ExecuteNonQuery();

                        // Reads only the Title column of each row into the list. When no rows
                        // match, an empty list is returned.
                        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                            while (!dr.IsClosed && dr.Read())
                            {
                                string title = dr.GetString("Title");
                                titles.Add(title);
                            }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return titles;
        }
        #endregion

        #region Context

        // So we can refresh or add new records
        private System.Guid _referenceId;
        private DocumentReferenceType _type;

        #endregion

        #region Mobile Object Overrides

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Carries the reference context along with the list items so a copied list still knows
            // its reference id and type.
            this.GetOrSet(info, "_referenceId", ref _referenceId, getState);
            this.GetOrSet(info, "_type", ref _type, getState);
        }

        #endregion
    }

    #endregion
}
