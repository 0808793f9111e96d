/*
 * Looks up the organizations of one or more contacts in a single query and returns one
 * ContactOrganizationInfo for each returned row. The static factories build the command with the
 * contact ids and run it through DataPortal.Execute. DataPortal_Execute then runs the query and
 * fills _contactOrgInfo, and the caller reads that list from the command instance that comes back.
 * RegisterState carries both the ids and the filled list, so the results stay with the command
 * through serialization.
 */
using System;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using System.Data;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.Business.Contacts
{
    [Serializable]
    public class GetOrgIdForContactCommand : CommandBase
    {
        #region Public Static
        public static ContactOrganizationInfo GetOrganizationId(int contactId)
        {
            // Returns null when the query yields no row for the contact. If several rows come
            // back, only the first in reader order is used.
            return GetOrganizationId(new int[] { contactId }).FirstOrDefault();
        }

        public static IEnumerable<ContactOrganizationInfo> GetOrganizationId(int[] contactIds)
        {
            var cmd = DataPortal.Execute<GetOrgIdForContactCommand>(new GetOrgIdForContactCommand(contactIds));
            return cmd.ContactOrgInfo;
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Set only by the public constructor. DataPortal_Execute reads it and expects it to be
        /// non-null.
        /// </summary>
        int[] _contactIds;
        #endregion

        #region Public Fields
        public IEnumerable<ContactOrganizationInfo> ContactOrgInfo { get { return _contactOrgInfo; } }
        MobileList<ContactOrganizationInfo> _contactOrgInfo = new MobileList<ContactOrganizationInfo>();
        #endregion

        #region Constructors

        private GetOrgIdForContactCommand()
        {
            /* Require use of factory methods. */
        }

        public GetOrgIdForContactCommand(int[] contactIds)
        {
            _contactIds = contactIds;
        }
        #endregion
        #region Data Access

        /// <summary>Loads the organization information of the contacts from the database.</summary>
        protected override void DataPortal_Execute()
        {
            using (IDbConnection cnn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cnn.CreateCommand())
                {
                    // Builds one named placeholder per id: ids {5, 9} give @contact0 and
                    // @contact1, joined as "@contact0, @contact1" and placed into the format slot
                    // of the resource SQL. The ids themselves travel as command parameters, not as
                    // SQL text.
                    var paramNames = _contactIds.Select((s, i) => "@contact" + i.ToString()).ToArray();
                    string inClause = string.Join(", ", paramNames);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = string.Format(Resources.SQLGetOrganizationIdForContact, inClause);
                    List<object> parameters = new List<object>();

                    // Parameters are passed as one flat array of alternating name and value, e.g.
                    // [@contact0, 5, @contact1, 9], so names and ids must stay in step.
                    for (int i = 0; i < _contactIds.Length; i++)
                    {
                        parameters.Add(paramNames[i]);
                        parameters.Add(_contactIds[i]);
                    }

                    cmd.BuildCommandParameters(parameters.ToArray());

                    using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // Rows are appended in the order the query returns them, with no grouping
                        // by contact.
                        while (dr.Read())
                        {
                            _contactOrgInfo.Add(new ContactOrganizationInfo(dr));
                        }
                    }
                }
                cnn.Close();
            }
        }
        #endregion

        #region Serialization

        /// <summary>Method to return the current state of the object.</summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_contactIds", ref _contactIds, getState);
            GetOrSet(info, "_contactOrgInfo", ref _contactOrgInfo, getState);
        }
        #endregion
    }
}
