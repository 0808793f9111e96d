/*
 * Describes one patient listed for a bowel alert: id, first, last and nick name, room number, and
 * an hours value. The reader constructor fills the patient fields from a row, while the hours
 * value is passed in by the caller and is not read from the row. Unlike the other read-only
 * records here, each property has a public setter. The patient id is the identity, and all six
 * fields are registered for mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Security;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientsWithBowelAlertInfo : ReadOnlyBase<PatientsWithBowelAlertInfo>
    {
        private Guid _patientId;
        private string _fName;
        private string _lName;
        private string _nickName;
        private string _roomNumber;
        private int _hoursForAlert;
        
        public Guid PatientId
        {
            get { return _patientId; }
            set { _patientId = value; }
        }

        public string FName
        {
            get { return _fName; }
            set { _fName = value; }
        }

        public string LName
        {
            get { return _lName; }
            set { _lName = value; }
        }
        
        public string NickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }
        
        public string RoomNumber
        {
            get { return _roomNumber; }
            set { _roomNumber = value; }
        }
        public int HoursForAlert
        {
            get { return _hoursForAlert; }
            set { _hoursForAlert = value; }
        }

        private PatientsWithBowelAlertInfo()
        { }

        /// <summary>
        /// Reads the PatientGUID, FName, LName, NickName and RoomNumber columns, and stores
        /// hoursForAlert exactly as given.
        /// </summary>
        public PatientsWithBowelAlertInfo(SafeDataReader dr, int hoursForAlert)
        {
            _hoursForAlert = hoursForAlert;
            _patientId = dr.GetGuid("PatientGUID");
            _fName = dr.GetString("FName");
            _lName = dr.GetString("LName");
            _nickName = dr.GetString("NickName");
            _roomNumber = dr.GetString("RoomNumber");
        }
        
        /// <summary>
        /// The identity is the patient, so two records for the same patient share it.
        /// </summary>
        protected override object GetIdValue()
        {
            return _patientId;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_fName", ref _fName, getState);
            GetOrSet(info, "_lName", ref _lName, getState);
            GetOrSet(info, "_nickName", ref _nickName, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_hoursForAlert", ref _hoursForAlert, getState);
        }
    }
}
