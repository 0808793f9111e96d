using DortaRex.GalsaNex.Core.Serialization.Mobile;
#if Scanner || ValmenexA_Scanner
namespace DortaRex.GalsaNex.Objects.Scanner.ReadOnly
#else
namespace DortaRex.GalsaNex.Objects.ReadOnly
#endif
{
    using System;
    using System.Data;
    using DortaRex.GalsaNex.Core;
    using Core.Data;
    using Core.Offline;
    using Core.NHibernate;
    using Utils;

    /// <summary>
    /// Hibernate read only list of BNF drug identifiers
    /// </summary>
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class BnfDrugIdentifierList : ValmenexHibernateROBusinessListBase<BnfDrugIdentifierList, BnfDrugIdentifier>
    {
        #region Factory methods

        /// <summary>
        /// The method to obtain an instance of class
        /// </summary>
        /// <returns>An instance of the class</returns>
        public static BnfDrugIdentifierList Get(string vmpId, string amppId, string title)
        {
            return DataPortal.Fetch<BnfDrugIdentifierList>(new Criteria(vmpId, amppId, title));
        }

        public static BnfDrugIdentifierList Get()
        {
            return DataPortal.Fetch<BnfDrugIdentifierList>(new Criteria(false));
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor that is defined private to prevent use of default constructor 
        /// </summary>
        private BnfDrugIdentifierList()
        {
        }
        #endregion

        #region Data access

        #region Get

        [Serializable]
        internal class Criteria : MobileObject
        {
            private string _vmpId;
            private string _amppId;
            private string _title;
            private bool _includeFormStrength = true;

            private Criteria() { }
            public Criteria(bool includeFormStrength)
            {
                this._includeFormStrength = includeFormStrength;
            }
            public Criteria(string vmpId, string amppId, string title)
            {
                this._vmpId = vmpId;
                this._amppId = amppId;
                this._title = title;
            }

            public string VmpId { get { return _vmpId; } }
            public string AmppId { get { return _amppId; } }
            public string Title { get { return _title; } }
            public bool IncludeFormStrength { get { return _includeFormStrength; } }

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, nameof(_vmpId), ref _vmpId, getState);
                GetOrSet(info, nameof(_amppId), ref _amppId, getState);
                GetOrSet(info, nameof(_title), ref _title, getState);
                GetOrSet(info, nameof(_includeFormStrength), ref _includeFormStrength, getState);
            }
        }

        /// <summary>
        /// The method to execute the datasource command to 
        /// fill the instance of the class
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            Criteria crit = criteria as Criteria;

            if (crit == null)
                return;

            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "app_BnfFindDrug";

                    Database.BuildCommandParameters(cm, "@VmpId", crit.VmpId);
                    Database.BuildCommandParameters(cm, "@AmppId", crit.AmppId);
                    Database.BuildCommandParameters(cm, "@Title", crit.Title);

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        this.IsReadOnly = false;
                        try
                        {
                            while (dr.Read())
                            {
                                this.Add(new BnfDrugIdentifier(dr));
                            }
                        }
                        finally
                        {
                            this.IsReadOnly = true;
                        }
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
