/*
 * Gathers what a password-reset flow needs about one account: whether it exists and is active, its
 * e-mail and SMS contact details, and whether question or answer data is missing.
 * GetUserForgotPassword wraps the user name, external system and realm in a Criteria and sends it
 * through DataPortal.Fetch, which runs DataPortal_Fetch to look up the user and the contact
 * preferences. The class is marked INoAuthRequired, and RegisterState names every field for the
 * mobile serialization.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
    [Serializable]
    public class UserForgotPassword : ReadOnlyBase<UserForgotPassword>, INoAuthRequired
    {
        /// <summary>
        /// _terminateDate and _userExist have no public setters; they only feed IsActive.
        /// </summary>
        private DateTime? _terminateDate;
        private bool _userExist;
        private string _userName;
        private Guid _contactGuid;
        private string _eMail;
        private string _smsNumber;
        private bool _receiveResetPassword;
        private bool _receiveResetPasswordSMS;
        private bool _dontHaveQuestionOrAnswer;
        private string _sMSProviderName;

        #region Member properties

        /// <summary>
        /// Carries the three lookup inputs through the data portal; the keys in its RegisterState
        /// must stay the same on both ends for the values to round-trip.
        /// </summary>
        [Serializable]
        internal class Criteria : CriteriaBase
        {
            public String Username;

            public String ExternalSystem;

            public String ExternalRealm;

            public Criteria(String username, String extSystem, String extRealm)
                : base(typeof(UserIdentity))
            {
                Username = username;
                ExternalSystem = extSystem;
                ExternalRealm = extRealm;
            }

            private Criteria()
                : base(typeof(UserIdentity))
            {
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "Username", ref Username, getState);
                GetOrSet(info, "ExternalSystem", ref ExternalSystem, getState);
                GetOrSet(info, "ExternalRealm", ref ExternalRealm, getState);
            }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public Guid ContactGuid
        {
            get { return _contactGuid; }
            set { _contactGuid = value; }
        }

        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }

        public bool IsActive
        {
            // True only when a user was found and has no termination date.
            get { return _userExist && !_terminateDate.HasValue; }
        }

        public string SmsNumber
        {
            get { return _smsNumber; }
            set { _smsNumber = value; }
        }

        public bool ReceiveResetPassword
        {
            get { return _receiveResetPassword; }
            set { _receiveResetPassword = value; }
        }

        public bool ReceiveResetPasswordSMS
        {
            get { return _receiveResetPasswordSMS; }
            set { _receiveResetPasswordSMS = value; }
        }

        public bool DontHaveQuestionOrAnswer
        {
            get { return _dontHaveQuestionOrAnswer; }
            set { _dontHaveQuestionOrAnswer = value; }
        }

        public string SMSProviderName
        {
            get { return _sMSProviderName; }
            set { _sMSProviderName = value; }
        }

        #endregion
        #region Factory Methods

        /// <summary>
        /// The only way to get an instance, since the parameterless constructor is private.
        /// </summary>
        public static UserForgotPassword GetUserForgotPassword(string username, string externalSystem, string externalRealm)
        {
            return DataPortal.Fetch<UserForgotPassword>(new Criteria(username, externalSystem, externalRealm));
        }

        private UserForgotPassword() { }

        #endregion

        protected override void DataPortal_Fetch(object criteria)
        {
            var crit = (Criteria) criteria;
            var user = User.UserForgotPassword(crit.Username, crit.ExternalSystem, crit.ExternalRealm);
            // Contact preferences are requested only when a user was found.
            var contactPref = user != null ? UserContactPreferences.Get(user.ContactGUID) : null;

            // _userExist is reset before the null check, so a missing user leaves IsActive false
            // and every other field at its default, including ContactGuid, which GetIdValue
            // returns.
            _userExist = false;
            if (user == null)
                return;
            _userExist = true;
            _terminateDate = user.TerminationDate;
            this.EMail = user.EMailAddress;
            // E-mail reset is offered only when an address is present, and SMS reset only when the
            // preferences hold an SMS number. Without preferences, the SMS fields keep their
            // defaults of null and false.
            this.ReceiveResetPassword = string.IsNullOrEmpty(this.EMail) == false;
            if (contactPref != null)
            {
                this.SmsNumber = contactPref.SMSNumber;
                this.ReceiveResetPasswordSMS = string.IsNullOrEmpty(contactPref.SMSNumber) == false;
                this.SMSProviderName = contactPref.SMSProvider;
            }
            this.DontHaveQuestionOrAnswer = user.DontHaveQuestionOrAnswer;
            this.ContactGuid = user.ContactGUID;
            this.UserName = user.Username;

        }

        protected override object GetIdValue()
        {
            return this.ContactGuid;
        }
        /// <summary>
        /// Each string key ties one field to its serialized entry; renaming a key or dropping a
        /// line stops that field from carrying across serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_terminateDate", ref _terminateDate, getState);
            GetOrSet(info, "_userExist", ref _userExist, getState);
            GetOrSet(info, "_userName", ref _userName, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_eMail", ref _eMail, getState);
            GetOrSet(info, "_smsNumber", ref _smsNumber, getState);
            GetOrSet(info, "_receiveResetPassword", ref _receiveResetPassword, getState);
            GetOrSet(info, "_receiveResetPasswordSMS", ref _receiveResetPasswordSMS, getState);
            GetOrSet(info, "_dontHaveQuestionOrAnswer", ref _dontHaveQuestionOrAnswer, getState);
            GetOrSet(info, "_sMSProviderName", ref _sMSProviderName, getState);
        }
    }
}
