/*
 * Holds one adverse effect of a drug as a serializable record. Its values are filled through
 * internal setters and read through public getters. RegisterState passes each backing field,
 * including the list of co-existing conditions, through GetOrSet under its own field name, so the
 * record can be saved and restored across DataPortal calls. SeverityLevel holds two parts split at
 * its first comma, and SeverityLevelName and SeverityLevelDescription cut it apart on each read.
 */
using System;
using System.Data.SqlClient;
using DortaRex.GalsaNex.Objects.Business;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Utils;


namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// An adverse effect of a drug.
    /// </summary>
    [Serializable()]
    [OfflineClass(CanUpdate=true, IncrementCount=false, PreferSaveLocal=true)]
    public class AdverseEffect : MobileObject
    {
        #region " Properties and Methods "

        private string _securityLevel;
        /// <summary>
        /// Expected to hold a name and a description joined by a comma, such as "Severe,May be
        /// fatal"; the two derived severity properties read it in that form.
        /// </summary>
        private string _severityLevel;
        private string _adverseEffectCode;
        private string _adverseEffectTypeCode;
        private bool _hasCoExistingRestrictions;
        private MobileList<string> _coExistsRestrictions;
        private string _medicalConditionName;
        private string _onset;
        private string _incidenceLevel;
        private string _documentationLevel;
        private string _gendersEffected;
        private string _durationOfEffect;

        /// <summary>
        /// The setters here and below are internal, so only code in this assembly fills these
        /// values and outside code sees them as read-only.
        /// </summary>
        public string SecurityLevel
        {
            get { return _securityLevel; }
            internal set { _securityLevel = value; }
        }

        public string SeverityLevel
        {
            get { return _severityLevel; }
            internal set { _severityLevel = value; }
        }

        public string SeverityLevelName
        {
            get
            {
                // Returns the text before the first comma, so "Severe,May be fatal" gives
                // "Severe". With no comma, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException; a null SeverityLevel throws NullReferenceException.
                return SeverityLevel.Substring(0, SeverityLevel.IndexOf(','));
            }
        }

        public string AdverseEffectCode
        {
            get { return _adverseEffectCode; }
            internal set { _adverseEffectCode = value; }
        }

        public string AdverseEffectTypeCode
        {
            get { return _adverseEffectTypeCode; }
            internal set { _adverseEffectTypeCode = value; }
        }

        /// <summary>
        /// The flag and the list below are set separately. When the flag is false the list may be
        /// null, so check the flag before reading the list.
        /// </summary>
        public bool HasCoExistingRestrictions
        {
            get { return _hasCoExistingRestrictions; }
            internal set { _hasCoExistingRestrictions = value; }
        }

        public MobileList<string> CoExistsRestrictions
        {
            get { return _coExistsRestrictions; }
            internal set { _coExistsRestrictions = value; }
        }

        public string SeverityLevelDescription
        {
            get
            {
                // Returns the text after the first comma, so "Severe,May be fatal" gives "May be
                // fatal". With no comma, IndexOf gives -1, the start becomes 0 and the whole
                // string comes back, whereas SeverityLevelName throws in that case.
                return SeverityLevel.Substring(SeverityLevel.IndexOf(',') + 1);
            }
        }

        public string MedicalConditionName
        {
            get { return _medicalConditionName; }
            internal set { _medicalConditionName = value; }
        }

        public string Onset
        {
            get { return _onset; }
            internal set { _onset = value; }
        }

        public string IncidenceLevel
        {
            get { return _incidenceLevel; }
            internal set { _incidenceLevel = value; }
        }

        public string DocumentationLevel
        {
            get { return _documentationLevel; }
            internal set { _documentationLevel = value; }
        }

        public string GendersEffected
        {
            get { return _gendersEffected; }
            internal set { _gendersEffected = value; }
        }

        public string DurationOfEffect
        {
            get { return _durationOfEffect; }
            internal set { _durationOfEffect = value; }
        }

        #endregion

        #region " Data Access "
        /// <summary>
        /// Registers the state to be saved and restored in DataPortal calls.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="getState"></param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The base state goes first. Then every field is read or written under a key equal to
            // its own name, with getState choosing the direction. A field left out here is not
            // carried across DataPortal calls.
            base.RegisterState(info, getState);

            GetOrSet(info, "_securityLevel", ref _securityLevel, getState);
            GetOrSet(info, "_severityLevel", ref _severityLevel, getState);
            GetOrSet(info, "_adverseEffectCode", ref _adverseEffectCode, getState);
            GetOrSet(info, "_adverseEffectTypeCode", ref _adverseEffectTypeCode, getState);
            GetOrSet(info, "_hasCoExistingRestrictions", ref _hasCoExistingRestrictions, getState);
            // The list travels as a MobileList together with the record, and it may be null when
            // the effect has no co-existing conditions.
            GetOrSet(info, "_coExistsRestrictions", ref _coExistsRestrictions, getState);
            GetOrSet(info, "_medicalConditionName", ref _medicalConditionName, getState);
            GetOrSet(info, "_onset", ref _onset, getState);
            GetOrSet(info, "_incidenceLevel", ref _incidenceLevel, getState);
            GetOrSet(info, "_documentationLevel", ref _documentationLevel, getState);
            GetOrSet(info, "_gendersEffected", ref _gendersEffected, getState);
            GetOrSet(info, "_durationOfEffect", ref _durationOfEffect, getState);
        }

        #endregion // Data Access
    }
}
