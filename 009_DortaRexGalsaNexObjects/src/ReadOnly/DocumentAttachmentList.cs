/*
 * Loads the attachments that belong to one referenced object. Get wraps the reference id,
 * reference type and deleted flag in a Criteria and passes it to DataPortal.Fetch, which calls
 * DataPortal_Fetch. That method runs the SQL text stored in the project resources with the
 * reference id and type as parameters. It builds a DocumentAttachmentInfo from each row and keeps
 * deleted ones only when GetAll is set. Deleted rows are therefore filtered in memory, not in SQL.
 * ListChanged events are switched off while the list is filled and switched back on in a finally
 * block.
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

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class DocumentAttachmentList : ValmenexHibernateROBusinessListBase<DocumentAttachmentList, DocumentAttachmentInfo>
    {
        /// <summary>
        /// getDeleted is carried as Criteria.GetAll and is applied after the rows are read.
        /// </summary>
        public static DocumentAttachmentList Get(Guid referenceId, string referenceType, bool getDeleted)
        {
            return DataPortal.Fetch<DocumentAttachmentList>(new Criteria(referenceId, referenceType, getDeleted));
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
                        cm.CommandText = Objects.Properties.Resources.SQLGetDocumentAttachments;

                        // Only the reference id and type go to SQL; the deleted flag is never sent
                        // as a parameter.
                        Utils.Database.BuildCommandParameters(cm, "@ReferenceId", criteria.ReferenceId,
                                "@ReferenceType", criteria.ReferenceType);
                        using (SafeDataReader data = new SafeDataReader(cm.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (data.Read())
                            {
                                var info = new DocumentAttachmentInfo(data);
                                // For example, three rows with one marked deleted give two items
                                // when getDeleted is false and three when it is true.
                                if( criteria.GetAll || !info.IsDeleted)
                                {
                                    this.Add(info);
                                }
                            }
                            // IsReadOnly is set after filling, so the returned list cannot be
                            // changed by callers.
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
        /// Carries the three fetch arguments through the data portal; its RegisterState makes the
        /// fields travel with it.
        /// </summary>
        [Serializable()]
        internal class Criteria : MobileObject
        {
            private Guid _referenceId;
            private string _referenceType;
            private bool _getAll;

            private Criteria() { }

            public Criteria(Guid refId, string refType, bool getAll) 
            {
                _referenceId = refId;
                _referenceType = refType;
                _getAll = getAll;
            }

            public Guid ReferenceId { get { return _referenceId; } }
            public string ReferenceType { get { return _referenceType; } }
            public bool GetAll { get { return _getAll; } }

            /// <summary>
            /// All three fields are registered; a field missing here would arrive at its default
            /// after serialization.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, MemberInfoGetter.GetMemberName(() => _referenceId), ref _referenceId, getState);
                GetOrSet(info, MemberInfoGetter.GetMemberName(() => _referenceType), ref _referenceType, getState);
                GetOrSet(info, MemberInfoGetter.GetMemberName(() => _getAll), ref _getAll, getState);
            }
        }
    }




}
