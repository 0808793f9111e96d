/*
 * Carries the treatment id that BehaviorInterventionList.Get passes to the data portal, tagged
 * with BehaviorInterventionList as its target type, and registers that id so it survives
 * serialization.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
	public class Criteria : CriteriaBase
	{
        #region Business Methods

		private Guid _treatmentGUID = default(Guid);

		/// <summary>
		/// The parameterless form still names the same target type and leaves the treatment id at
		/// its default.
		/// </summary>
		private Criteria() : base(typeof(BehaviorInterventionList)) { }

		public Criteria(Guid treatmentGUID) : base(typeof(BehaviorInterventionList))
		{
            _treatmentGUID = treatmentGUID;
		}

        public Guid TreatmentGUID
        {
            get { return _treatmentGUID; }
        }

        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
        }
	}
}
