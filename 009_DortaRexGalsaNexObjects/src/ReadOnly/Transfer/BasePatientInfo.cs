/*
 * Holds a patient summary (identity, name, birth date, room and cart assignments) as a sealed
 * mobile object for transfer screens. The properties are plain field wrappers. PatientFullName
 * supplies the "Last, First" text that ToString returns. RegisterState reads or writes every field
 * under its own field name, so both ends of a transfer restore the same values.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Transfer
{
    [Serializable]
    public sealed class BasePatientInfo : MobileObject
    {
        #region variables

        /// <summary>
        /// Nullable, unlike CartId, so a patient can have a main cart with no alternate.
        /// </summary>
        private Guid? _altCartId;
        private Guid _cartId;
        private DateTime _dateOfBirth;
        private string _firstName;
        private Guid _id;
        private string _lastName;
        private string _roomNumber;

        #endregion //end private variables

        #region properties

        public Guid? AltCartId
        {
            get { return _altCartId; }
            set { _altCartId = value; }
        }

        public Guid CartId
        {
            get { return _cartId; }
            set { _cartId = value; }
        }

        public DateTime DateOfBirth
        {
            get { return _dateOfBirth; }
            set { _dateOfBirth = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        /// <summary>
        /// A null name part becomes empty in the concatenation.
        /// </summary>
        public string PatientFullName => LastName + ", " + FirstName;

        public string RoomNumber
        {
            get { return _roomNumber; }
            set { _roomNumber = value; }
        }

        #endregion //end properties

        public override string ToString()
        {
            return PatientFullName;
        }

        #region state handling

        /// <summary>
        /// Every field must appear here under the same key on both sides; a field left out would
        /// come back at its default after serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_altCartId", ref _altCartId, getState);
            GetOrSet(info, "_cartId", ref _cartId, getState);
            GetOrSet(info, "_dateOfBirth", ref _dateOfBirth, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
        }

        #endregion //end state handling
    }
}
