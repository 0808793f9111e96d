/*
 * Describes the lab order behind a result: text description and diagnosis, lab type, specimen
 * type, and the prescriber's name with an optional id. The properties read and write the fields
 * directly. RegisterState carries all six fields across a transfer.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    public class LabTreatmentInfo : MobileObject
    {

        #region Fields

        /// <summary>
        /// Free text; nothing here checks or trims it.
        /// </summary>
        string _description;

        string _diagnosis;

        /// <summary>
        /// Guid.Empty until set; no check here ties it to an existing lab type.
        /// </summary>
        Guid _labTypeId;

        /// <summary>
        /// Starts at the enum's default value until assigned.
        /// </summary>
        Business.SpecimenTypes _specimenType;

        string _prescriberName;

        /// <summary>
        /// Nullable, so a prescriber name can be present without an id; null means no id was given.
        /// </summary>
        Guid? _prescriberId;


        #endregion


        #region Properties

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Diagnosis
        {
            get { return _diagnosis; }
            set { _diagnosis = value; }
        }

        public Guid LabTypeId
        {
            get { return _labTypeId; }
            set { _labTypeId = value; }
        }

        public Business.SpecimenTypes SpecimenType
        {
            get { return _specimenType; }
            set { _specimenType = value; }
        }

        public string PrescriberName
        {
            get { return _prescriberName; }
            set { _prescriberName = value; }
        }

        public Guid? PrescriberId
        {
            get { return _prescriberId; }
            set { _prescriberId = value; }
        }


        #endregion

        /// <summary>
        /// The base is called first, then each field is moved under its own name as key; a new
        /// field needs a line here or it keeps its default after transfer.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_diagnosis", ref _diagnosis, getState);
            GetOrSet(info, "_labTypeId", ref _labTypeId, getState);
            GetOrSet(info, "_specimenType", ref _specimenType, getState);
            GetOrSet(info, "_prescriberName", ref _prescriberName, getState);
            GetOrSet(info, "_prescriberId", ref _prescriberId, getState);

        }



    } // end class
}
