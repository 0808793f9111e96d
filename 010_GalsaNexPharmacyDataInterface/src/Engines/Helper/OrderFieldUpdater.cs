using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Business;

namespace GalsaNex.Pharmacy.DataInterface.Engines.Helper
{
    /// <summary>
    /// Applies incoming order values to a Treatment only when the field's ownership setting allows
    /// it. IsNew is read once in the constructor, so a treatment counts as new for the whole life
    /// of this updater.
    /// </summary>
    class OrderFieldUpdater
    {
        private Treatment _treat;
        private ImportSettings _settings;
        private bool _isNew;

        public OrderFieldUpdater(Treatment treat, ImportSettings settings)
        {
            _isNew = treat.IsNew;
            _treat = treat;
            _settings = settings;
        }

        public void SetDescription(string newValue, bool isEditableByFacility)
        {
            // An empty description never overwrites the stored one. A description editable by the
            // facility is set only on a new order.
            if (!String.IsNullOrEmpty(newValue) && ShouldChangeStringValue(_treat.Description, newValue, ImportSettings.OrderFields.Title, 1))
            {
                if (!isEditableByFacility || _isNew)
                {
                    _treat.Description = newValue;
                }
            }

            // IsTitleEditable is always set, even when the description itself was not changed.
            var ownership = _settings.GetOrderFieldOwnership(ImportSettings.OrderFields.Title);

            switch (ownership)
            {
                // default to true
                case ImportSettings.FieldOwnership.Facility:
                case ImportSettings.FieldOwnership.PharmUploadOnly:
                    _treat.IsTitleEditable = true;
                    break;

                // do not overwrite vendor descriptions, but title can be blank for orders entered manually in a facility
                case ImportSettings.FieldOwnership.PharmIfExists:
                    // With PharmIfExists, the title can be edited when the incoming description is empty
                    // or the facility may edit it; a description from the vendor is locked.
                    _treat.IsTitleEditable = String.IsNullOrEmpty(newValue) || isEditableByFacility;
                    break;

                // follow the rule isEditableByFacility setting
                default:
                    _treat.IsTitleEditable = isEditableByFacility;
                    break;
            }
        }

        public void SetEquivalent(string newValue)
        {
            // The cast assumes the treatment is a MedicationTreatment; other types throw here. The
            // same holds for Route, SlidingScale and Controlled.
            if (this.ShouldChangeStringValue(((MedicationTreatment)_treat).EquivalentName, newValue, ImportSettings.OrderFields.Equivalent, 1))
            {
                ((MedicationTreatment)_treat).EquivalentName = newValue;
            }
        }

        public void SetSite(bool? newValue)
        {
            if (this.ShouldChangeBoolValue(_treat.RecordBodyLocation, newValue, ImportSettings.OrderFields.Site))
            {
                // ShouldChangeBoolValue returns true for Pharmacy even when the new value is null,
                // so a null here stores false.
                _treat.RecordBodyLocation = newValue.GetValueOrDefault();
            }
        }

        public void SetSelfAdmin(bool? newValue)
        {
            if (this.ShouldChangeBoolValue(_treat.SelfAdminister, newValue, ImportSettings.OrderFields.SelfAdmin))
            {
                _treat.SelfAdminister = newValue.GetValueOrDefault();
            }
        }

        public void SetSlidingScale(bool? newValue)
        {
            if (this.ShouldChangeBoolValue(((MedicationTreatment)_treat).IsSlidingScale, newValue, ImportSettings.OrderFields.SlidingScale))
            {
                ((MedicationTreatment)_treat).IsSlidingScale = newValue.GetValueOrDefault();
            }
        }

        public void SetControlled(bool? newValue)
        {
            if (this.ShouldChangeBoolValue(((MedicationTreatment)_treat).IsControlled, newValue, ImportSettings.OrderFields.Controlled))
            {
                ((MedicationTreatment)_treat).IsControlled = newValue.GetValueOrDefault();
            }
        }

        public void SetDiagnosis(string newValue)
        {
            if (this.ShouldChangeStringValue(_treat.Diagnosis, newValue, ImportSettings.OrderFields.Diagnosis, 1))
            {
                _treat.Diagnosis = newValue;
            }
        }

        public void SetDiagnosisCode(string newValue)
        {
			if (this.ShouldChangeStringValue(_treat.DiagnosisCode, newValue, ImportSettings.OrderFields.Diagnosis, 1))
			{
                // Both Diagnosis and DiagnosisCode follow the Diagnosis ownership rule; an empty
                // code is stored as null.
                _treat.DiagnosisCode = String.IsNullOrEmpty(newValue) ? null : newValue;
            }
		}

        public void SetRoute(string newValue)
        {
            if (this.ShouldChangeStringValue(((MedicationTreatment)_treat).RouteCodeString, newValue, ImportSettings.OrderFields.Route, 1))
            {
                ((MedicationTreatment)_treat).RouteCodeString = newValue;
            }
        }

        public void SetPrescribedDate(DateTime? newValue)
        {
            // Only MedicationTreatment and PhysicalTreatment have a prescribed date; for other
            // treatment types this does nothing.
            if (_treat is MedicationTreatment
                && this.ShouldChangeDateValue(((MedicationTreatment)_treat).LastPrescribedDate, newValue, ImportSettings.OrderFields.PrescribedDate))
            {
                ((MedicationTreatment)_treat).LastPrescribedDate = newValue;
            }
            if (_treat is PhysicalTreatment
                && this.ShouldChangeDateValue(((PhysicalTreatment)_treat).LastPrescribedDate, newValue, ImportSettings.OrderFields.PrescribedDate))
            {
                ((PhysicalTreatment)_treat).LastPrescribedDate = newValue;
            }
        }

