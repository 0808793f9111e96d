/*
 * Loads read-only lists of medication treatments by running one base SQL text with a filter
 * appended. Each public factory turns its arguments into an ExtraFilter expression inside a
 * ListCriteria, or inside a MedTreatmentListCriteria for the organization-wide queries, and passes
 * it to DataPortal.Fetch, which ends in DataPortal_Fetch. There the filter is compiled once into a
 * WHERE fragment plus a parameter list. The optional follow-up queries reuse the same pair to fill
 * expected package counts and last reorder data into rows already loaded. Those follow-ups run
 * only when the criteria is a MedTreatmentListCriteria with the matching flag set and at least one
 * row came back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

#pragma warning disable SYSLIB0050

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Read-only list of medication treatment rows. Every factory builds a filter that DataPortal_Fetch
    /// appends to the base treatment query, so each filter has to compile to a valid WHERE clause
    /// for that query.
    /// </summary>
    [Serializable]
    public class MedTreatmentList : ValmenexHibernateROBusinessListBase<MedTreatmentList, MedTreatmentInfo>
    {
        #region Root factory methods

        /// <summary>
        /// Private so that lists come from the factories below or from the data portal;
        /// GetByMedCheckGUID also uses it to return an empty list without running a query.
        /// </summary>
        private MedTreatmentList()
        {
            /* require use of factory methods */
        }

        internal static MedTreatmentList Get(Guid patientGuid)
        {
            // This patient overload adds no PRN or end-date condition, so PRN and ended treatments
            // are included.
            return DataPortal.Fetch<MedTreatmentList>(new ListCriteria(typeof(MedTreatmentList))
                {Filter = ExtraFilter.Equals("tblTreatment.PatientGuid", patientGuid)});
        }

        public static MedTreatmentList GetExcludeDCdTreatments(Guid patientGuid, int daysCount)
        {
            // Keeps a treatment when its end date, with EndDateOverride taking precedence over
            // EndDate, is on or after now shifted by daysCount days. Rows where both columns are
            // NULL fail the comparison and drop out. For example, daysCount -7 also keeps
            // treatments that ended in the past week, while a positive value drops those ending in
            // the coming days. The {0} and {1} slots in the template take the two following
            // arguments in order.
            return DataPortal.Fetch<MedTreatmentList>(new ListCriteria(typeof(MedTreatmentList))
            {
                Filter = ExtraFilter.And(
                    ExtraFilter.Equals("tblTreatment.PatientGuid", patientGuid),
                    ExtraFilter.GreaterThanOrEqual("COALESCE(tblTreatment.EndDateOverride, tblTreatment.EndDate)",
                        ParameterizableValue.Create("DATEADD(day, {0}, {1})", daysCount, DateTime.Now))
                    ),
                Sorting = ExtraFilter.SortBy(Columns.ClientLastName, SortOrder.Ascending)
            });
        }

        public static MedTreatmentList GetActive(Guid patientGuid)
        {
            // With zero days the cutoff is the current moment, so only treatments that have not
            // yet ended remain.
            return GetExcludeDCdTreatments(patientGuid, 0);
        }

        public static MedTreatmentList Get(bool includePrn)
        {
            // A null filter means DataPortal_Fetch appends nothing, so includePrn true returns
            // every row the base query yields.
            return DataPortal.Fetch<MedTreatmentList>(new ListCriteria(typeof(MedTreatmentList))
                {
                    Filter = includePrn
                                ? null
                                : MedTreatmentListCriteria.IncludePrnFilter
                });
        }

        public static MedTreatmentList GetForALC(int organizationId, bool isActive,
            bool includePrn, bool getExpectedPkgCount)
        {
            // The criteria built here is a MedTreatmentListCriteria rather than a plain
            // ListCriteria, which is what lets DataPortal_Fetch run the package-count query when
            // getExpectedPkgCount is true.
            return DataPortal.Fetch<MedTreatmentList>(
                MedTreatmentListCriteria.CreateCriteriaForAlc(organizationId, isActive,
                    includePrn, getExpectedPkgCount));
        }

        public static MedTreatmentList GetForALCWithFilterByCart(int organizationId, bool isActive,
            bool includePrn, bool getExpectedPkgCount, Guid? cartGuid, bool getRequestQuantity)
        {
            return DataPortal.Fetch<MedTreatmentList>(
                MedTreatmentListCriteria.CreateCriteriaForAlc(organizationId, isActive,
                    includePrn, getExpectedPkgCount, cartGuid, getRequestQuantity));
        }

        public static MedTreatmentList GetForALCWithSupplierFilter(int organizationId, bool isActive, Guid supplierGuid,
            bool includePrn, bool getExpectedPkgCount, bool getRequestQuantity)
        {
            // Null is passed for the cart, so no cart condition is added; the named supplierGuid
            // argument selects the seven-parameter overload.
            return DataPortal.Fetch<MedTreatmentList>(
                MedTreatmentListCriteria.CreateCriteriaForAlc(organizationId, isActive,
                    includePrn, getExpectedPkgCount, null, getRequestQuantity, supplierGuid: supplierGuid));
        }

        public static MedTreatmentList GetByCode(string code, int alcId)
        {
            // The organization must match, and the code may equal any one of the four barcode or
            // pharmacy code columns; several treatments can match one code, so the result can hold
            // more than one row.
            return DataPortal.Fetch<MedTreatmentList>(new ListCriteria(typeof (MedTreatmentList))
                {
                    Filter = ExtraFilter.And(ExtraFilter.Equals("AssistedLivingCenterId", alcId),
                        ExtraFilter.Or(ExtraFilter.Equals("BarCode", code), ExtraFilter.Equals("AltBarcode", code),
                            ExtraFilter.Equals("PharmacyRXCode", code), ExtraFilter.Equals("AltPharmacyRXCode", code)))
                });
        }

        public static MedTreatmentList Get(Guid patientGuid, bool includePrn)
        {
            // When includePrn is false, the shared IncludePrnFilter is ANDed with the patient
            // condition, the same restriction the organization-wide criteria use.
            return DataPortal.Fetch<MedTreatmentList>(new ListCriteria(typeof(MedTreatmentList))
            {
                Filter = includePrn
                            ? ExtraFilter.Equals("tblTreatment.PatientGuid", patientGuid)
                            : ExtraFilter.And(
                                MedTreatmentListCriteria.IncludePrnFilter,
                                ExtraFilter.Equals("tblTreatment.PatientGuid", patientGuid))

            });
        }

        public static MedTreatmentList GetExcept(IEnumerable<Guid> exceptTretmantGuids, bool includePrn)
        {
            // The except sequence is turned into a List for each NotIn call. The non-PRN branch
            // tests only prn = 'N' and does not use the split-type conditions of IncludePrnFilter.
            return DataPortal.Fetch<MedTreatmentList>(new ListCriteria(typeof(MedTreatmentList))
            {
                Filter = includePrn
                            ? ExtraFilter.NotIn("GUID", exceptTretmantGuids.ToList())
                            : ExtraFilter.And(
                                ExtraFilter.Equals("tblTreatment.prn", "N"),
                                ExtraFilter.NotIn("GUID", exceptTretmantGuids.ToList())
                                )
            });
        }

        public static MedTreatmentList GetBySupplier(Guid supplierGuid)
        {
            return DataPortal.Fetch<MedTreatmentList>(new ListCriteria(typeof (MedTreatmentList))
                {
                    Filter = ExtraFilter.Equals("tblTreatment.OrderSupplierGuid", supplierGuid)
                });
        }

        public static MedTreatmentList GetByMedCheckGUID(List<Guid> medCheckGuids)
        {
            // Returns early because an IN list with no items is not valid SQL; a null list is
            // handled the same way as an empty one.
            if (medCheckGuids == null || medCheckGuids.Count == 0)
            {
                return new MedTreatmentList();
            }

            // Builds one indexed slot per id, because doubled braces in the format string are
            // literal: three ids give "{0}, {1}, {2}". Each GUID is then passed to
            // ParameterizableValue.Create as a separate argument in the same order.
            var placeholders = new List<string>();
            for (var i = 0; i < medCheckGuids.Count; i++)
            {
                placeholders.Add(string.Format("{{{0}}}", i));
            }
            var treatmentQuery =
                "SELECT TreatmentGuid FROM tblMedCheckEntry WHERE MedCheckGuid IN (" +
                string.Join(", ", placeholders) + ")";

            // Selects treatments whose Guid appears in the subquery over tblMedCheckEntry; IN does
            // not repeat a treatment that matches several of the given checks.
            return DataPortal.Fetch<MedTreatmentList>(new ListCriteria(typeof (MedTreatmentList))
                {
                    Filter = ExtraFilter.In(
                        "tblTreatment.Guid",
                        ParameterizableValue.Create(treatmentQuery, medCheckGuids.Select(g => (object) g).ToArray()))
                });
        }

        public static MedTreatmentInfo GetByID(Guid treatmentGuid)
        {
            var list = DataPortal.Fetch<MedTreatmentList>(new ListCriteria(typeof (MedTreatmentList))
                {Filter = ExtraFilter.Equals("tblTreatment.Guid", treatmentGuid)});
            // Zero rows and more than one row both give null, so a caller cannot tell a missing
            // treatment from an ambiguous one.
            if (list.Count != 1)
            {
                return null;
            }
            return list[0].Clone();
        }

        #endregion

        #region Data access

        /// <summary>
        ///   Loads a MedTreatmentList collection from the database.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            // Every factory passes a ListCriteria or its subclass, so this cast holds; the
            // subclass is detected separately further down.
            var listCriteria = (ListCriteria) criteria;
            // CompileToMsSqlQuery fills this list with the values the WHERE text refers to. The
            // same list is later bound to each follow-up command, so its placeholders receive the
            // same values.
            IList<IFilterParameter> filterParameters = new List<IFilterParameter>();

            string whereStatement = listCriteria.Filter != null
                                        ? listCriteria.Filter.CompileToMsSqlQuery(filterParameters)
                                        : null;
            // Turned off so that adding rows one at a time does not raise a change event per row;
            // it is switched back on at the end.
            RaiseListChangedEvents = false;
            using (var cn = DBMgr.GetDBConnection())
            {
                using (var cmd = cn.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = Resources.SQLGetMedTreatmentList;
                    // The compiled fragment is appended directly to the resource text; with no
                    // filter the null value appends nothing.
                    cmd.CommandText += whereStatement;
                    Database.BuildCommandParameters(cmd, filterParameters, false);

                    using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // The list is writable only during the read loop, then locked again so
                        // consumers see a read-only collection.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            var item = new MedTreatmentInfo(dr);
                            Add(item);
                        }

                        IsReadOnly = true;
                    }
                }

                // The as-cast yields null for a plain ListCriteria, so only the organization-wide
                // factories can trigger the extra queries, and they are skipped when no rows were
                // loaded.
                var rocriteria = criteria as MedTreatmentListCriteria;
                if (Count > 0 && rocriteria != null)
                {
                    if (rocriteria.GetExpectedPkgCount)
                    {
                        // Both follow-ups run on the still-open connection and update items
                        // already in the list, so they must come after the main read.
                        FetchHOACounts(cn, whereStatement, filterParameters);
                    }
                    if (rocriteria.GetRequestQuantity)
                    {
                        FetchRequestQty(cn, whereStatement, filterParameters);
                    }
                }
                cn.Close();
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Fills ExpectedPackageCount from the count query, whose %WHERE% placeholder receives the
        /// same compiled filter as the main query.
        /// </summary>
        private void FetchHOACounts(IDbConnection cn, string whereStatement, IList<IFilterParameter> parameters)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = Resources.SQLGetMedTreatmentHOACount;
                cmd.CommandText = cmd.CommandText.Replace("%WHERE%", whereStatement);
                Database.BuildCommandParameters(cmd, parameters, false);

                var dict = new Dictionary<Guid, int>();
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        var treatGUID = dr.GetGuid("GUID");
                        var count = dr.GetInt32("num_items");
                        // A row tied to a split record stores -1 instead of its count. For rows
                        // (A, 3, no split), (A, 5, no split) and (B, 2, split), the map ends as
                        // A=3 and B=-1, because only the first row seen for each GUID is kept.
                        if (dr.GetValue("SplitGUID") != null)
                        {
                            count = -1; //this is a split med, marking it as such
                        }
                        if (!dict.ContainsKey(treatGUID))
                        {
                            dict.Add(treatGUID, count);
                        }
                    }
                }

                // Items with no entry in the map keep their current ExpectedPackageCount.
                foreach (var item in this)
                {
                    if (dict.ContainsKey(item.GUID))
                    {
                        item.ExpectedPackageCount = dict[item.GUID];
                    }
                }
            }
        }

        /// <summary>
        /// Fills last-order date and reorder quantity from the reorder query, which is filtered
        /// like the main list through %WHERE%.
        /// </summary>
        private void FetchRequestQty(IDbConnection cn, string whereStatement, IList<IFilterParameter> parameters)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = Resources.SQLGetMedTreatmentReorderQty;
                cmd.CommandText = cmd.CommandText.Replace("%WHERE%", whereStatement);
                Database.BuildCommandParameters(cmd, parameters, false);

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        var treatGUID = dr.GetGuid("GUID");
                        var enteredDate = dr.GetDateTime("EnteredDateTime");
                        var value = dr.GetDecimal("ReorderQty");

                        // Searches the list linearly for each row; rows whose GUID is not in the
                        // list are ignored.
                        var item = Items.FirstOrDefault(x => x.GUID == treatGUID);
                        if (item != null)
                        {
                            // Data is applied only while the item's LastOrderedDate is null; items
                            // that already have a date are left unchanged.
                            if (item.LastOrderedDate == null)
                            {
                                item.SetLastOrderedData(enteredDate, value);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Helper classes

        /// <summary>
        /// Criteria for the organization-wide queries. It carries the filter plus two flags that
        /// tell DataPortal_Fetch whether to run the package-count and reorder-quantity follow-ups.
        /// </summary>
        [Serializable]
        internal class MedTreatmentListCriteria : ListCriteria
        {
            private MedTreatmentListCriteria()
                : base(typeof(MedTreatmentList))
            {
            }

            public bool GetExpectedPkgCount { get { return _getExpectedPkgCount; } }

            public bool GetRequestQuantity { get { return _getRequestQuantity; } }

            /// <summary>
            /// Keeps rows whose prn is 'N' and whose SplitType does not start with 'S', where a
            /// NULL SplitType counts as empty and passes. It also keeps any row whose SplitType is
            /// 'S' followed by a digit from 1 to 9. For example, prn 'Y' survives only with a
            /// SplitType such as 'S2', while prn 'N' with SplitType 'S' or 'SX' is dropped. A new
            /// expression is built on each access.
            /// </summary>
            public static IFilterExpression IncludePrnFilter
            {
                get
                {
                    return ExtraFilter.Or(
                        ExtraFilter.And(ExtraFilter.Equals("tblTreatment.prn", "N"),
                            ExtraFilter.NotLike("COALESCE(tblTreatment.SplitType, '')", "S%")),
                        ExtraFilter.Like("tblTreatment.SplitType", "S[1-9]%")
                    );
                }
            }

            public static MedTreatmentList.MedTreatmentListCriteria CreateCriteriaForAlc(int organizationId,
                bool isActiveOnly, bool includePrn, bool getExpectedPkgCount)
            {
                // Every organization-wide query starts from two conditions: the organization id,
                // and an end date (override first) strictly after now.
                var filterComponents = new List<IFilterExpression>
                {
                    ExtraFilter.Equals("AssistedLivingCenterId", organizationId),
                    ExtraFilter.GreaterThan("COALESCE(tblTreatment.EndDateOverride, tblTreatment.EndDate)", DateTime.Now)
                };

                // When isActiveOnly is false nothing is added, so rows with any IsActive value are
                // returned.
                if (isActiveOnly)
                {
                    filterComponents.Add(ExtraFilter.Equals("IsActive", "Y"));
                }
                if (!includePrn)
                {
                    filterComponents.Add(IncludePrnFilter);
                }

                // All collected parts are joined with AND, so each optional condition narrows the
                // result further.
                var filter = ExtraFilter.And(filterComponents);

                // _getRequestQuantity stays false here; only the longer overloads set it.
                return new MedTreatmentListCriteria
                {
                    Filter = filter,
                    _getExpectedPkgCount = getExpectedPkgCount
                };
            }

            public static MedTreatmentList.MedTreatmentListCriteria CreateCriteriaForAlc(int organizationId,
                bool isActiveOnly, bool includePrn, bool getExpectedPkgCount, Guid? cartGuid, bool getRequestQuantity)
            {
                // Each overload builds on the shorter one and ANDs one more condition, so the
                // seven-argument form keeps every restriction of the four-argument form.
                var criteria = CreateCriteriaForAlc(organizationId, isActiveOnly, includePrn, getExpectedPkgCount);

                // A null cart adds no cart condition; it does not mean "rows without a cart".
                if (cartGuid != null)
                {
                    criteria.Filter = ExtraFilter.And(criteria.Filter,
                        ExtraFilter.Equals("tblPatient.CartGuid", cartGuid.Value));
                }

                criteria._getRequestQuantity = getRequestQuantity;
                return criteria;
            }

            public static MedTreatmentList.MedTreatmentListCriteria CreateCriteriaForAlc(int organizationId,
                bool isActiveOnly, bool includePrn, bool getExpectedPkgCount, Guid? cartGuid,
                bool getRequestQuantity, Guid? supplierGuid)
            {
                var criteria = CreateCriteriaForAlc(organizationId, isActiveOnly, includePrn, getExpectedPkgCount,
                    cartGuid, getRequestQuantity);

                // A null supplier likewise leaves suppliers unrestricted.
                if (supplierGuid != null)
                {
                    criteria.Filter = ExtraFilter.And(criteria.Filter,
                        ExtraFilter.Equals("tblMedicationSupplier.Supplier", supplierGuid.Value));
                }

                return criteria;
            }

            /// <summary>
            /// The same method writes or reads state depending on getState. The two flags are
            /// registered so that a criteria restored from serialized state keeps them; otherwise
            /// they would fall back to false and the follow-up queries would not run.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_getExpectedPkgCount", ref _getExpectedPkgCount, getState);
                GetOrSet(info, "_getRequestQuantity", ref _getRequestQuantity, getState);
            }

            private bool _getExpectedPkgCount, _getRequestQuantity;
        }

        #endregion
    }
}
