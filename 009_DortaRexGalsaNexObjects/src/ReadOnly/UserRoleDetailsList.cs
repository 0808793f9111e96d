/*
 * Loads UserRoleDetails objects either for one user or for every user of an organization, using
 * one query that returns a row per user-role pair. DataPortal_Fetch fills a placeholder in the
 * resource SQL, groups the rows by user Guid, appends each row's RoleDetails, and then sorts every
 * user's roles and the whole list by LastNameAndFirst. The class also implements INoAuthRequired.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class UserRoleDetailsList : ValmenexHibernateROBusinessListBase<UserRoleDetailsList, UserRoleDetails>,
                                       INoAuthRequired
    {

        #region Factory methods
        public static UserRoleDetailsList GetForUser(Guid userId)
        {
            // AlcId is passed as 0 and onlyActive as false; the non-empty Guid selects the
            // per-user WHERE clause.
            return DataPortal.Fetch<UserRoleDetailsList>(new UserRoleCriteria(userId, 0, false));
        }

        public static UserRoleDetailsList GetForAlc(int alcId, bool onlyActive)
        {
            // Guid.Empty selects the organization WHERE clause.
            return DataPortal.Fetch<UserRoleDetailsList>(new UserRoleCriteria(Guid.Empty, alcId, onlyActive));
        }

        #endregion


        #region Constructors

        private UserRoleDetailsList()
        { /* require use of factory method */ }

        #endregion Constructors

        #region Data Access

        protected void DataPortal_Fetch(UserRoleCriteria criteria)
        {
            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    // "%%WHERE%%" in the resource SQL is replaced by a user test when UserId is
                    // set, and by an organization test otherwise.
                    cm.CommandText = (
                        criteria.UserId != Guid.Empty
                        ? Resources.SQLGetUserRoleWithInfo.Replace("%%WHERE%%", "u.ContactGUID = @UserId")
                        : Resources.SQLGetUserRoleWithInfo.Replace("%%WHERE%%", "u.OrganizationId = @AlcId")
                    );

                    // Both parameters are always bound, even though only one appears in the chosen
                    // WHERE clause.
                    Database.BuildCommandParameters(cm, "@UserId", criteria.UserId, "@AlcId", criteria.AlcId);

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        //
                        //  Build records
                        Dictionary<Guid, UserRoleDetails> userRoleDetails = new Dictionary<Guid, UserRoleDetails>();
                        while (dr.Read())
                        {
                            UserRoleDetails urd = new UserRoleDetails(dr);
                            // Inactive is judged by UserRoleDetails.IsActive, so a future
                            // termination date still passes.
                            if (criteria.OnlyActive && !urd.IsActive)
                                continue;
                            // Only the first row for a user supplies the user fields; later rows
                            // for that user add just their RoleDetails.
                            if (!userRoleDetails.ContainsKey(urd.UserId))
                            {
                                userRoleDetails.Add(urd.UserId, urd);
                            }
                            RoleDetails roleDetails = new RoleDetails(dr);

                            userRoleDetails[urd.UserId].Add(roleDetails);
                        }

                        // Dictionary order does not matter here, because the list is sorted after
                        // all items are added.
                        foreach (KeyValuePair<Guid, UserRoleDetails> uds in userRoleDetails)
                        {
                            uds.Value.SortRoles();
                            Add(uds.Value);
                        }
                        // The list is sorted by the LastNameAndFirst property, for example
                        // "Lee,Ann" before "Moe,Bo".
                        Sort("LastNameAndFirst");
                        IsReadOnly = true;
                    }
                    cn.Close();
                }
            }
        }


        #endregion
    }
}
