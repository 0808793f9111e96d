/*
 * Loads the references of one attachment for a single reference type. Get turns the
 * DocumentReferenceType enum into its name and wraps it with the attachment GUID in a Criteria.
 * DataPortal.Fetch then calls DataPortal_Fetch, which runs the resource SQL with both values as
 * parameters. It adds every returned row as a DocumentAttachmentReferenceInfo without further
 * filtering. ListChanged events are off during the load and restored in finally.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class DocumentAttachmentReferenceList : ValmenexHibernateROBusinessListBase<DocumentAttachmentReferenceList, DocumentAttachmentReferenceInfo>
    {
        /// <summary>
        /// The enum travels as its member name from ToString, so the SQL compares against the text
        /// of that name, not its number.
        /// </summary>
        public static DocumentAttachmentReferenceList Get(Guid attachmentGuid, DocumentReferenceType referenceType)
        {
            return DataPortal.Fetch<DocumentAttachmentReferenceList>(new Criteria(attachmentGuid, referenceType.ToString()));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            try
            {
                // Stops a ListChanged event from firing for each Add during the load.
                this.RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {

                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = Objects.Properties.Resources.SQLGetDocumentAttachmentReferences;

                        // Both values go to SQL, so any filtering happens in the query itself.
                        Utils.Database.BuildCommandParameters(cm, "@AttachmentGuid", criteria.AttachmentGuid,
                                "@ReferenceType", criteria.ReferenceType);
                        using (SafeDataReader data = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // IsReadOnly is lifted so Add is allowed; it is set to true again
                            // after the loop, so the returned list stays read-only.
                            IsReadOnly = false;
                            while (data.Read())
                            {
                                // Every row is added. Unlike DocumentAttachmentList, this fetch
                                // applies no filter in memory.
                                this.Add(new DocumentAttachmentReferenceInfo(data));
                            }
                            IsReadOnly = true;
                        }
                    }

                    // The connection is closed explicitly before the using block disposes it.
                    cn.Close();
                }
            }
            finally
            {
                // This runs in finally, so events come back on even if the query throws.
                this.RaiseListChangedEvents = true;
            }

        }


        /// <summary>
        /// Carries the attachment GUID and the reference type name through the data portal.
        /// </summary>
        [Serializable()]
        internal class Criteria : MobileObject
        {
            private Guid _attachmentGuid;
            private string _referenceType;

            private Criteria() { }

            public Criteria(Guid attchGuid, string refType)
            {
                _attachmentGuid = attchGuid;
                _referenceType = refType;
            }

            public Guid AttachmentGuid { get { return _attachmentGuid; } }
            public string ReferenceType { get { return _referenceType; } }

            /// <summary>
            /// Both fields are registered so they keep their values after serialization.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, MemberInfoGetter.GetMemberName(() => _attachmentGuid), ref _attachmentGuid, getState);
                GetOrSet(info, MemberInfoGetter.GetMemberName(() => _referenceType), ref _referenceType, getState);
            }
        }
    }




}
