/*
 * Loads the pharmacy dashboard's expiring-orders view as a list of OrderExpiringSoonInfo items,
 * filtered by pharmacy id, alcGuid and a date range. Get wraps the four filters in a
 * PharmacyCriteria and hands it to DataPortal.Fetch. DataPortal_Fetch casts the criteria back,
 * fills the SQL placeholder, binds the parameters and adds one item for each row it reads.
 */
using System;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    [Serializable]
    public class OrdersExpiringSoonList : 
		MultiServerList<OrdersExpiringSoonList, OrderExpiringSoonInfo>
    {
		#region Factory Methods

		/// <summary>
		/// Gets a list of all available OrdersExpiringSoonList
		/// </summary>
		public static OrdersExpiringSoonList Get(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate)
		{
            // The criteria reaches DataPortal_Fetch as a plain object, so it must stay a
            // PharmacyCriteria for the cast there to succeed.
            return DataPortal.Fetch<OrdersExpiringSoonList>(new PharmacyCriteria(pharmacyId, alcGuid, startDate, endDate));
		}

		#endregion


		#region Server-side Code

		// Called when retrieving an instance of the OrdersExpiringSoonList type
		protected override void DataPortal_Fetch(Object criteria)
        {
            try
            {
                // List-change notifications are off while rows are added. The finally block turns
                // them back on even if the query or a row constructor throws.
                this.RaiseListChangedEvents = false;

                using (IDbConnection dbConnection = DBMgr.GetDBConnection())
                {
                    using (IDbCommand dbCommand = dbConnection.CreateCommand())
                    {
                        PharmacyCriteria pc = (PharmacyCriteria)criteria;

                        dbCommand.CommandType = CommandType.Text;
                        // The resource SQL must contain the literal %whereClause% token. It is
                        // replaced with the clause from TreatmentReview.GetNeedReviewClause before
                        // the command runs.
                        dbCommand.CommandText = Resources.SQLGetPharmacyOrdersExpiringSoonList.Replace("%whereClause%", TreatmentReview.GetNeedReviewClause());

                        // A pharmacy id of 0 and an empty alcGuid are sent as database NULL
                        // instead of their values. Both dates are always bound as given.
                        Database.BuildCommandParameters(dbCommand,
                            "@PharmacyId", pc.PharmacyId != 0 ? pc.PharmacyId : (object)DBNull.Value,
                            "@AssistedLivingCenterGuid", pc.AlcGuid != Guid.Empty ? pc.AlcGuid : (object)DBNull.Value,
                            "@StartDate", pc.StartDate,
                            "@EndDate", pc.EndDate);

                        using (var dataReader = new SafeDataReader(dbCommand.ExecuteReader()))
                        {
                            // The list is opened for Add only while the rows are read, then made
                            // read-only again.
                            IsReadOnly = false;
                            while (dataReader.Read())
                            {
                                OrderExpiringSoonInfo info = new OrderExpiringSoonInfo(dataReader);
                                this.Add(info);
                            }
                            IsReadOnly = true;
                        }
                    }

                    dbConnection.Close();
                }
            }
            finally
            {
                this.RaiseListChangedEvents = true;
            }
        }
        #endregion

    }
}