        public void SetPrescriber(string newValue)
        {
            // A minimum length of 2 means that, under PharmIfExists, a prescriber name that trims to one
            // character is ignored.
            if (this.ShouldChangeStringValue(_treat.PrescriberName, newValue, ImportSettings.OrderFields.Prescriber, 2))
            {
                _treat.PrescriberName = newValue;
            }
        }

        public void SetPrescriberId(Guid? newValue)
        {
            // A null prescriber Id is never written, even with Pharmacy ownership, so an existing
            // link is kept.
            if (newValue != null
                && this.ShouldChangeGuidValue(_treat.PrescriberId, newValue, ImportSettings.OrderFields.Prescriber))
            {
                _treat.PrescriberId = newValue;
            }
        }

        /// <summary>
        /// Used to store the Order End Date; or theoretical cycle stop date
        /// </summary>
        public void SetExpirationDate(DateTime? newValue)
        {
            if (this.ShouldChangeDateValue(_treat.ExpirationDate, newValue, ImportSettings.OrderFields.ExpirationDate))
            {
                _treat.ExpirationDate = newValue;
            }
        }

        public void SetOriginDate(DateTime? newValue)
        {
            if (this.ShouldChangeDateValue(_treat.OriginDate, newValue, ImportSettings.OrderFields.OriginDate))
            {
                _treat.OriginDate = newValue;
            }
        }

        public void SetSupplierGuid(Guid? newValue)
        {
            if (_treat is MedicationTreatment
                && newValue != null
                && this.ShouldChangeGuidValue(((MedicationTreatment)_treat).SupplierGUID, newValue, ImportSettings.OrderFields.Source))
            {
                ((MedicationTreatment)_treat).SupplierGUID = newValue;
            }
        }

        /// <summary>
        /// Pharmacy always overwrites, Facility never does, and PharmUploadOnly writes on a new order or
        /// fills an empty field. PharmIfExists writes any non-blank value; for example, with minLen 2, "A"
        /// is ignored and "Dr" is written. An unknown ownership writes nothing.
        /// </summary>
        public bool ShouldChangeStringValue(String curValue, String newValue, ImportSettings.OrderFields field, int minLen)
        {
            var ownership = _settings.GetOrderFieldOwnership(field);

            switch (ownership)
            {
                case ImportSettings.FieldOwnership.Pharmacy:
                    return true;

                case ImportSettings.FieldOwnership.Facility:
                    return false;

                case ImportSettings.FieldOwnership.PharmUploadOnly:
                    // Under PharmUploadOnly a new order takes the incoming value even when it is empty.
                    return _isNew || (String.IsNullOrEmpty(curValue) && !String.IsNullOrEmpty(newValue));

                case ImportSettings.FieldOwnership.PharmIfExists:
                    // quit if empty on new value...
                    if (String.IsNullOrWhiteSpace(newValue))
                    {
                        return false;
                    }
                    return newValue.Trim().Length >= minLen;

                default:
                    return false;
            }
        }

        public bool ShouldChangeBoolValue(bool? curValue, bool? newValue, ImportSettings.OrderFields field)
        {
            var ownership = _settings.GetOrderFieldOwnership(field);

            switch (ownership)
            {
                case ImportSettings.FieldOwnership.Pharmacy:
                    return true;

                case ImportSettings.FieldOwnership.Facility:
                    return false;

                case ImportSettings.FieldOwnership.PharmUploadOnly:
                    // Same rules as for strings, with "empty" meaning null; PharmIfExists has no length
                    // check.
                    return _isNew || (!curValue.HasValue && newValue.HasValue);

                case ImportSettings.FieldOwnership.PharmIfExists:
                    // quit if empty on new value...
                    if (!newValue.HasValue)
                    {
                        return false;
                    }
                    return true;

                default:
                    return false;
            }
        }

        public bool ShouldChangeDateValue(DateTime? curValue, DateTime? newValue, ImportSettings.OrderFields field)
        {
            var ownership = _settings.GetOrderFieldOwnership(field);

            switch (ownership)
            {
                case ImportSettings.FieldOwnership.Pharmacy:
                    return true;

                case ImportSettings.FieldOwnership.Facility:
                    return false;

                case ImportSettings.FieldOwnership.PharmUploadOnly:
                    return _isNew || (!curValue.HasValue && newValue.HasValue);

                case ImportSettings.FieldOwnership.PharmIfExists:
                    // quit if empty on new value...
                    if (!newValue.HasValue)
                    {
                        return false;
                    }
                    return true;

                default:
                    return false;
            }
        }

        public bool ShouldChangeGuidValue(Guid? curValue, Guid? newValue, ImportSettings.OrderFields field)
        {
            var ownership = _settings.GetOrderFieldOwnership(field);

            switch (ownership)
            {
                case ImportSettings.FieldOwnership.Pharmacy:
                    return true;

                case ImportSettings.FieldOwnership.Facility:
                    return false;

                case ImportSettings.FieldOwnership.PharmUploadOnly:
                    return _isNew || (!curValue.HasValue && newValue.HasValue);

                case ImportSettings.FieldOwnership.PharmIfExists:
                    // quit if empty on new value...
                    if (!newValue.HasValue)
                    {
                        return false;
                    }
                    return true;

                default:
                    return false;
            }
        }
    }
}
