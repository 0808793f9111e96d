/*
 * Read-only record pairing a guid with a count of document attachments, filled from the "Guid" and
 * "DocumentAttachmentsCount" columns of a data reader. NHibernate attributes map _guid as the
 * identifier of a non-lazy, immutable class, and RegisterState carries both fields through mobile
 * serialization.
 */
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable, Class(Lazy=false, Mutable=false)]
    public class AttachmentsInfo : ReadOnlyBase<AttachmentsInfo>
	{
        private AttachmentsInfo() { }
        internal AttachmentsInfo(SafeDataReader dataReader) : base()
        {
            _guid = dataReader.GetGuid("Guid");
            _documentAttachmentsCount = dataReader.GetInt32("DocumentAttachmentsCount");
        }
		#region Do not modify

        #region PrimaryKey
        /// <summary>
        /// Access is "field", so NHibernate reads and writes _guid directly instead of going
        /// through the get-only Guid property.
        /// </summary>
        [Id(0, Name = "_guid", Column = "Guid", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private System.Guid _guid;
        public System.Guid Guid
        {
            get { return _guid; }
        }

        /// <summary>
        /// The guid is the object's identity for the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        #endregion

		#endregion
		#region Attributes
		private int _documentAttachmentsCount;
		#endregion

		#region Properties

		public int DocumentAttachmentsCount
		{
			get { return _documentAttachmentsCount; }
		}


		#endregion
		#region Base Overrides

		protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_documentAttachmentsCount), ref _documentAttachmentsCount, getState);
		}
		#endregion
	}
}
