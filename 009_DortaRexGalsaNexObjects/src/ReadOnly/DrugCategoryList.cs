/*
 * Loads every drug category by running the stored procedure app_DrugCategoryList and making one
 * DrugCategoryInfo per row. Get then sorts the result by SortOrder before returning it. The
 * OfflineClass attribute is set with ForceRemoteCall.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using NHibernate.Linq;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using System.Data;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Represents a list of existing DrugCategoryInfo objects.
    /// </summary>
    [Serializable]
    [DortaRex.GalsaNex.Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class DrugCategoryList : ValmenexHibernateROBusinessListBase<DrugCategoryList, DrugCategoryInfo>
    {
        /// <summary>
        /// Retrieves a list of all existing categories.
        /// </summary>
        public static DrugCategoryList Get()
        {
            // DataPortal.Fetch runs DataPortal_Fetch, which has no criteria, so every row the
            // procedure returns is loaded.
            var list = DataPortal.Fetch<DrugCategoryList>();
            // The list is sorted by the SortOrder property after the fetch, so the procedure's own
            // row order is not relied upon.
            list.Sort("SortOrder");
            return list;
        }
        
        protected void DataPortal_Fetch()
        {
            // Read-only is lifted so Add can fill the list; it is restored at the end of the
            // fetch.
            IsReadOnly = false;

            using (var dbConnection = DBMgr.GetDBConnection())
            {

                // call stored procedure to retrieve drug categories
                using (var commandObject = dbConnection.CreateCommand())
                {
                    // The stored procedure is called with no parameters.
                    commandObject.CommandType = CommandType.StoredProcedure;
                    commandObject.CommandText = "app_DrugCategoryList";

                    using (var dr = new SafeDataReader(commandObject.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            // ParentCategoryId is read as a nullable int; a NULL column
                            // (top-level category) comes through as null.
                            this.Add(new DrugCategoryInfo(dr.GetInt32("CategoryId"),
                                                          dr.GetString("CategoryName"),
                                                          dr.GetInt32("SortOrder"),
                                                          dr.IsDBNull(dr.GetOrdinal("ParentCategoryId")) ? (int?)null : dr.GetInt32("ParentCategoryId"),
                                                          dr.GetString("AbbreviatedCategoryName")));
                        }
                    }
                }

            }
            // The list is locked again once every row has been added.
            IsReadOnly = true;
        }
    }
}
