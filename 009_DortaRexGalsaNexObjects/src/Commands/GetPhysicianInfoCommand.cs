/*
 * Looks up physicians through one of two stored procedures run by the data portal and returns
 * either a name list or full detail records. The three static entry points set different
 * combinations of fields. A physician id selects app_PhysicianInfoLookup; otherwise the facility
 * id selects app_PhysicianListLookup. _returnDetails decides whether rows become PhysicianInfo
 * objects or "Last, First" strings. Results come back in two dictionaries keyed by physician Guid,
 * which RegisterState carries along with the inputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Get physician names or details for a given facility,
    /// or the details of a single physician
    /// </summary>
    

    [Serializable()]
    [OfflineClass(ForceRemoteCall = true)]
    public class GetPhysicianInfoCommand : CommandBase
    {
        #region Fields

        /// <summary>
        /// Sent only when _physicianID is null; with a physician id it is ignored.
        /// </summary>
        private Guid _facilityID;
        private Guid? _physicianID;

        private bool _returnDetails;

        /// <summary>
        /// Filled only when _returnDetails is false; otherwise it stays null.
        /// </summary>
        private MobileDictionary<Guid, string> _returnedList;

        /// <summary>
        /// Filled only when _returnDetails is true. GetPhysicianInfo looks the requested physician
        /// up in it by Id.
        /// </summary>
        private MobileDictionary<Guid, PhysicianInfo> _returnedDetailList;

        #endregion

        #region Static Methods

        
        /// <summary>
        /// Asks for details by facility and copies the dictionary values into a new list. A null
        /// dictionary yields an empty list, so callers never get null.
        /// </summary>
        public static List<PhysicianInfo> GetPhysicians(Guid facilityId)
        {
            var cmd = new GetPhysicianInfoCommand
            {
                _facilityID = facilityId, 
                _returnDetails = true
            };

            var ret = new List<PhysicianInfo>();

            MobileDictionary<Guid, PhysicianInfo> list = DataPortal.Execute(cmd)._returnedDetailList;
            if (list != null)
            {
                ret.AddRange(list.Values.ToArray());
            }

            return ret;
        }

        /// <summary>
        /// Leaves _returnDetails false, so each Guid maps to "LastName, FirstName"; for example,
        /// Smith and Ann become "Smith, Ann".
        /// </summary>
        public static Dictionary<Guid, string> GetPhysicianNames(Guid facilityId, string nameFilter)
        {
            var cmd = new GetPhysicianInfoCommand() {_facilityID = facilityId};
            return DataPortal.Execute(cmd)._returnedList;
        }

        /// <summary>
        /// Setting _physicianID means the facility id is ignored. If the id is absent from the
        /// result, the method returns a blank PhysicianInfo with Guid.Empty and null strings rather
        /// than null.
        /// </summary>
        public static PhysicianInfo GetPhysicianInfo(Guid physicianID)
        {
            var cmd = new GetPhysicianInfoCommand() { _physicianID = physicianID, _returnDetails = true };
            GetPhysicianInfoCommand ret = DataPortal.Execute(cmd);
            if (ret._returnedDetailList != null && ret._returnedDetailList.ContainsKey(physicianID))
            {
                return ret._returnedDetailList[physicianID];
            }

            return new PhysicianInfo();
        }

        #endregion

        #region Database Access

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, nameof(_facilityID), ref _facilityID, getState);
            GetOrSet(info, nameof(_physicianID), ref _physicianID, getState);
            GetOrSet(info, nameof(_returnDetails), ref _returnDetails, getState);
            GetOrSet(info, nameof(_returnedList), ref _returnedList, getState);
            GetOrSet(info, nameof(_returnedDetailList), ref _returnedDetailList, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (var conn = DBMgr.GetDBConnection())
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    // The parameter choice and the CommandText below test the same condition, so
                    // they must stay in step: @PhysicianId goes with app_PhysicianInfoLookup and
                    // @FacilityId with app_PhysicianListLookup.
                    if (_physicianID.HasValue)
                    {
                        Database.BuildCommandParameters(cmd,
                            "@PhysicianId", _physicianID.Value);
                    }
                    else
                    {
                        Database.BuildCommandParameters(cmd,
                                "@FacilityId", _facilityID);
                    }


                    cmd.CommandText = _physicianID.HasValue ? "app_PhysicianInfoLookup" : "app_PhysicianListLookup";

                using (var safeReader = new SafeDataReader(cmd.ExecuteReader()))
                {
                    if (_returnDetails)
                    { 
                        _returnedDetailList = new MobileDictionary<Guid, PhysicianInfo>();
                                        

                        // IsClosed is checked before each Read so that a reader closed early ends
                        // the loop instead of being read.
                        while (!safeReader.IsClosed && safeReader.Read())
                        {
                            var info = new PhysicianInfo();
                            info.Id = safeReader.GetGuid("Id");
                            info.LastName = safeReader.GetString("LastName");
                            info.FirstName = safeReader.GetString("FirstName");
                            info.Email = safeReader.GetString("Email");
                            info.FaxNumber = safeReader.GetString("FaxNumber");
                            info.PhoneNumber = safeReader.GetString("PhoneNumber");
                            info.NPI = safeReader.GetString("NPI");
                            info.DeaNumber = safeReader.GetString("DEANumber");

                            info.Address1 = safeReader.GetString("Address1");
                            info.City = safeReader.GetString("City");
                            info.State = safeReader.GetString("State");
                            info.ZipCode = safeReader.GetString("ZipCode");

                            // Keyed by Id, which is the key GetPhysicianInfo uses to find the
                            // physician it asked for.
                            _returnedDetailList.Add(info.Id, info);
                        }
                    }
                    else
                    {
                        _returnedList = new MobileDictionary<Guid, string>();
                                           
                        // The name is built the same way as FullName, with a null part treated as
                        // empty by string concatenation.
                        while (!safeReader.IsClosed && safeReader.Read())
                            _returnedList.Add(safeReader.GetGuid("Id"), safeReader.GetString("LastName") + ", " + safeReader.GetString("FirstName"));
                    }
                }
            }
        }


        #endregion

        /// <summary>
        /// Detail record with public fields so that RegisterState can pass them by ref. The
        /// constructor sets nothing, so Id starts as Guid.Empty.
        /// </summary>
        [Serializable()]
        public class PhysicianInfo : MobileObject
        {

            public Guid Id;
            public string LastName;
            public string FirstName;
            public string Email;
            public string NPI;
            public string PhoneNumber;
            public string FaxNumber;
            public string DeaNumber;

            public string Address1;
            public string City;
            public string State;
            public string ZipCode;

            #region Construction
            public PhysicianInfo()
            {
            }
            #endregion

            #region 

            /// <summary>
            /// For example, LastName "Smith" with a null FirstName gives "Smith, ", because
            /// concatenation treats null as empty.
            /// </summary>
            public string FullName
            {
                get
                {
                    return LastName + ", " + FirstName;
                }
            }

            #endregion

            #region Overrides


            /// <summary>
            /// Makes the object display as "Last, First" wherever it is turned into text.
            /// </summary>
            public override string ToString()
            {
                return FullName;
            }

            #endregion

            #region Data Access

            /// <summary>
            /// Every public field is registered under its own name, so a new field must be added
            /// here to survive serialization.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, nameof(Id), ref Id, getState);
                GetOrSet(info, nameof(LastName), ref LastName, getState);
                GetOrSet(info, nameof(FirstName), ref FirstName, getState);
                GetOrSet(info, nameof(Email), ref Email, getState);
                GetOrSet(info, nameof(NPI), ref NPI, getState);
                GetOrSet(info, nameof(PhoneNumber), ref PhoneNumber, getState);
                GetOrSet(info, nameof(FaxNumber), ref FaxNumber, getState);
                GetOrSet(info, nameof(DeaNumber), ref DeaNumber, getState);
                GetOrSet(info, nameof(Address1), ref Address1, getState);
                GetOrSet(info, nameof(City), ref City, getState);
                GetOrSet(info, nameof(State), ref State, getState);
                GetOrSet(info, nameof(ZipCode), ref ZipCode, getState);
            }



            #endregion
        }
    }
}
