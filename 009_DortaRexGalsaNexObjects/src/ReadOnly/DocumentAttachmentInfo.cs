/*
 * Holds one document attachment as a read-only snapshot: type, MIME type, title, description,
 * size, creation data, file name and a deleted flag. The internal constructor fills every field
 * from the current row of a SafeDataReader, and DocumentAttachmentList uses it once per row. The
 * class has only getters, so nothing changes after loading. RegisterState copies every field for
 * serialization, and GetIdValue gives the GUID to the base class as the object's identity.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class DocumentAttachmentInfo : Core.ReadOnlyBase<DocumentAttachmentInfo>
    {
        private Guid _guid;
        private string _documentType;
        private string _mimeType;
        private string _title;
        private string _description;
        private int _sizeInKilobytes;
        private DateTime _createdDateTime;
        private string _fileName;
        private string _createdByUser;
        private bool _isDeleted;

        /// <summary>
        /// Leaves every field at its default; only code inside this class can call it.
        /// </summary>
        private DocumentAttachmentInfo() { }
        /// <summary>
        /// Each field is read by column name, so the query that feeds this reader must return every
        /// one of these columns.
        /// </summary>
        internal DocumentAttachmentInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _createdDateTime = dr.GetDateTime("CreatedDateTime");
            _documentType = dr.GetString("DocumentType");
            _mimeType = dr.GetString("MimeType");
            _title = dr.GetString("Title");
            _description = dr.GetString("Description");
            // The size is read as an Int32 of kilobytes, not as bytes.
            _sizeInKilobytes = dr.GetInt32("SizeInKilobytes");
            _createdDateTime = dr.GetDateTime("CreatedDateTime");
            _fileName = dr.GetString("FileName");
            _createdByUser = dr.GetString("CreatedByUser");
            // DocumentAttachmentList reads this flag after construction to decide whether to keep
            // the row.
            _isDeleted = dr.GetBoolean("IsDeleted");
        }
        /// <summary>
        /// The base class receives the attachment GUID as this object's identity value.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        public Guid GUID { get { return _guid; } }
        public string DocumentType { get { return _documentType; } }
        public string MimeType { get { return _mimeType; } }
        public string Title { get { return _title; } }
        public string Description { get { return _description; } }
        public int SizeInKilobytes { get { return _sizeInKilobytes; } }
        public DateTime CreatedDateTime { get { return _createdDateTime; } }
        public string FileName { get { return _fileName; } }
        public string CreatedByUser { get { return _createdByUser; } }
        public bool IsDeleted { get { return _isDeleted; } }


        /// <summary>
        /// Every field is listed here. A new field needs its own GetOrSet line, or it will not be
        /// carried when the object is serialized.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _guid), ref _guid, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _documentType), ref _documentType, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _mimeType), ref _mimeType, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _title), ref _title, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _description), ref _description, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _sizeInKilobytes), ref _sizeInKilobytes, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _createdDateTime), ref _createdDateTime, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _fileName), ref _fileName, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _createdByUser), ref _createdByUser, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _isDeleted), ref _isDeleted, getState);
        }
    }
}
