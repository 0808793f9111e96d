/*
 * Loads the DocumentAttachmentReferenceTypeInfo rows for one organization and one reference type
 * by running SQL text kept in resources. Get wraps the two values in a serializable Criteria and
 * hands it to DataPortal.Fetch, and the DataPortal_Fetch here takes that Criteria type. Each
 * reader row becomes one item, in reader order. List-changed events are off during the load and
 * are turned back on in a finally block, so a failing query still leaves them enabled.
 */
using System;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data.SqlClient;
using System.Data;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core;
using static DortaRex.GalsaNex.Objects.Utils.Database;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[Serializable()]
	public class DocumentAttachmentReferenceTypeList : ValmenexHibernateROBusinessListBase<DocumentAttachmentReferenceTypeList, DocumentAttachmentReferenceTypeInfo>
	{
        public DocumentAttachmentReferenceTypeList() { }

        /// <summary>
        /// Carries the organization Guid and the reference type as text; both are registered in
        /// RegisterState so the criteria survive mobile serialization.
        /// </summary>
        [Serializable]
        internal class Criteria : MobileObject
        {
            private Guid _organizationGuid;
            private string _referenceType;

            private Criteria() { }

            public Criteria(Guid orgGuid, string refType)
            {
                _organizationGuid = orgGuid;
                _referenceType = refType;
            }

            public Guid OrganizationGuid { get { return _organizationGuid; } }
            public string ReferenceType { get { return _referenceType; } }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_organizationGuid", ref _organizationGuid, getState);
                GetOrSet(info, "_referenceType", ref _referenceType, getState);
            }
        }

        public static DocumentAttachmentReferenceTypeList Get(Guid organizationGuid, Business.DocumentReferenceType referenceType)
        {
            return DataPortal.Fetch<DocumentAttachmentReferenceTypeList>(new Criteria(organizationGuid, referenceType.ToString()));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {

            try
            {
                // Suppresses a list-changed notification for each Add during the load.
                this.RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = Resources.SQLGetDocumentAttachmentReferenceTypes;

                        // These parameter names must match the ones used in the
                        // SQLGetDocumentAttachmentReferenceTypes text.
                        Database.BuildCommandParameters(cm, "@OrganizationGuid", criteria.OrganizationGuid, "@ReferenceType", criteria.ReferenceType);

                        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // The list is writable only while loading; IsReadOnly is
                            // set false before the loop and true after it.
                            this.IsReadOnly = false;
                            while (dr.Read())
                            {
                                // Each row becomes one item, added in the order the reader returns
                                // them.
                                this.Add(new DocumentAttachmentReferenceTypeInfo(dr));
                            }
                            this.IsReadOnly = true;
                        }

                    }

                    cn.Close();
                }
            }
            finally
            {
                // Runs even when the query throws, so notifications are not left switched off.
                this.RaiseListChangedEvents = true;
            }
        }
    }
}
