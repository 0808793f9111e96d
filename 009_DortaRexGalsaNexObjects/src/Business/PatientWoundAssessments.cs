/*
 * Loads the assessments of one wound through the data portal, passing a ListCriteria for this list
 * type whose filter requires PatientWoundId to equal the given id. RegisterState only forwards to
 * the base class, since the list holds no state of its own.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using NHibernate;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable()]
	public class PatientWoundAssessments : BusinessListBase<PatientWoundAssessments, PatientWoundAssessment>
	{
        #region Business Methods

		public static PatientWoundAssessments GetForWound(Guid woundGuid)
		{
			return DataPortal.Fetch<PatientWoundAssessments>(new ListCriteria(typeof(PatientWoundAssessments))
			{
				Filter = Core.Sql.Filtration.ExtraFilter.Equals<Guid>("PatientWoundId", woundGuid)
			});
		}


        #endregion //Business Methods

        #region Data Access

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion //Data Access
	}
}
