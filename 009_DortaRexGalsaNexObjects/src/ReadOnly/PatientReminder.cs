/*
 * Holds one patient's entry in a reminder view: name, room, picture, the patient's treatment
 * reminders, a bowel-alert period and a stock-check day count. Three internal constructors take
 * the patient details from a treatment reminder, a bowel-alert record or a stock-check record.
 * PatientReminders picks one constructor per patient, then adds the treatment reminders through
 * AddReminder. HaveBowelAlert and IsStockCheckRequired are true only when their counts are
 * positive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    public class PatientReminder:BusinessBase<PatientReminder>
    {
        #region Fields

        private Guid _patientGUID;
        private String _patientFirstName;
        private String _patientLastName;
        private String _patientNickName;
        private String _patientRoom;
        private Image _patientImage;
        /// <summary>
        /// Starts empty in every constructor; only AddReminder fills it.
        /// </summary>
        private List<TreatmentReminder> _reminders = new List<TreatmentReminder>();
        private int _bowelAlertPeriod;
        private int _stockCheckDaysCount;
        #endregion

        #region ctor
        
        /// <summary>
        /// The reminder passed in only supplies the patient details and is not stored; callers add
        /// it, and any others, with AddReminder. A bowelAlertPeriod of zero, or a stock-check count
        /// of zero or less, leaves the matching flag false.
        /// </summary>
        internal PatientReminder(TreatmentReminder reminder, Image patientImage, int bowelAlertPeriod, int stockCheckDaysCount)
        {
            _patientGUID = reminder.PatientGUID;
            _patientImage = patientImage;
            _patientLastName = reminder.PatientLastName;
            _patientNickName = reminder.PatientNickName;
            _patientRoom = reminder.PatientRoom;
            _patientFirstName = reminder.PatientFirstName;
            _bowelAlertPeriod = bowelAlertPeriod;
            _stockCheckDaysCount = stockCheckDaysCount;
        }

        /// <summary>
        /// Used for patients that have a bowel alert but no treatment reminders; stock-check days
        /// is 0 unless given, so IsStockCheckRequired is false for a patient without a stock check.
        /// </summary>
        internal PatientReminder(PatientsWithBowelAlertInfo bowelAlertInfo, Image patientImage, int stockCheckDaysCount = 0)
        {
            _patientGUID = bowelAlertInfo.PatientId;
            _patientImage = patientImage;
            _patientLastName = bowelAlertInfo.LName;
            _patientFirstName = bowelAlertInfo.FName;
            _patientNickName = bowelAlertInfo.NickName;
            _patientRoom = bowelAlertInfo.RoomNumber;
            _bowelAlertPeriod = bowelAlertInfo.HoursForAlert;
            _stockCheckDaysCount = stockCheckDaysCount;
        }

        /// <summary>
        /// For stock-check-only patients. The bowel-alert period stays 0, so HaveBowelAlert is
        /// false. A null stockCheckInfo throws before any field is set.
        /// </summary>
        internal PatientReminder(PatientRequiredStockCheckInfo stockCheckInfo, Image patientImage)
        {
            if (stockCheckInfo == null) throw new ArgumentNullException("stockCheckInfo");

            _patientGUID = stockCheckInfo.PatientId;
            _patientImage = patientImage;
            _patientLastName = stockCheckInfo.PatientLastName;
            _patientFirstName = stockCheckInfo.PatientFirstName;
            _patientNickName = stockCheckInfo.PatientNickName;
            _patientRoom = stockCheckInfo.PatientRoomNumber;
            _stockCheckDaysCount = stockCheckInfo.DaysCount;
        }

        #endregion

        #region Derived properties
        public String PatientFirstName
        {
            get { return _patientFirstName; }
        }

        public String PatientLastName
        {
            get { return _patientLastName; }
        }

        public String PatientNickName
        {
            get { return _patientNickName; }
        }

        public String PatientRoom
        {
            get { return _patientRoom; }
        }

        public Image PatientImage
        {
            get { return _patientImage; }
        }

        public Guid PatientGuid
        {
            get { return _patientGUID; }
        }

        /// <summary>
        /// Returns the internal list itself, so changes a caller makes to it show up in this
        /// object.
        /// </summary>
        public List<TreatmentReminder> Reminders
        {
            get
            {
                return _reminders;
            }
        }
        #endregion

        #region Internal methods
        internal void AddReminder(TreatmentReminder reminder)
        {
            _reminders.Add(reminder);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Identity is the patient guid, so two objects for the same patient share one id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _patientGUID;
        }

        #endregion

        /// <summary>
        /// True only for a positive period; 0 means no alert.
        /// </summary>
        public bool HaveBowelAlert
        {
            get { return _bowelAlertPeriod > 0; }
            private set { }
        }

        public int BowelAlertPeriod
        {
            get { return _bowelAlertPeriod; }
            private set {  }
        }

        /// <summary>
        /// Only positive counts count. PatientReminders passes -1 for a patient who has treatment
        /// reminders but no stock check, and that reads as false here.
        /// </summary>
        public bool IsStockCheckRequired
        {
            get { return _stockCheckDaysCount > 0; }
        }

        public int StockCheckDaysCount
        {
            get { return _stockCheckDaysCount; }
        }
    }
}
