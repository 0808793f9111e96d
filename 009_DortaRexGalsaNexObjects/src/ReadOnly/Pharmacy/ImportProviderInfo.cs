/*
 * Reads the import providers configured for a pharmacy with a SQL query stored in resources and
 * exposes them as read-only ImportProviderInfo items. ImportProviderList.Get sends a Criteria
 * carrying the pharmacy id through the data portal. DataPortal_Fetch then runs the query and
 * builds one item per row. GetForALC picks the providers for a center: that center's own rows if
 * any exist, otherwise the rows bound to no center.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Pharmacy 
{
    [Serializable]
    public class ImportProviderInfo : ReadOnlyBase<ImportProviderInfo> 
    {
        private Guid _gUID;
        public Guid GUID
        { 
            get {return _gUID;} 
            protected set { _gUID = value; } 
        }

        /// <summary>
        /// A null value means the provider belongs to no particular center, and GetForALC uses
        /// those rows as the fallback set.
        /// </summary>
        private Guid? _assistedLivingCenterGUID;
        public Guid? AssistedLivingCenterGUID
        { 
            get {return _assistedLivingCenterGUID;} 
            protected set { _assistedLivingCenterGUID = value; } 
        }



        private string _interfaceConfigXml;
        public string InterfaceConfigXml
        { 
            get {return _interfaceConfigXml;} 
            protected set { _interfaceConfigXml = value; } 
        }


       private string _providerName;
       public string ProviderName
       { 
            get {return _providerName;} 
            protected set { _providerName = value; } 
       }


       private int _supportedMethods;
       public int SupportedMethods
       { 
            get {return _supportedMethods;} 
            protected set { _supportedMethods = value; } 
       }


        private ImportProviderInfo () { }

        /// <summary>
        /// Builds an item from the reader's current row, so Read must already have advanced it.
        /// AssistedLivingCenterGUID, InterfaceConfigXML and SupportedMethods are checked for DBNull
        /// and keep null, null and 0 when empty. ProviderName and GUID are read without that check.
        /// </summary>
        public ImportProviderInfo (SafeDataReader dr)
        {
            if (!(dr["AssistedLivingCenterGUID"] is DBNull))
                AssistedLivingCenterGUID = dr.GetGuid("AssistedLivingCenterGUID");
            if (!(dr["InterfaceConfigXML"] is DBNull))
                InterfaceConfigXml = dr.GetString("InterfaceConfigXML");
            ProviderName = dr.GetString("ProviderName");
            GUID = dr.GetGuid("GUID");
            if (!(dr["SupportedMethods"] is DBNull))
                SupportedMethods = dr.GetInt32("SupportedMethods");
        }

        protected override object GetIdValue()
        {
            return GUID;
        }

        /// <summary>
        /// All five fields are registered by name, and these keys must stay unchanged for
        /// serialized state to round-trip.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet<Guid>(info, "_gUID", ref _gUID, getState);
            GetOrSet<Guid?>(info, "_assistedLivingCenterGUID", ref _assistedLivingCenterGUID, getState);
            GetOrSet<string>(info, "_interfaceConfigXml", ref _interfaceConfigXml, getState);
            GetOrSet<string>(info, "_providerName", ref _providerName, getState);
            GetOrSet<int>(info, "_supportedMethods", ref _supportedMethods, getState);
        }
    }


    [Serializable]
    public class ImportProviderList : ReadOnlyListBase<ImportProviderList, ImportProviderInfo>
	{
        private ImportProviderList() {}

        public static ImportProviderList Get(Guid pharmacyGuid)
        {
            return DataPortal.Fetch<ImportProviderList>(new Criteria(pharmacyGuid));
        }

        /// <summary>
        /// Returns a new array. For example, if A is bound to center X and B to no center,
        /// GetForALC(X) gives [A] and GetForALC(Y) gives [B]. Items with a null ProviderName are
        /// dropped in both branches.
        /// </summary>
        public ImportProviderInfo[] GetForALC(Guid alcGuid)
        {
            List<ImportProviderInfo> listToReturn = new List<ImportProviderInfo>();
            // Once a center has any row of its own, the shared rows are left out entirely rather
            // than merged in.
            if (CustomForALC(alcGuid))
            {
                foreach(var item in this)
                {
                    if (item.AssistedLivingCenterGUID == alcGuid && item.ProviderName != null)
                        listToReturn.Add(item);
                }
            }
            else
            {
                foreach (var item in this)
                {
                    if (item.AssistedLivingCenterGUID == null && item.ProviderName != null)
                        listToReturn.Add(item);
                }
            }

            return listToReturn.ToArray();
        }

        /// <summary>
        /// Returns true as soon as any item is bound to alcGuid, even one whose ProviderName is
        /// null.
        /// </summary>
        public bool CustomForALC(Guid alcGuid)
        {
            foreach (var item in this)
            {
                if (item.AssistedLivingCenterGUID == alcGuid)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs with the Criteria sent by Get and appends each row read to Items in query order.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            Criteria c = (Criteria)criteria;

            using (var connection = DBMgr.GetDBConnection(true))
            {
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = Properties.Resources.SQLGetImportProviderList;
                    cmd.CommandType = CommandType.Text;

                    // The pharmacy id is the query's only parameter and is bound as @PharmacyGUID.
                    Database.BuildCommandParameters(cmd,
                        "@PharmacyGUID", c.PharmacyGuid);

                    using (var rd = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        while (rd.Read())
                        {
                            Items.Add(new ImportProviderInfo(rd));
                        }
                    }

                    connection.Close();
                }
            }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        /// <summary>
        /// Carries the pharmacy id through the data portal. RegisterState moves it in or out of the
        /// serialization info under the key _pharmacyGuid.
        /// </summary>
        [Serializable]
        internal class Criteria : MobileObject
        {
            Guid _pharmacyGuid;

            private Criteria() { }

            public Criteria(Guid pharmGuid)
            { _pharmacyGuid = pharmGuid; }

            public Guid PharmacyGuid
            { get { return _pharmacyGuid; } }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet<Guid>(info, "_pharmacyGuid", ref _pharmacyGuid, getState);
            }
        }
	}
}
