/*
 * Holds one query result as an XML string, including its schema, which is serialized with the
 * object. The DataTable is rebuilt lazily from that XML when Table is first read. _table is
 * NonSerialized and not registered, so after transfer it is reconstructed from _xml. Each instance
 * gets a fresh Guid as its identity.
 */
using System;
using System.Data;
using System.IO;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class SqlDataTable : BusinessBase<SqlDataTable>
    {
        [NonSerialized]
        private DataTable _table;
        private Guid _id;
        private string _xml;
        private string _sourceServer;

        public SqlDataTable()
        {
            // A new Guid per instance gives each table a distinct identity within its container.
            _id = Guid.NewGuid();
        }

        public SqlDataTable(string xml)
        {
            _xml = xml;
            _id = Guid.NewGuid();
        }

        public string SourceServer
        {
            get { return _sourceServer; }
            set { _sourceServer = value; }
        }

        public DataTable Table
        {
            get
            {
                // Parses once and caches the result. Returns null when no XML is held.
                if (_table == null && !String.IsNullOrEmpty(_xml))
                {
                    _table = new DataTable("data");
                    using (TextReader reader = new StringReader(_xml))
                    {
                        _table.ReadXml(reader);
                    }
                }
                return _table;
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Frees the cached DataTable if it was built. _xml remains available.
        /// </summary>
        public void Dispose()
        {
            if (_table != null)
                _table.Dispose();
        }

        #region Data Access & Database
        /// <summary>
        /// _table is not registered, so only the XML, id and source server cross the serialization
        /// boundary.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_xml), ref _xml, getState);
            GetOrSet(info, nameof(_id), ref _id, getState);
            GetOrSet(info, nameof(_sourceServer), ref _sourceServer, getState);
        }
        #endregion
    }
}
