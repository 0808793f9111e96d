/*
 * Holds one row that describes a document attachment reference type: its id, name, three integer
 * permission values, a deleted flag and a comma-separated list of document types. These are read
 * once from a data reader and then exposed read-only. The raw document-type text is kept and
 * serialized. The split list is built on first access and cached in a field that is excluded from
 * mobile serialization, so after a transfer it is rebuilt from the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data.SqlClient;
using System.Data;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class DocumentAttachmentReferenceTypeInfo : ReadOnlyBase<DocumentAttachmentReferenceTypeInfo>, IDocumentReferenceType
    {
        /// <summary>
        /// Raw comma-separated text from the DocumentTypes column; it is the source for
        /// DocumentTypes and the only form of that data that is serialized.
        /// </summary>
        private string _documentTypes;
        private Guid _id;
        private string _name;
        private int _viewPermission;
        private int _addPermission;
        private int _editPermission;
        private bool _isDeleted;
        /// <summary>
        /// Cache of the split list; it is marked NonMobileSerialized and left out of RegisterState,
        /// so it starts null after a transfer and is refilled on the next read.
        /// </summary>
        [NonMobileSerialized]
        private IEnumerable<string> _docTypesList;

        private DocumentAttachmentReferenceTypeInfo() { /* require use of factory methods */ }

        /// <summary>
        /// Column names must match the query that feeds this reader; every field except the cache
        /// is filled here.
        /// </summary>
        internal DocumentAttachmentReferenceTypeInfo(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _name = dr.GetString("Name");
            _viewPermission = dr.GetInt32("ViewPermission");
            _addPermission = dr.GetInt32("AddPermission");
            _editPermission = dr.GetInt32("EditPermission");
            _isDeleted = dr.GetBoolean("IsDeleted");
            _documentTypes = dr.GetString("DocumentTypes");
        }

        /// <summary>
        /// The row Guid is the identity given to the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        public Guid Id { get { return _id; } }
        public string Name { get { return _name; } }
        public int ViewPermission { get { return _viewPermission; } }
        public int AddPermission { get { return _addPermission; } }
        public int EditPermission { get { return _editPermission; } }
        /// <summary>
        /// Splits on commas and drops empty pieces, so "A,,B," gives A and B; when the raw text is
        /// null the result is null and nothing is cached.
        /// </summary>
        public IEnumerable<string> DocumentTypes { get { return _docTypesList ?? (_docTypesList = _documentTypes?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); } }
        /// <summary>
        /// First entry of the split list, e.g. A for "A,B", or null when the list has no entries.
        /// </summary>
        public string DefaultDocumentType => DocumentTypes.FirstOrDefault();
        public bool IsDeleted { get { return _isDeleted; } }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_documentTypes", ref _documentTypes, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_viewPermission", ref _viewPermission, getState);
            GetOrSet(info, "_addPermission", ref _addPermission, getState);
            GetOrSet(info, "_editPermission", ref _editPermission, getState);
            GetOrSet(info, "_isDeleted", ref _isDeleted, getState);
        }
    }
}
