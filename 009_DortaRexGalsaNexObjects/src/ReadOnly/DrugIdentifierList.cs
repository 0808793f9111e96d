/*
 * Fetches drug identifiers with a single resource SQL query driven by three parameters:
 * CommonOnly, DispensableDrugId and Ndc. Each Get overload fills a Criteria differently and leaves
 * the rest at their defaults of 0, "" and true. DataPortal_Fetch sends all three values every
 * time. The class also has static helpers to normalize an NDC string and to compare two NDCs by
 * GPI, with the comparison delegated to GpiLookupCommand.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;


namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    [DortaRex.GalsaNex.Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class DrugIdentifierList : ValmenexHibernateROBusinessListBase<DrugIdentifierList, DrugIdentifier>
    {
        public DrugIdentifierList() : base() { }

        /// <summary>
        /// Only CommonOnly is set here; the drug id stays 0 and Ndc stays "".
        /// </summary>
        public static DrugIdentifierList Get(bool commonOnly = true)
        {
            return DataPortal.Fetch<DrugIdentifierList>(new Criteria() { CommonOnly = commonOnly });
        }

        public static DrugIdentifierList Get(int dispensableDrugId)
        {
            // CommonOnly is turned off explicitly, because the Criteria default is true.
            return DataPortal.Fetch<DrugIdentifierList>(new Criteria() { CommonOnly=false, DispensableDrugId = dispensableDrugId });
        }

        public static DrugIdentifierList Get(string ndc)
        {
            // For example, " 0002-3227 30 " is trimmed, has its dashes and spaces removed, and
            // becomes "0002322730".
            var normalizedNDC = ParseNationalDrugCode(ndc, "");

            if (normalizedNDC != "")
                return DataPortal.Fetch<DrugIdentifierList>(new Criteria() { CommonOnly = false, Ndc = normalizedNDC });

            // Input that does not normalize to digits returns null rather than an empty list, so
            // callers must check for null.
            return null;
        }

        public static bool IsSameGpi(string ndc1, string ndc2)
        {
            // Null or empty input gives false. Identical strings give true without a lookup, but
            // "12345-678" and "12345678" differ as text and still go to GpiLookupCommand.
            if (String.IsNullOrEmpty(ndc1) || String.IsNullOrEmpty(ndc2)) return false;
            else if (ndc1.Equals(ndc2)) return true;
            else
            {
                return GpiLookupCommand.IsSameGpi(ndc1, ndc2);
            }
        }

        /// <summary>
        /// Removes dashes and spaces from the input and returns the result if it is numeric,
        /// otherwise the default value.
        /// </summary>
        public static string ParseNationalDrugCode(object obj, string defaultValue = "")
        {
            // The input is taken as an object and converted with ToString, so any value whose text
            // form is numeric is accepted.
            if (obj != null && !String.IsNullOrEmpty(obj.ToString()))
            {
                long dummy;
                // Trim, then removal of dashes and spaces, leaves only the characters that
                // TryParse will check.
                var ndc = obj.ToString().Trim().Replace("-", "").Replace(" ", "");

                // The string is returned, not the parsed number, so leading zeros survive. Twenty
                // or more digits overflow Int64 and fall back to the default value.
                if (Int64.TryParse(ndc,out dummy))
                {
                    return ndc;
                }                    
            }
	        return defaultValue;
        }

		/// <summary>
		/// criteria is cast to this class's Criteria, so any other type passed in throws an
		/// InvalidCastException.
		/// </summary>
		protected override void DataPortal_Fetch(object criteria)
		{
            string sql = GalsaNex.Objects.Properties.Resources.SQLGetCommonDrugs;

            using (var _conn = DBMgr.GetDBConnection())
            {
                using (var _cmd = _conn.CreateCommand())
                {
                    _cmd.CommandType = System.Data.CommandType.Text;
                    _cmd.CommandText = sql;
                    // All three parameters are sent on every call; how 0 and "" are treated is
                    // decided by the SQL text.
                    Database.BuildCommandParameters(_cmd, "@CommonOnly", ((Criteria)criteria).CommonOnly);
                    Database.BuildCommandParameters(_cmd, "@DispensableDrugId", ((Criteria)criteria).DispensableDrugId);
                    Database.BuildCommandParameters(_cmd, "@Ndc", ((Criteria)criteria).Ndc);

                    using (SafeDataReader dr = new SafeDataReader(_cmd.ExecuteReader()))
                    {
                        // Read-only is lifted so Add can fill the list.
                        this.IsReadOnly = false;
                        while (dr.Read())
                        {
                            Add(new DrugIdentifier(dr));
                        }
                    }
                }
            }

		}

        /// <summary>
        /// Public fields with defaults; each Get overload sets only the fields it needs.
        /// </summary>
        [Serializable()]
        public class Criteria : MobileObject
        {
            public int DispensableDrugId = 0;
            public string Ndc = "";
            public bool CommonOnly = true;

            public Criteria() { }
            /// <summary>
            /// All three fields are registered so the criteria reaches the fetch intact.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, MemberInfoGetter.GetMemberName(() => DispensableDrugId), ref DispensableDrugId, getState);
                GetOrSet(info, MemberInfoGetter.GetMemberName(() => Ndc), ref Ndc, getState);
                GetOrSet(info, MemberInfoGetter.GetMemberName(() => CommonOnly), ref CommonOnly, getState);
            }
        }
    }





}
